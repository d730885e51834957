/*
 * Renders a gallery page for a radio group: a header, then a playground with a live preview, two
 * fixed orientation examples with their markup, and an inspector of editable properties. Page
 * state lives in private fields, and OnInitialized seeds the inspector from them and builds the
 * first code snippet. Each inspector edit reaches HandleUpdate, which writes the matching field
 * and regenerates the snippets. The callback then re-renders the page, so the preview fragment and
 * the snippet parameters pick up the new values, while the preview's own selection flows back
 * separately through ValueChanged into _value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Components.SxPropertyInspector;
using BrinoRex.Workbench;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages
{
    [Route("/components/SxRadioGroup")]
    public class SxRadioGroupPage : ComponentBase
    {
        /// <summary>
        /// Selected value of the live preview, changed only by the preview's ValueChanged callback
        /// and never by the inspector; its start value matches the Value of the first radio so that
        /// option starts selected.
        /// </summary>
        private string _value = "apple";
        private string _label = "水果选择";
        private string _id = "";
        private string _class = "";
        private string _style = "";
        private string _title = "";
        /// <summary>
        /// Horizontal here is also the value UpdateSnippets treats as the default and leaves out of
        /// the generated markup.
        /// </summary>
        private Orientation _orientation = Orientation.Horizontal;
        private bool _disabled;

        /// <summary>
        /// Replaced in OnInitialized; the property values inside are copied from the fields at that
        /// moment and are not rewritten by HandleUpdate.
        /// </summary>
        private List<PropertyResultGroup> _inspectorGroups = new();
        /// <summary>
        /// These three strings are rebuilt together by UpdateSnippets and stay empty until
        /// OnInitialized first calls it.
        /// </summary>
        private string _currentCode = "";
        private string _htmlSnippet = "";
        private string _configSnippet = "";
        private string _codeLang = "razor";

        /// <summary>
        /// Builds a header section, then a filling section that hosts the playground; every
        /// preview, snippet and inspector input is handed to the playground as a parameter. The
        /// integer passed with each frame is its sequence number, which Blazor uses to match frames
        /// between renders, so each one must stay fixed to its position in the code.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<SxSection>(0);
            __builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
            __builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
            __builder.AddAttribute(3, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<SxPageBox>(4);
                __builder2.AddComponentParameter(5, "PaddingSize", ControlSize.Small);
                __builder2.AddAttribute(6, "ChildContent", (RenderFragment)(__builder3 =>
                {
                    __builder3.OpenComponent<SxTypography>(7);
                    __builder3.AddComponentParameter(8, "Variant", TypographyVariant.H2);
                    __builder3.AddAttribute(9, "ChildContent", (RenderFragment)(__builder4 =>
                    {
                        __builder4.AddMarkupContent(10, "SxRadioGroup 单选框组");
                    }));
                    __builder3.CloseComponent();

                    __builder3.OpenComponent<SxTypography>(12);
                    __builder3.AddComponentParameter(13, "Variant", TypographyVariant.Body1);
                    __builder3.AddAttribute(14, "ChildContent", (RenderFragment)(__builder4 =>
                    {
                        __builder4.AddMarkupContent(15, "用于互斥选项选择。");
                    }));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();

            __builder.OpenComponent<SxSection>(17);
            __builder.AddComponentParameter(18, "GutterSize", ControlSize.None);
            __builder.AddComponentParameter(19, "Fill", true);
            __builder.AddAttribute(20, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<SxPageBox>(21);
                __builder2.AddComponentParameter(22, "Fill", true);
                __builder2.AddComponentParameter(23, "PaddingSize", ControlSize.None);
                __builder2.AddComponentParameter(24, "EnableSafeArea", false);
                __builder2.AddAttribute(25, "ChildContent", (RenderFragment)(__builder3 =>
                {
                    __builder3.OpenComponent<SxComponentPlayground>(26);
                    __builder3.AddComponentParameter(27, "ComponentName", "SxRadioGroup");
                    __builder3.AddComponentParameter(28, "Showcase", RenderShowcase);
                    __builder3.AddComponentParameter(29, "BlazorPreview", RenderBlazor);
                    // The snippet fields are read on every render, so a re-render after
                    // HandleUpdate passes the freshly built strings.
                    __builder3.AddComponentParameter(30, "HtmlPreview", _htmlSnippet);
                    __builder3.AddComponentParameter(31, "ConfigPreview", _configSnippet);
                    __builder3.AddComponentParameter(32, "CurrentCode", _currentCode);
                    __builder3.AddComponentParameter(33, "CodeLanguage", _codeLang);
                    __builder3.AddComponentParameter(34, "InspectorGroups", _inspectorGroups);
                    // Passing this as the receiver makes Blazor re-render this page after
                    // HandleUpdate returns, which is what pushes new field values into the preview
                    // and snippets.
                    __builder3.AddComponentParameter(35, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        }

        protected override void OnInitialized()
        {
            // Each property Id must match a case in HandleUpdate, or edits to it change nothing
            // but still rebuild the snippets.
            _inspectorGroups = new List<PropertyResultGroup>
            {
                new()
                {
                    // The orientation item's Options come from Enum.GetNames, so any choice the
                    // inspector sends back is a name Enum.Parse accepts.
                    Title = "分组配置",
                    Properties = new List<PropertyItem>
                    {
                        new() { Id = "label", Label = "组标题 (Label)", Type = PropertyType.String, Value = _label },
                        new() { Id = "orientation", Label = "排列方向 (Orientation)", Type = PropertyType.Enum, Value = _orientation.ToString(), Options = Enum.GetNames<Orientation>().ToList() },
                        new() { Id = "disabled", Label = "禁用全组 (Disabled)", Type = PropertyType.Boolean, Value = _disabled }
                    }
                },
                new()
                {
                    Title = "基础属性 (继承)",
                    Properties = new List<PropertyItem>
                    {
                        new () { Id = "id", Label = "Id", Type = PropertyType.String, Value = _id },
                        new () { Id = "class", Label = "Class", Type = PropertyType.String, Value = _class },
                        new () { Id = "style", Label = "Style", Type = PropertyType.String, Value = _style },
                        new () { Id = "title", Label = "Title", Type = PropertyType.String, Value = _title },
                        new () { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                    }
                }
            };
            // Without this call the first render would pass empty code to the playground.
            UpdateSnippets();
        }

        /// <summary>
        /// Maps one inspector edit onto its field, then rebuilds all snippets. Ids with no case,
        /// such as the read-only additionalAttributes, fall through unchanged.
        /// </summary>
        private void HandleUpdate(PropertyUpdateArgs args)
        {
            switch (args.Id)
            {
                // String properties turn a null value into an empty string, which UpdateSnippets
                // then leaves out of the markup.
                case "label": _label = args.Value?.ToString() ?? ""; break;
                // A null value parses as Horizontal; a name that is not an Orientation member
                // makes Enum.Parse throw ArgumentException.
                case "orientation": _orientation = Enum.Parse<Orientation>(args.Value?.ToString() ?? "Horizontal"); break;
                // The cast expects a boxed bool or null, and null means not disabled.
                case "disabled": _disabled = (bool?)args.Value ?? false; break;
                case "id": _id = args.Value?.ToString() ?? ""; break;
                case "class": _class = args.Value?.ToString() ?? ""; break;
                case "style": _style = args.Value?.ToString() ?? ""; break;
                case "title": _title = args.Value?.ToString() ?? ""; break;
            }
            UpdateSnippets();
        }

        /// <summary>
        /// Property returning a fresh fragment on each access; the fragment reads the fields when
        /// it runs, so it always reflects the latest inspector state. It renders three options,
        /// while the generated code lists two.
        /// </summary>
        private RenderFragment RenderBlazor => __builder =>
        {
            __builder.OpenElement(36, "div");
            __builder.AddAttribute(37, "class", "sx-radio-group-preview");
            __builder.OpenComponent<SxRadioGroup<string>>(39);
            __builder.AddComponentParameter(40, "Orientation", _orientation);
            __builder.AddComponentParameter(41, "Disabled", _disabled);
            __builder.AddComponentParameter(42, "Label", _label);
            __builder.AddComponentParameter(43, "Id", _id);
            __builder.AddComponentParameter(44, "Class", _class);
            __builder.AddComponentParameter(45, "Style", _style);
            __builder.AddComponentParameter(46, "Title", _title);
            __builder.AddComponentParameter(47, "Value", _value);
            // Two-way binding by hand: the group reports a new selection here, and the page
            // re-render feeds it back through Value.
            __builder.AddComponentParameter(48, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _value = value));
            __builder.AddAttribute(49, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<SxRadio<string>>(50);
                __builder2.AddComponentParameter(51, "Value", "apple");
                __builder2.AddComponentParameter(52, "Label", "苹果");
                __builder2.CloseComponent();
                __builder2.OpenComponent<SxRadio<string>>(54);
                __builder2.AddComponentParameter(55, "Value", "banana");
                __builder2.AddComponentParameter(56, "Label", "香蕉");
                __builder2.CloseComponent();
                __builder2.OpenComponent<SxRadio<string>>(58);
                __builder2.AddComponentParameter(59, "Value", "orange");
                __builder2.AddComponentParameter(60, "Label", "橙子");
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        /// <summary>
        /// Stacks two scenario groups vertically, each pairing a live example fragment with the
        /// fixed markup string that describes it.
        /// </summary>
        private RenderFragment RenderShowcase => __builder =>
        {
            __builder.OpenComponent<SxStack>(61);
            __builder.AddComponentParameter(62, "Orientation", StackOrientation.Vertical);
            __builder.AddComponentParameter(63, "Gap", ControlSize.Medium);
            __builder.AddAttribute(64, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<WorkbenchScenarioGroup>(65);
                __builder2.AddComponentParameter(66, "Title", "水平排列");
                __builder2.AddComponentParameter(67, "Effect", RenderHorizontal);
                __builder2.AddComponentParameter(68, "Code", _horizontalCode);
                __builder2.AddComponentParameter(69, "Language", "razor");
                __builder2.CloseComponent();
                __builder2.OpenComponent<WorkbenchScenarioGroup>(71);
                __builder2.AddComponentParameter(72, "Title", "垂直排列");
                __builder2.AddComponentParameter(73, "Effect", RenderVertical);
                __builder2.AddComponentParameter(74, "Code", _verticalCode);
                __builder2.AddComponentParameter(75, "Language", "razor");
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Static example with no bound value, so its selection lives only inside the component.
        /// </summary>
        private RenderFragment RenderHorizontal => __builder =>
        {
            __builder.OpenComponent<SxRadioGroup<string>>(76);
            __builder.AddComponentParameter(77, "Orientation", Orientation.Horizontal);
            __builder.AddAttribute(78, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<SxRadio<string>>(79);
                __builder2.AddComponentParameter(80, "Value", "apple");
                __builder2.AddComponentParameter(81, "Label", "苹果");
                __builder2.CloseComponent();
                __builder2.OpenComponent<SxRadio<string>>(83);
                __builder2.AddComponentParameter(84, "Value", "banana");
                __builder2.AddComponentParameter(85, "Label", "香蕉");
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        private RenderFragment RenderVertical => __builder =>
        {
            __builder.OpenComponent<SxRadioGroup<string>>(86);
            __builder.AddComponentParameter(87, "Orientation", Orientation.Vertical);
            __builder.AddAttribute(88, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<SxRadio<string>>(89);
                __builder2.AddComponentParameter(90, "Value", "apple");
                __builder2.AddComponentParameter(91, "Label", "苹果");
                __builder2.CloseComponent();
                __builder2.OpenComponent<SxRadio<string>>(93);
                __builder2.AddComponentParameter(94, "Value", "banana");
                __builder2.AddComponentParameter(95, "Label", "香蕉");
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// The verbatim literal starts and ends with a line break; Trim removes them so the shown
        /// code begins at the opening tag.
        /// </summary>
        private readonly string _horizontalCode = @"
<SxRadioGroup TValue=""string"" Orientation=""Orientation.Horizontal"">
    <SxRadio Value=""apple"" Label=""苹果"" />
    <SxRadio Value=""banana"" Label=""香蕉"" />
</SxRadioGroup>
".Trim();

        private readonly string _verticalCode = @"
<SxRadioGroup TValue=""string"" Orientation=""Orientation.Vertical"">
    <SxRadio Value=""apple"" Label=""苹果"" />
    <SxRadio Value=""banana"" Label=""香蕉"" />
</SxRadioGroup>
".Trim();

        private void UpdateSnippets()
        {
            string labelAttr = string.IsNullOrEmpty(_label) ? "" : $" Label=\"{_label}\"";
            string oriAttr = _orientation == Orientation.Horizontal ? "" : $" Orientation=\"Orientation.{_orientation}\"";
            string disAttr = _disabled ? " Disabled=\"true\"" : "";
            string idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
            string classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
            string styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
            string titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

            // The @bind-Value text is fixed markup for the reader; it does not change with the
            // preview's actual selection.
            _currentCode = $@"<SxRadioGroup TValue=""string"" @bind-Value=""_value""{labelAttr}{oriAttr}{disAttr}{idAttr}{classAttr}{styleAttr}{titleAttr}>
    <SxRadio Value=""apple"" Label=""苹果"" />
    <SxRadio Value=""banana"" Label=""香蕉"" />
</SxRadioGroup>";

            // Both preview strings are constant, so they are the same after every update.
            _htmlSnippet = "<!-- HTML preview not available for SxRadioGroup -->";
            _configSnippet = "No additional config preview.";
        }
    }
}
