/*
 * Renders a gallery page for a verification code component: a header, then a playground that gets
 * two fixed examples, a live preview, generated snippets and property inspector groups. The
 * inspector groups are built once from the private fields during initialization. Edits come back
 * through HandleUpdate, which writes the matching field and rebuilds the snippet strings. The live
 * preview fragment reads the same fields when it renders, so the preview and the generated markup
 * stay in step only if UpdateSnippets runs after every field change.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;

namespace BrinoRex.Workbench.Pages
{
    [Route("/components/SxSecurityCode")]
    public class SecurityCodePage : ComponentBase
    {
        /// <summary>
        /// State edited through the inspector; the 6 here matches the length that UpdateSnippets
        /// leaves out of the generated markup.
        /// </summary>
        private string _value = "";
        private int _length = 6;
        private bool _disabled = false;
        private string _id = "";
        private string _class = "";
        private string _style = "";
        private string _title = "";

        /// <summary>
        /// Each PropertyItem value is copied from the fields once, in OnInitialized; HandleUpdate
        /// changes only the fields, not these items.
        /// </summary>
        private System.Collections.Generic.List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
        /// <summary>
        /// The three snippet strings stay empty until OnInitialized calls UpdateSnippets, and are
        /// rebuilt after each inspector edit.
        /// </summary>
        private string _currentCode = "";
        private string _htmlSnippet = "";
        private string _configSnippet = "";
        private string _codeLang = "razor";

        /// <summary>
        /// Trim strips the leading newline, so the example code starts directly with the tag.
        /// </summary>
        private readonly string _defaultCode = "\n<SxSecurityCode Length=\"6\" />".Trim();
        private readonly string _shortCode = "\n<SxSecurityCode Length=\"4\" />".Trim();

        /// <summary>
        /// Sequence numbers are fixed constants, unique across this class's fragments, so Blazor's
        /// diff can match frames between renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<SxPageHeader>(0);
            __builder.AddComponentParameter(1, "Title", "SxSecurityCode 验证码");
            __builder.AddComponentParameter(2, "Description", "用于 4-6 位验证码输入。");
            __builder.CloseComponent();
            __builder.AddMarkupContent(3, "\n\n");

            __builder.OpenComponent<SxSection>(4);
            __builder.AddComponentParameter(5, "GutterSize", ControlSize.Default);
            __builder.AddComponentParameter(6, "Fill", true);
            __builder.AddAttribute(7, "ChildContent", (RenderFragment)(sectionBuilder =>
            {
                sectionBuilder.OpenComponent<SxPageBox>(8);
                sectionBuilder.AddComponentParameter(9, "Fill", true);
                sectionBuilder.AddComponentParameter(10, "PaddingSize", ControlSize.Default);
                sectionBuilder.AddComponentParameter(11, "EnableSafeArea", false);
                sectionBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(boxBuilder =>
                {
                    boxBuilder.OpenComponent<SxComponentPlayground>(13);
                    boxBuilder.AddComponentParameter(14, "ComponentName", "SxSecurityCode");
                    // These are passed as fragments rather than rendered here, so they read the
                    // fields whenever the playground renders them.
                    boxBuilder.AddComponentParameter(15, "Showcase", RenderShowcase);
                    boxBuilder.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                    // Strings are passed by their current value; a new render after HandleUpdate
                    // passes the rebuilt snippets.
                    boxBuilder.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                    boxBuilder.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                    boxBuilder.AddComponentParameter(19, "CurrentCode", _currentCode);
                    boxBuilder.AddComponentParameter(20, "CodeLanguage", _codeLang);
                    boxBuilder.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                    boxBuilder.AddComponentParameter(22, "OnPropertyUpdate",
                        EventCallback.Factory.Create<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                    boxBuilder.CloseComponent();
                }));
                sectionBuilder.CloseComponent();
            }));
            __builder.CloseComponent();
        }

        protected override void OnInitialized()
        {
            _inspectorGroups = new System.Collections.Generic.List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup>
            {
                new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup
                {
                    Title = "验证码配置",
                    Properties = new System.Collections.Generic.List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem>
                    {
                        new() { Id = "value", Label = "当前值 (Value)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Input, Value = _value },
                        new() { Id = "length", Label = "长度 (Length)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Number, Value = _length },
                        new() { Id = "disabled", Label = "禁用 (Disabled)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value = _disabled }
                    }
                },
                new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup
                {
                    Title = "基础属性 (继承)",
                    Properties = new System.Collections.Generic.List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem>
                    {
                        new() { Id = "id", Label = "Id", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Input, Value = _id },
                        new() { Id = "class", Label = "Class", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Input, Value = _class },
                        new() { Id = "style", Label = "Style", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Input, Value = _style },
                        new() { Id = "title", Label = "Title", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Input, Value = _title },
                        new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Input, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                    }
                }
            };

            // Runs before the first render so the code panel is never blank.
            UpdateSnippets();
        }

        private void HandleUpdate(BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs args)
        {
            // An unknown Id changes no field, but the snippets are still rebuilt below.
            switch (args.Id)
            {
                // A null value becomes an empty string rather than null, so the preview and
                // snippet builders never see null.
                case "value": _value = args.Value?.ToString() ?? ""; break;
                // Convert.ToInt32 accepts a number or numeric string; for example 4.6 becomes 5
                // and "4" becomes 4, a null falls back to 6, and a non-numeric string throws
                // FormatException.
                case "length": _length = Convert.ToInt32(args.Value ?? 6); break;
                // A direct unboxing cast: the value must be a boxed bool, otherwise
                // InvalidCastException is thrown; null means false.
                case "disabled": _disabled = (bool)(args.Value ?? false); break;
                case "id": _id = args.Value?.ToString() ?? ""; break;
                case "class": _class = args.Value?.ToString() ?? ""; break;
                case "style": _style = args.Value?.ToString() ?? ""; break;
                case "title": _title = args.Value?.ToString() ?? ""; break;
            }
            UpdateSnippets();
        }

        /// <summary>
        /// Live preview: every inspector-backed field is passed straight to the component inside an
        /// artboard.
        /// </summary>
        private RenderFragment RenderBlazor => __builder =>
        {
            __builder.OpenComponent<SxArtboard>(23);
            __builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.Fill);
            __builder.AddAttribute(25, "ChildContent", (RenderFragment)(artboardBuilder =>
            {
                artboardBuilder.OpenComponent<SxSecurityCode>(26);
                artboardBuilder.AddComponentParameter(27, "Value", _value);
                artboardBuilder.AddComponentParameter(28, "Length", _length);
                artboardBuilder.AddComponentParameter(29, "Disabled", _disabled);
                artboardBuilder.AddComponentParameter(30, "Id", _id);
                artboardBuilder.AddComponentParameter(31, "Class", _class);
                artboardBuilder.AddComponentParameter(32, "Style", _style);
                artboardBuilder.AddComponentParameter(33, "Title", _title);
                artboardBuilder.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Two fixed examples, 6 and 4 digits, each paired with its code string; inspector edits
        /// never affect them.
        /// </summary>
        private RenderFragment RenderShowcase => __builder =>
        {
            __builder.OpenComponent<SxStack>(34);
            __builder.AddComponentParameter(35, "Orientation", StackOrientation.Vertical);
            __builder.AddComponentParameter(36, "Gap", ControlSize.XLarge);
            __builder.AddAttribute(37, "ChildContent", (RenderFragment)(stackBuilder =>
            {
                stackBuilder.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(38);
                stackBuilder.AddComponentParameter(39, "Title", "6 位验证码");
                stackBuilder.AddComponentParameter(40, "Effect", RenderDefault);
                stackBuilder.AddComponentParameter(41, "Code", _defaultCode);
                stackBuilder.AddComponentParameter(42, "Language", "razor");
                stackBuilder.CloseComponent();
                // Whitespace markup keeps a line break between the two groups in the rendered
                // output.
                stackBuilder.AddMarkupContent(43, "\n            ");
                stackBuilder.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(44);
                stackBuilder.AddComponentParameter(45, "Title", "4 位验证码");
                stackBuilder.AddComponentParameter(46, "Effect", RenderShort);
                stackBuilder.AddComponentParameter(47, "Code", _shortCode);
                stackBuilder.AddComponentParameter(48, "Language", "razor");
                stackBuilder.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Effect for the 6-digit example, matching _defaultCode.
        /// </summary>
        private RenderFragment RenderDefault => __builder =>
        {
            __builder.OpenComponent<SxSecurityCode>(49);
            __builder.AddComponentParameter(50, "Length", 6);
            __builder.CloseComponent();
        };

        /// <summary>
        /// Effect for the 4-digit example, matching _shortCode.
        /// </summary>
        private RenderFragment RenderShort => __builder =>
        {
            __builder.OpenComponent<SxSecurityCode>(51);
            __builder.AddComponentParameter(52, "Length", 4);
            __builder.CloseComponent();
        };

        private void UpdateSnippets()
        {
            // Length is written only when it differs from 6; for example a length of 4 gives '
            // Length="4"', while 6 gives nothing.
            var lengthAttr = _length != 6 ? $" Length=\"{_length}\"" : "";
            var disabledAttr = _disabled ? " Disabled=\"true\"" : "";
            // Null or empty strings are left out entirely instead of emitting an empty attribute.
            var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
            var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
            var styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
            var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

            // Value is always emitted, even when empty; with value "123", length 4 and disabled
            // on, this yields <SxSecurityCode Value="123" Length="4" Disabled="true" />.
            _currentCode = $"<SxSecurityCode Value=\"{_value}\"{lengthAttr}{disabledAttr}{idAttr}{classAttr}{styleAttr}{titleAttr} />";
            // Fixed placeholder text for the HTML and config panels, unaffected by any field.
            _htmlSnippet = "<!-- HTML preview not available for SxSecurityCode -->";
            _configSnippet = "No additional config preview.";
        }
    }
}
