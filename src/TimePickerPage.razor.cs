/*
 * Renders the demo page for the single time picker: a header, then a playground that holds a
 * scenario showcase, a live preview, a property inspector and a code panel. OnInitialized builds
 * the inspector groups from the starting field values and produces the first snippet. Each
 * inspector edit reaches HandleUpdate, which sets one field and rebuilds the snippet. The
 * playground parameters read those fields on every render, so the preview and the code stay in
 * step. The picked time is kept only in _value, and the preview's value binding keeps it in sync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages
{
    /// <summary>
    /// Blazor's diff matches frames by the constant sequence numbers in BuildRenderTree and the
    /// fragments below, so each call site has to keep the same number from one render to the next.
    /// </summary>
    [Microsoft.AspNetCore.Components.Route("/components/SxTimePicker")]
    public class TimePickerPage : ComponentBase
    {
        /// <summary>
        /// Selected time, starting at 09:00 today in local time. Only the preview's Value and
        /// ValueChanged pair reads and writes it, and it never appears in the snippet or the
        /// inspector.
        /// </summary>
        private DateTime? _value = DateTime.Today.AddHours(9);
        private string _label = "签到时间";
        private bool _disabled = false;
        /// <summary>
        /// TwelveHour is also the fallback HandleUpdate uses when a format value fails to parse,
        /// and the snippet writes no TimeFormat attribute for it.
        /// </summary>
        private TimeFormat _timeFormat = TimeFormat.TwelveHour;
        
        /// <summary>
        /// The base attributes start empty, so UpdateSnippets leaves them out of the code until the
        /// inspector sets them; the preview still receives the empty strings.
        /// </summary>
        private string _id = "";
        private string _class = "";
        private string _style = "";
        private string _title = "";

        /// <summary>
        /// Empty until OnInitialized replaces it, which happens before the first render passes it
        /// to the playground.
        /// </summary>
        private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<SxPageHeader>(0);
            __builder.AddComponentParameter(1, "Title", "SxTimePicker 时间选择");
            __builder.AddComponentParameter(2, "Description", "用于选择一天内的时间点。支持 12/24 小时制，掩码键盘输入和滚轮弹窗选择。");
            __builder.CloseComponent();
            __builder.AddMarkupContent(3, "\n\n");
            __builder.OpenComponent<SxSection>(4);
            __builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
            __builder.AddComponentParameter(6, "Fill", true);
            __builder.AddAttribute(7, "ChildContent", (RenderFragment)(sectionBuilder =>
            {
                sectionBuilder.OpenComponent<SxPageBox>(8);
                sectionBuilder.AddComponentParameter(9, "Fill", true);
                sectionBuilder.AddComponentParameter(10, "PaddingSize", ControlSize.None);
                sectionBuilder.AddComponentParameter(11, "EnableSafeArea", false);
                sectionBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(boxBuilder =>
                {
                    boxBuilder.OpenComponent<SxComponentPlayground>(13);
                    boxBuilder.AddComponentParameter(14, "ComponentName", "SxTimePicker");
                    boxBuilder.AddComponentParameter(15, "Showcase", RenderShowcase);
                    boxBuilder.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                    // These four snippet fields are read at render time, so whatever
                    // UpdateSnippets last stored shows up on the next render of this page.
                    boxBuilder.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                    boxBuilder.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                    boxBuilder.AddComponentParameter(19, "CurrentCode", _currentCode);
                    boxBuilder.AddComponentParameter(20, "CodeLanguage", _codeLang);
                    boxBuilder.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                    boxBuilder.AddComponentParameter(22, "OnPropertyUpdate",
                        EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                    boxBuilder.CloseComponent();
                }));
                sectionBuilder.CloseComponent();
            }));
            __builder.CloseComponent();
        }

        protected override void OnInitialized()
        {
            // Each entry's Value is copied from its field at this moment; HandleUpdate later
            // changes only the fields, not these entries. The timeFormat options are the enum
            // member names, which is the form HandleUpdate parses back.
            _inspectorGroups = new()
            {
                new()
                {
                    Title = "配置",
                    Properties = new()
                    {
                        new() { Id = "label", Label = "标签 (Label)", Type = SxPropertyInspector.PropertyType.String, Value = _label },
                        new() { 
                            Id = "timeFormat", 
                            Label = "时间格式 (TimeFormat)", 
                            Type = SxPropertyInspector.PropertyType.Enum, 
                            Value = _timeFormat.ToString(),
                            Options = System.Enum.GetNames<TimeFormat>().ToList()
                        },
                        new() { Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Bool, Value = _disabled },
                    }
                },
                new()
                {
                    Title = "基础属性 (继承)",
                    Properties = new()
                    {
                        new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                        new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                        new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                        new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                        new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                    }
                }
            };

            // Runs once here so the code panel has content on the first render, before any
            // inspector edit.
            UpdateSnippets();
        }

        /// <summary>
        /// Maps an inspector property id to its field. Ids not listed, such as the read-only
        /// additionalAttributes entry, change nothing but still trigger a snippet rebuild. A null
        /// string value becomes an empty string, which drops that attribute from the snippet.
        /// </summary>
        private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
        {
            switch (args.Id)
            {
                case "label":   _label = args.Value?.ToString() ?? ""; break;
                case "timeFormat":
                    // Parses the enum name picked from the options. Text that does not parse, null
                    // included, resets the format to TwelveHour instead of keeping the previous
                    // choice.
                    _timeFormat = System.Enum.TryParse<TimeFormat>(args.Value?.ToString(), out var tf) ? tf : TimeFormat.TwelveHour;
                    break;
                // Expects a boxed bool from the inspector; null counts as false.
                case "disabled": _disabled = (bool)(args.Value ?? false); break;
                case "id": _id = args.Value?.ToString() ?? ""; break;
                case "class": _class = args.Value?.ToString() ?? ""; break;
                case "style": _style = args.Value?.ToString() ?? ""; break;
                case "title": _title = args.Value?.ToString() ?? ""; break;
            }
            UpdateSnippets();
        }

        private string _htmlSnippet = "";
        private string _configSnippet = "";
        private string _currentCode = "";
        private string _codeLang = "razor";
        
        /// <summary>
        /// Live preview bound to the inspector fields on each render, unlike the showcase
        /// fragments, which use fixed literals.
        /// </summary>
        private RenderFragment RenderBlazor => __builder =>
        {
            __builder.OpenComponent<SxArtboard>(23);
            __builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.CenterHorizontal);
            __builder.AddAttribute(25, "ChildContent", (RenderFragment)(artboardBuilder =>
            {
                artboardBuilder.OpenComponent<SxTimePicker>(26);
                artboardBuilder.AddComponentParameter(27, "Label", _label);
                artboardBuilder.AddComponentParameter(28, "Disabled", _disabled);
                artboardBuilder.AddComponentParameter(29, "TimeFormat", _timeFormat);
                artboardBuilder.AddComponentParameter(30, "Id", _id);
                artboardBuilder.AddComponentParameter(31, "Class", _class);
                artboardBuilder.AddComponentParameter(32, "Style", _style);
                artboardBuilder.AddComponentParameter(33, "Title", _title);
                artboardBuilder.AddComponentParameter(34, "Value", _value);
                artboardBuilder.AddComponentParameter(35, "ValueChanged",
                    EventCallback.Factory.Create<DateTime?>(this, value => _value = value));
                artboardBuilder.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Two fixed scenarios, each pairing a rendered example with the literal code shown beside
        /// it; neither depends on inspector state.
        /// </summary>
        private RenderFragment RenderShowcase => __builder =>
        {
            __builder.OpenComponent<SxStack>(36);
            __builder.AddComponentParameter(37, "Orientation", StackOrientation.Vertical);
            __builder.AddComponentParameter(38, "Gap", ControlSize.Medium);
            __builder.AddAttribute(39, "ChildContent", (RenderFragment)(stackBuilder =>
            {
                stackBuilder.OpenComponent<WorkbenchScenarioGroup>(40);
                stackBuilder.AddComponentParameter(41, "Title", "默认用法");
                stackBuilder.AddComponentParameter(42, "Effect", RenderDefault);
                stackBuilder.AddComponentParameter(43, "Code", _defaultCode);
                stackBuilder.AddComponentParameter(44, "Language", "razor");
                stackBuilder.CloseComponent();
                stackBuilder.AddMarkupContent(45, "\n            ");
                stackBuilder.OpenComponent<WorkbenchScenarioGroup>(46);
                stackBuilder.AddComponentParameter(47, "Title", "禁用状态");
                stackBuilder.AddComponentParameter(48, "Effect", RenderDisabled);
                stackBuilder.AddComponentParameter(49, "Code", _disabledCode);
                stackBuilder.AddComponentParameter(50, "Language", "razor");
                stackBuilder.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        private RenderFragment RenderDefault =>
            __builder =>
            {
                __builder.OpenComponent<SxTimePicker>(51);
                __builder.AddComponentParameter(52, "Label", "签到时间");
                __builder.CloseComponent();
            };

        private RenderFragment RenderDisabled =>
            __builder =>
            {
                __builder.OpenComponent<SxTimePicker>(53);
                __builder.AddComponentParameter(54, "Label", "禁用");
                __builder.AddComponentParameter(55, "Disabled", true);
                __builder.CloseComponent();
            };

        /// <summary>
        /// The verbatim string begins with a line break, which Trim removes so the code starts at
        /// the tag. Doubled quotes become single quotes, which matches what RenderDefault renders.
        /// </summary>
        private readonly string _defaultCode = @"
<SxTimePicker Label=""签到时间"" />".Trim();

        private readonly string _disabledCode = @"
<SxTimePicker Label=""禁用"" Disabled=""true"" />".Trim();

        /// <summary>
        /// Rebuilds only the code preview from the fields. The HTML preview is always empty and the
        /// config preview holds fixed text.
        /// </summary>
        private void UpdateSnippets()
        {
            _htmlSnippet = "";
            _configSnippet = "No additional config preview.";

            // Each attribute part is either empty or starts with its own space, so an unset
            // property disappears without leaving a double space.
            var labelAttr = string.IsNullOrEmpty(_label) ? "" : $" Label=\"{_label}\"";
            var disabledAttr = _disabled ? " Disabled=\"true\"" : "";
            // Only TwentyFourHour is written out; TwelveHour produces no attribute.
            var tfAttr = _timeFormat == TimeFormat.TwentyFourHour ? $" TimeFormat=\"TimeFormat.TwentyFourHour\"" : "";
            var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
            var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
            var styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
            var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

            // Attributes come out in the order Label, TimeFormat, Disabled, Id, Class, Style,
            // Title. Example: label 签到时间, TwentyFourHour and disabled give <SxTimePicker
            // Label="签到时间" TimeFormat="TimeFormat.TwentyFourHour" Disabled="true" />. With the
            // label cleared and the other fields at their defaults, the result is <SxTimePicker
            // />.
            _currentCode = $"<SxTimePicker{labelAttr}{tfAttr}{disabledAttr}{idAttr}{classAttr}{styleAttr}{titleAttr} />";
        }
    }
}
