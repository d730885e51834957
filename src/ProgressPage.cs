/*
 * Builds the documentation page for SxProgress: a page header above a playground that shows a live
 * preview, two fixed sample scenarios, an inspector panel and generated markup. The private fields
 * hold the one current set of settings. OnInitialized seeds the inspector from those fields and
 * builds the snippets. HandleUpdate writes each inspector edit back into its field and rebuilds
 * the snippets, and RenderBlazor reads the same fields, so the preview and the generated code come
 * from the same state.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;
using System.Collections.Generic;
using System.Linq;

namespace BrinoRex.Workbench.Pages
{
    [Route("/components/SxProgress")]
    public class ProgressPage : ComponentBase
    {
        private double? _value = 45;
        /// <summary>
        /// Together with _max, these start at 0 and 100, the values UpdateSnippets treats as
        /// defaults and leaves out of the generated code.
        /// </summary>
        private double _min = 0;
        private double _max = 100;
        private bool _showValue = false;
        private bool _paused = false;
        /// <summary>
        /// Medium is the size UpdateSnippets omits from the markup, so the starting snippet has no
        /// Size attribute.
        /// </summary>
        private ControlSize _size = ControlSize.Medium;
        /// <summary>
        /// A CSS expression passed through as text; because it starts non-empty, the generated code
        /// includes a Color attribute until the field is cleared.
        /// </summary>
        private string _color = "var(--sx-colorBrandBackground1)";

        /// <summary>
        /// These base attributes start empty, and UpdateSnippets writes an attribute only once its
        /// field is non-empty.
        /// </summary>
        private string _id = "";
        private string _class = "";
        private string _style = "";
        private string _title = "";

        private List<PropertyResultGroup> _inspectorGroups = [];
        /// <summary>
        /// These snippet strings are rebuilt as a whole by UpdateSnippets and are read only when
        /// the page renders.
        /// </summary>
        private string _currentCode = "";
        private string _htmlSnippet = "";
        private string _configSnippet = "";
        private string _codeLang = "razor";

        /// <summary>
        /// The snippet strings are handed over by value on each render, so the playground sees new
        /// code only after the page renders again following HandleUpdate.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<SxPageHeader>(0);
            builder.AddAttribute(1, "Title", "SxProgress (进度条)");
            builder.AddAttribute(2, "Description", "用于展示任务进度或加载状态。");
            builder.CloseComponent();

            builder.AddMarkupContent(3, "\n\n");

            builder.OpenComponent<SxSection>(4);
            builder.AddAttribute(5, "GutterSize", ControlSize.None);
            builder.AddAttribute(6, "Fill", true);
            builder.AddAttribute(7, "ChildContent", (RenderFragment)(b2 => {
                b2.OpenComponent<SxPageBox>(8);
                b2.AddAttribute(9, "Fill", true);
                b2.AddAttribute(10, "PaddingSize", ControlSize.None);
                b2.AddAttribute(11, "EnableSafeArea", false);
                b2.AddAttribute(12, "ChildContent", (RenderFragment)(b3 => {
                    b3.OpenComponent<SxComponentPlayground>(13);
                    b3.AddAttribute(14, "ComponentName", "SxProgress");
                    b3.AddAttribute(15, "Showcase", RenderShowcase);
                    b3.AddAttribute(16, "BlazorPreview", RenderBlazor);
                    b3.AddAttribute(17, "HtmlPreview", _htmlSnippet);
                    b3.AddAttribute(18, "ConfigPreview", _configSnippet);
                    b3.AddAttribute(19, "CurrentCode", _currentCode);
                    b3.AddAttribute(20, "CodeLanguage", _codeLang);
                    b3.AddAttribute(21, "InspectorGroups", _inspectorGroups);
                    // Because the callback is created with this page as its receiver, Blazor
                    // re-renders the page after HandleUpdate returns, which pushes the rebuilt
                    // strings and a fresh preview.
                    b3.AddAttribute(22, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                    b3.CloseComponent();
                }));
                b2.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Runs before the first render, so the inspector groups and snippets exist when
        /// BuildRenderTree first reads them.
        /// </summary>
        protected override void OnInitialized()
        {
            // Each item's Id must match a case label in HandleUpdate. The size options come from
            // the enum names so that Enum.Parse accepts any choice, and the additionalAttributes
            // item is read-only and has no case.
            _inspectorGroups = new List<PropertyResultGroup>
            {
                new PropertyResultGroup
                {
                    Title = "进度配置",
                    Properties = new List<PropertyItem>
                    {
                        new PropertyItem { Id = "value", Label = "当前值 (Value)", Type = PropertyType.Number, Value = _value ?? 0 },
                        new PropertyItem { Id = "min", Label = "最小值 (Min)", Type = PropertyType.Number, Value = _min },
                        new PropertyItem { Id = "max", Label = "最大值 (Max)", Type = PropertyType.Number, Value = _max },
                        new PropertyItem { Id = "showValue", Label = "显示数值 (ShowValue)", Type = PropertyType.Boolean, Value = _showValue },
                        new PropertyItem { Id = "paused", Label = "暂停动画", Type = PropertyType.Boolean, Value = _paused },
                        new PropertyItem { Id = "size", Label = "尺寸 (Size)", Type = PropertyType.Select, Value = _size.ToString(), Options = Enum.GetNames<ControlSize>().ToList() },
                        new PropertyItem { Id = "color", Label = "颜色 (Color)", Type = PropertyType.Text, Value = _color }
                    }
                },
                new PropertyResultGroup
                {
                    Title = "基础属性 (继承)",
                    Properties = new List<PropertyItem>
                    {
                        new PropertyItem { Id = "id", Label = "Id", Type = PropertyType.Text, Value = _id },
                        new PropertyItem { Id = "class", Label = "Class", Type = PropertyType.Text, Value = _class },
                        new PropertyItem { Id = "style", Label = "Style", Type = PropertyType.Text, Value = _style },
                        new PropertyItem { Id = "title", Label = "Title", Type = PropertyType.Text, Value = _title },
                        new PropertyItem { 
                            Id = "additionalAttributes", 
                            Label = "AdditionalAttributes", 
                            Type = PropertyType.Text, 
                            Value = "Dictionary", 
                            IsReadOnly = true, 
                            Hint = "Inspector does not support dictionary editing." 
                        }
                    }
                }
            };

            // Without this call the first render would show empty code until the first edit.
            UpdateSnippets();
        }

        private void HandleUpdate(PropertyUpdateArgs args)
        {
            switch (args.Id)
            {
                case "value": _value = Convert.ToDouble(args.Value ?? 0); break;
                case "min": _min = Convert.ToDouble(args.Value ?? 0); break;
                // A null max falls back to 100 while value and min fall back to 0, so each field
                // falls back to the value UpdateSnippets treats as its default.
                case "max": _max = Convert.ToDouble(args.Value ?? 100); break;
                case "showValue": _showValue = (bool)(args.Value ?? false); break;
                case "paused": _paused = (bool)(args.Value ?? false); break;
                case "size": _size = Enum.Parse<ControlSize>(args.Value?.ToString() ?? "Medium"); break;
                case "color": _color = args.Value?.ToString() ?? ""; break;
                case "id": _id = args.Value?.ToString() ?? ""; break;
                case "class": _class = args.Value?.ToString() ?? ""; break;
                case "style": _style = args.Value?.ToString() ?? ""; break;
                case "title": _title = args.Value?.ToString() ?? ""; break;
            }
            UpdateSnippets();
        }

        /// <summary>
        /// A property, so every read builds a new fragment that captures the fields as they are at
        /// render time.
        /// </summary>
        private RenderFragment RenderBlazor => builder =>
        {
            builder.OpenComponent<SxArtboard>(0);
            builder.AddAttribute(1, "ContentMode", ArtboardContentMode.CenterFill);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(childBuilder => {
                childBuilder.OpenElement(0, "div");
                childBuilder.AddAttribute(1, "class", "sx-progress-preview");
                
                childBuilder.OpenComponent<SxProgress>(0);
                // Passes the nullable value itself, so a null would show the indeterminate state
                // here as well.
                childBuilder.AddAttribute(1, "Value", _value);
                childBuilder.AddAttribute(2, "Min", _min);
                childBuilder.AddAttribute(3, "Max", _max);
                childBuilder.AddAttribute(4, "ShowValue", _showValue);
                childBuilder.AddAttribute(5, "Paused", _paused);
                childBuilder.AddAttribute(6, "Size", _size);
                childBuilder.AddAttribute(7, "Color", _color);
                childBuilder.AddAttribute(8, "Id", _id);
                childBuilder.AddAttribute(9, "Class", _class);
                childBuilder.AddAttribute(10, "Style", _style);
                childBuilder.AddAttribute(11, "Title", _title);
                childBuilder.CloseComponent();
                
                childBuilder.CloseElement();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// The showcase uses fixed samples and ignores the inspector state.
        /// </summary>
        private RenderFragment RenderShowcase => builder =>
        {
            builder.OpenComponent<SxStack>(0);
            builder.AddAttribute(1, "Orientation", StackOrientation.Vertical);
            builder.AddAttribute(2, "Gap", ControlSize.Large);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(b2 => {
                b2.OpenComponent<Workbench.Components.WorkbenchScenarioGroup>(0);
                b2.AddAttribute(1, "Title", "确定进度");
                b2.AddAttribute(2, "Effect", RenderDeterminate);
                b2.AddAttribute(3, "Code", _determinateCode);
                b2.AddAttribute(4, "Language", "razor");
                b2.CloseComponent();

                b2.AddMarkupContent(4, @"
            ");

                b2.OpenComponent<Workbench.Components.WorkbenchScenarioGroup>(5);
                b2.AddAttribute(6, "Title", "不确定进度");
                b2.AddAttribute(7, "Effect", RenderIndeterminate);
                b2.AddAttribute(8, "Code", _indeterminateCode);
                b2.AddAttribute(9, "Language", "razor");
                b2.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// The cast boxes 60 as a double? rather than an int, matching the type of the Value
        /// parameter.
        /// </summary>
        private RenderFragment RenderDeterminate => builder =>
        {
            builder.OpenComponent<SxProgress>(0);
            builder.AddAttribute(1, "Value", (double?)60);
            builder.AddAttribute(2, "ShowValue", true);
            builder.CloseComponent();
        };

        private RenderFragment RenderIndeterminate => builder =>
        {
            builder.OpenComponent<SxProgress>(0);
            // A typed null passes an indeterminate value instead of an untyped null attribute.
            builder.AddAttribute(1, "Value", (double?)null);
            builder.CloseComponent();
        };

        /// <summary>
        /// Writes one self-closing tag and leaves out attributes that are at their defaults. For
        /// the starting state (45, 0, 100, false, false, Medium, brand colour, empty base
        /// attributes) it gives `&lt;SxProgress Value="45" Color="var(--sx-colorBrandBackground1)"
        /// /&gt;`.
        /// </summary>
        private void UpdateSnippets()
        {
            string valStr = _value.HasValue ? FormattableString.Invariant($" Value=\"{_value}\"") : " Value=\"@null\"";
            string minStr = _min != 0 ? FormattableString.Invariant($" Min=\"{_min}\"") : "";
            string maxStr = _max != 100 ? FormattableString.Invariant($" Max=\"{_max}\"") : "";
            string showStr = _showValue ? " ShowValue=\"true\"" : "";
            string pausedStr = _paused ? " Paused=\"true\"" : "";
            // Written as an enum member expression so the snippet reads as C# in Razor, for
            // example Size="ControlSize.Large".
            string sizeStr = _size != ControlSize.Medium ? $" Size=\"ControlSize.{_size}\"" : "";
            string colorStr = string.IsNullOrEmpty(_color) ? "" : $" Color=\"{_color}\"";
            string idStr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
            string classStr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
            string styleStr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
            string titleStr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

            _currentCode = $"<SxProgress{valStr}{minStr}{maxStr}{showStr}{pausedStr}{sizeStr}{colorStr}{idStr}{classStr}{styleStr}{titleStr} />";
            
            // The HTML and config previews are fixed texts that do not depend on any field.
            _htmlSnippet = "<!-- HTML preview not available for SxProgress -->";
            _configSnippet = "No additional config preview.";
        }

        /// <summary>
        /// Trim removes the newline that opens the verbatim literal, and the doubled quotes become
        /// single quotes in the code shown beside RenderDeterminate.
        /// </summary>
        private readonly string _determinateCode = @"
<SxProgress Value=""60"" ShowValue=""true"" />".Trim();
        private readonly string _indeterminateCode = @"
<SxProgress Value=""@null"" />".Trim();
    }
}
