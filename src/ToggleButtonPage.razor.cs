/*
 * Renders a playground page for SxToggleButton: a property panel edits private fields, a live
 * preview renders one toggle button from those fields, and a generated markup string mirrors them.
 * Control runs from the panel's OnPropertyUpdate callback into HandleUpdate. HandleUpdate parses
 * the incoming value into the matching field and then rebuilds the code strings in UpdateSnippets.
 * Because the callback's receiver is this page, the page then re-renders and the playground
 * receives the new strings. OnInitialized builds the panel groups from the field defaults and
 * fills the strings once before the first render. A fixed showcase of example buttons, each paired
 * with its own constant markup string, is rendered beside the playground.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrinoRex.Workbench.Pages
{
    /// <summary>
    /// Registers the component as a routable page at this path.
    /// </summary>
    [Route("/components/SxToggleButton")]
    public class ToggleButtonPage : ComponentBase
    {
        /// <summary>
        /// Defaults for the live preview. UpdateSnippets omits an attribute while its field still
        /// equals the default held here for Appearance, Shape, Size and IconStyle, so changing one
        /// of these defaults without the matching check in UpdateSnippets puts the generated code
        /// out of step with the preview.
        /// </summary>
        private string _label = "切换我";
        private ButtonAppearance _appearance = ButtonAppearance.Neutral;
        private ButtonShape _shape = ButtonShape.Rounded;
        private ControlSize _size = ControlSize.Medium;
        /// <summary>
        /// _value is both the panel's checked state and the preview button's bound value;
        /// RenderBlazor's ValueChanged also writes it.
        /// </summary>
        private bool _disabled;
        private bool _value;
        private bool _iconOnly;
        private bool _fluid;
        /// <summary>
        /// An empty icon name means no icon: RenderBlazor passes null instead of the empty string,
        /// and UpdateSnippets leaves the attribute out.
        /// </summary>
        private string _iconStart = "";
        private string _iconEnd = "";
        private IconStyle _iconStyle = IconStyle.Regular;
        private string _ariaLabel = "";
        private string _accessKey = "";
        /// <summary>
        /// Null means no TabIndex is set; zero is a real value and still appears in the generated
        /// code, because only null is skipped.
        /// </summary>
        private int? _tabIndex;
        private bool _autofocus;

        /// <summary>
        /// Base attributes passed straight to the preview button. The panel's AdditionalAttributes
        /// entry has no field here.
        /// </summary>
        private string _id = "";
        private string _class = "";
        private string _style = "";
        private string _title = "";

        /// <summary>
        /// Replaced wholesale in OnInitialized; the empty list only covers the time before that.
        /// </summary>
        private List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
        /// <summary>
        /// These strings are passed to the playground as values at render time, so UpdateSnippets
        /// must refresh them before any render that should show new state.
        /// </summary>
        private string _htmlSnippet = "";
        private string _configSnippet = "";
        private string _currentCode = "";
        /// <summary>
        /// Sent as CodeLanguage together with _currentCode; nothing in this class changes it.
        /// </summary>
        private string _codeLang = "razor";

        /// <summary>
        /// Example markup shown next to each showcase item. Nothing links it to the matching Render
        /// fragment, so the two must be kept in step by hand.
        /// </summary>
        private readonly string _defaultCode = @"<SxToggleButton Label=""切换我"" />".Trim();
        private readonly string _checkedCode = @"<SxToggleButton Label=""已选中"" Value=""true"" />".Trim();

        /// <summary>
        /// Trim strips the newline right after the opening quote of the verbatim string, so the
        /// shown code starts on its first tag.
        /// </summary>
        private readonly string _appearanceCode = @"
<SxToggleButton Label=""Neutral"" Appearance=""ButtonAppearance.Neutral"" />
<SxToggleButton Label=""Outline"" Appearance=""ButtonAppearance.Outline"" />
<SxToggleButton Label=""Accent"" Appearance=""ButtonAppearance.Accent"" />".Trim();

        private readonly string _disabledCode = @"
<SxToggleButton Label=""禁用未选"" Disabled=""true"" />
<SxToggleButton Label=""禁用已选"" Disabled=""true"" Value=""true"" />".Trim();

        private readonly string _withIconCode = @"
<SxToggleButton Label=""收藏"" IconStart=""star"" />
<SxToggleButton Label=""展开"" IconEnd=""expand_more"" />
<SxToggleButton IconStart=""format_bold"" IconOnly=""true"" />".Trim();

        /// <summary>
        /// Lays out the page header and a full-height section holding the playground, and passes in
        /// the current snippet fields and the two fragments. The integer in each call is a Blazor
        /// sequence number used to match frames between renders; each must stay unique and fixed
        /// for its call site.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<SxPageHeader>(0);
            __builder.AddComponentParameter(1, "Title", "SxToggleButton 切换按钮");
            __builder.AddComponentParameter(2, "Description", "可以切换选中状态的按钮。");
            __builder.CloseComponent();
            // Whitespace text between the header and the section, kept as its own frame.
            __builder.AddMarkupContent(3, "\n\n");
            __builder.OpenComponent<SxSection>(4);
            __builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
            __builder.AddComponentParameter(6, "Fill", true);
            __builder.AddAttribute(7, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<SxPageBox>(8);
                __builder2.AddComponentParameter(9, "Fill", true);
                __builder2.AddComponentParameter(10, "PaddingSize", ControlSize.None);
                __builder2.AddComponentParameter(11, "EnableSafeArea", false);
                __builder2.AddAttribute(12, "ChildContent", (RenderFragment)(__builder3 =>
                {
                    __builder3.OpenComponent<SxComponentPlayground>(13);
                    __builder3.AddComponentParameter(14, "ComponentName", "SxToggleButton");
                    // Showcase and BlazorPreview receive delegates that read the fields when the
                    // playground invokes them. The snippet parameters below are string values
                    // taken at this render.
                    __builder3.AddComponentParameter(15, "Showcase", RenderShowcase);
                    __builder3.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                    __builder3.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                    __builder3.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                    __builder3.AddComponentParameter(19, "CurrentCode", _currentCode);
                    __builder3.AddComponentParameter(20, "CodeLanguage", _codeLang);
                    __builder3.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                    // Creating the callback with this page as receiver makes Blazor re-render the
                    // page after HandleUpdate returns, which is how the rebuilt snippets reach the
                    // playground.
                    __builder3.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        }

        /// <summary>
        /// Builds the four inspector groups from the current field values, then fills the snippets
        /// so the first render already shows matching code. Each property's Id must equal a case
        /// label in HandleUpdate, or edits to it change nothing.
        /// </summary>
        protected override void OnInitialized()
        {
            // Values are copied from the fields once here. HandleUpdate changes only the fields,
            // not these entries. The read-only AdditionalAttributes entry only displays a hint and
            // has no field behind it.
            _inspectorGroups = new()
            {
                new()
                {
                    // Select options come from the enum names, so any option sent back parses with
                    // Enum.Parse. Size alone uses a fixed list of five names, so other ControlSize
                    // members such as None are never offered.
                    Title = "按钮配置",
                    Properties = new()
                    {
                        new() { Id = "label", Label = "按钮文本 (Label)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _label },
                        new() { Id = "appearance", Label = "风格 (Appearance)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Select, Value = _appearance.ToString(), Options = System.Enum.GetNames<ButtonAppearance>().ToList() },
                        new() { Id = "shape", Label = "形状 (Shape)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Select, Value = _shape.ToString(), Options = System.Enum.GetNames<ButtonShape>().ToList() },
                        new() { Id = "size", Label = "尺寸 (Size)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Select, Value = _size.ToString(), Options = new() { "XSmall", "Small", "Medium", "Large", "XLarge" } },
                        new() { Id = "value", Label = "选中状态 (Value)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value = _value },
                        new() { Id = "disabled", Label = "禁用 (Disabled)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value = _disabled },
                        new() { Id = "fluid", Label = "撑满宽度 (Fluid)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value = _fluid },
                    }
                },
                new()
                {
                    Title = "图标配置",
                    Properties = new()
                    {
                        new() { Id = "iconStart", Label = "前置图标 (IconStart)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _iconStart },
                        new() { Id = "iconEnd", Label = "后置图标 (IconEnd)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _iconEnd },
                        new() { Id = "iconStyle", Label = "图标风格 (IconStyle)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Select, Value = _iconStyle.ToString(), Options = System.Enum.GetNames<IconStyle>().ToList() },
                        new() { Id = "iconOnly", Label = "纯图标模式 (IconOnly)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value = _iconOnly },
                    }
                },
                new()
                {
                    Title = "可访问性与快捷键",
                    Properties = new()
                    {
                        new() { Id = "ariaLabel", Label = "AriaLabel", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _ariaLabel },
                        new() { Id = "accessKey", Label = "AccessKey", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _accessKey },
                        new() { Id = "tabIndex", Label = "TabIndex", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Integer, Value = _tabIndex },
                        new() { Id = "autofocus", Label = "Autofocus", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value = _autofocus }
                    }
                },
                new()
                {
                    Title = "基础属性 (继承)",
                    Properties = new()
                    {
                        new() { Id = "id", Label = "Id", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _id },
                        new() { Id = "class", Label = "Class", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _class },
                        new() { Id = "style", Label = "Style", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _style },
                        new() { Id = "title", Label = "Title", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _title },
                        new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                    }
                }
            };

            // Runs after the fields hold their defaults, so _currentCode starts as a tag carrying
            // only the Label attribute, since every other field equals its default.
            UpdateSnippets();
        }

        /// <summary>
        /// Routes one edited property to its field by Id and then rebuilds the snippets. An Id with
        /// no case, such as additionalAttributes, changes no field but still triggers the rebuild.
        /// </summary>
        private void HandleUpdate(BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs args)
        {
            switch (args.Id)
            {
                // Null text becomes an empty string, which later drops the attribute from the
                // generated code.
                case "label": _label = args.Value?.ToString() ?? ""; break;
                // A null value parses the default name. A name the enum doesn't define makes
                // Enum.Parse throw, so the panel options and the enum must match.
                case "appearance": _appearance = System.Enum.Parse<ButtonAppearance>(args.Value?.ToString() ?? "Neutral"); break;
                case "shape": _shape = System.Enum.Parse<ButtonShape>(args.Value?.ToString() ?? "Rounded"); break;
                case "size": _size = System.Enum.Parse<ControlSize>(args.Value?.ToString() ?? "Medium"); break;
                // Unboxing cast: null becomes false, but a value that isn't a boxed bool throws
                // InvalidCastException.
                case "value": _value = (bool)(args.Value ?? false); break;
                case "disabled": _disabled = (bool)(args.Value ?? false); break;
                case "fluid": _fluid = (bool)(args.Value ?? false); break;
                case "iconStart": _iconStart = args.Value?.ToString() ?? ""; break;
                case "iconEnd": _iconEnd = args.Value?.ToString() ?? ""; break;
                case "iconStyle": _iconStyle = System.Enum.Parse<IconStyle>(args.Value?.ToString() ?? "Regular"); break;
                case "iconOnly": _iconOnly = (bool)(args.Value ?? false); break;
                case "ariaLabel": _ariaLabel = args.Value?.ToString() ?? ""; break;
                case "accessKey": _accessKey = args.Value?.ToString() ?? ""; break;
                // Null clears the index. Otherwise Convert.ToInt32 accepts a boxed number or a
                // numeric string, e.g. "3" becomes 3, and it throws on text that isn't a number.
                case "tabIndex": _tabIndex = args.Value == null ? null : Convert.ToInt32(args.Value); break;
                case "autofocus": _autofocus = (bool)(args.Value ?? false); break;
                case "id": _id = args.Value?.ToString() ?? ""; break;
                case "class": _class = args.Value?.ToString() ?? ""; break;
                case "style": _style = args.Value?.ToString() ?? ""; break;
                case "title": _title = args.Value?.ToString() ?? ""; break;
            }
            // Must follow the field update so the code reflects the new value; the re-render comes
            // afterwards from the callback receiver.
            UpdateSnippets();
        }

        /// <summary>
        /// Renders the single live toggle button from the current fields. As a lambda-bodied
        /// property it makes a new fragment on each access, and the fragment reads the fields when
        /// it runs, not when it is made.
        /// </summary>
        private RenderFragment RenderBlazor => __builder =>
        {
            __builder.OpenComponent<SxArtboard>(23);
            __builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.Center);
            __builder.AddAttribute(25, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<SxToggleButton>(26);
                __builder2.AddComponentParameter(27, "Label", _label);
                __builder2.AddComponentParameter(28, "Appearance", _appearance);
                __builder2.AddComponentParameter(29, "Shape", _shape);
                __builder2.AddComponentParameter(30, "Size", _size);
                __builder2.AddComponentParameter(31, "Disabled", _disabled);
                // Empty icon text is sent as null so the button gets no icon, matching
                // UpdateSnippets leaving the attribute out.
                __builder2.AddComponentParameter(32, "IconStart", string.IsNullOrEmpty(_iconStart) ? null : _iconStart);
                __builder2.AddComponentParameter(33, "IconEnd", string.IsNullOrEmpty(_iconEnd) ? null : _iconEnd);
                __builder2.AddComponentParameter(34, "IconStyle", _iconStyle);
                __builder2.AddComponentParameter(35, "IconOnly", _iconOnly);
                __builder2.AddComponentParameter(36, "Fluid", _fluid);
                // Unlike the icons, empty strings for these text parameters are passed through as
                // empty strings, not null.
                __builder2.AddComponentParameter(37, "AriaLabel", _ariaLabel);
                __builder2.AddComponentParameter(38, "AccessKey", _accessKey);
                __builder2.AddComponentParameter(39, "TabIndex", _tabIndex);
                __builder2.AddComponentParameter(40, "Autofocus", _autofocus);
                __builder2.AddComponentParameter(41, "Id", _id);
                __builder2.AddComponentParameter(42, "Class", _class);
                __builder2.AddComponentParameter(43, "Style", _style);
                __builder2.AddComponentParameter(44, "Title", _title);
                __builder2.AddComponentParameter(45, "Value", _value);
                // Two-way binding: a click in the preview writes the new checked state into _value
                // and the panel's value item, rebuilds the code text and re-renders this page.
                __builder2.AddComponentParameter(46, "ValueChanged", EventCallback.Factory.Create<bool>(this, __value => { _value = __value; _inspectorGroups.SelectMany(g => g.Properties).First(p => p.Id == "value").Value = __value; UpdateSnippets(); }));
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Stacks five scenario groups vertically; each pairs a fixed example fragment with its
        /// constant markup string and language.
        /// </summary>
        private RenderFragment RenderShowcase => __builder =>
        {
            __builder.OpenComponent<SxStack>(47);
            __builder.AddComponentParameter(48, "Orientation", StackOrientation.Vertical);
            __builder.AddComponentParameter(49, "Gap", ControlSize.Large);
            __builder.AddAttribute(50, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<WorkbenchScenarioGroup>(51);
                __builder2.AddComponentParameter(52, "Title", "默认用法");
                __builder2.AddComponentParameter(53, "Effect", RenderDefault);
                __builder2.AddComponentParameter(54, "Code", _defaultCode);
                __builder2.AddComponentParameter(55, "Language", "razor");
                __builder2.CloseComponent();
                // Whitespace between scenario groups, emitted as separate markup frames.
                __builder2.AddMarkupContent(56, "\n            ");
                __builder2.OpenComponent<WorkbenchScenarioGroup>(57);
                __builder2.AddComponentParameter(58, "Title", "选中状态");
                __builder2.AddComponentParameter(59, "Effect", RenderChecked);
                __builder2.AddComponentParameter(60, "Code", _checkedCode);
                __builder2.AddComponentParameter(61, "Language", "razor");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(62, "\n            ");
                __builder2.OpenComponent<WorkbenchScenarioGroup>(63);
                __builder2.AddComponentParameter(64, "Title", "外观样式");
                __builder2.AddComponentParameter(65, "Effect", RenderAppearance);
                __builder2.AddComponentParameter(66, "Code", _appearanceCode);
                __builder2.AddComponentParameter(67, "Language", "razor");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(68, "\n            ");
                __builder2.OpenComponent<WorkbenchScenarioGroup>(69);
                __builder2.AddComponentParameter(70, "Title", "禁用状态");
                __builder2.AddComponentParameter(71, "Effect", RenderDisabled);
                __builder2.AddComponentParameter(72, "Code", _disabledCode);
                __builder2.AddComponentParameter(73, "Language", "razor");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(74, "\n            ");
                __builder2.OpenComponent<WorkbenchScenarioGroup>(75);
                __builder2.AddComponentParameter(76, "Title", "带图标");
                __builder2.AddComponentParameter(77, "Effect", RenderWithIcon);
                __builder2.AddComponentParameter(78, "Code", _withIconCode);
                __builder2.AddComponentParameter(79, "Language", "razor");
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// The fixed examples ignore the panel fields; each mirrors the markup in its matching
        /// constant code string.
        /// </summary>
        private RenderFragment RenderDefault => __builder =>
        {
            __builder.OpenComponent<SxToggleButton>(80);
            __builder.AddComponentParameter(81, "Label", "切换我");
            __builder.CloseComponent();
        };

        /// <summary>
        /// Value is set without ValueChanged, so this button isn't bound to any field of this page.
        /// </summary>
        private RenderFragment RenderChecked => __builder =>
        {
            __builder.OpenComponent<SxToggleButton>(82);
            __builder.AddComponentParameter(83, "Label", "已选中");
            __builder.AddComponentParameter(84, "Value", true);
            __builder.CloseComponent();
        };

        /// <summary>
        /// Shows the three appearances side by side in a horizontal stack with small gaps.
        /// </summary>
        private RenderFragment RenderAppearance => __builder =>
        {
            __builder.OpenComponent<SxStack>(85);
            __builder.AddComponentParameter(86, "Orientation", StackOrientation.Horizontal);
            __builder.AddComponentParameter(87, "Gap", ControlSize.Small);
            __builder.AddAttribute(88, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<SxToggleButton>(89);
                __builder2.AddComponentParameter(90, "Label", "Neutral");
                __builder2.AddComponentParameter(91, "Appearance", ButtonAppearance.Neutral);
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(92, "\n            ");
                __builder2.OpenComponent<SxToggleButton>(93);
                __builder2.AddComponentParameter(94, "Label", "Outline");
                __builder2.AddComponentParameter(95, "Appearance", ButtonAppearance.Outline);
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(96, "\n            ");
                __builder2.OpenComponent<SxToggleButton>(97);
                __builder2.AddComponentParameter(98, "Label", "Accent");
                __builder2.AddComponentParameter(99, "Appearance", ButtonAppearance.Accent);
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Pairs an unchecked and a checked button, both disabled, to show the disabled look in
        /// each state.
        /// </summary>
        private RenderFragment RenderDisabled => __builder =>
        {
            __builder.OpenComponent<SxStack>(100);
            __builder.AddComponentParameter(101, "Orientation", StackOrientation.Horizontal);
            __builder.AddComponentParameter(102, "Gap", ControlSize.Small);
            __builder.AddAttribute(103, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<SxToggleButton>(104);
                __builder2.AddComponentParameter(105, "Label", "禁用未选");
                __builder2.AddComponentParameter(106, "Disabled", true);
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(107, "\n            ");
                __builder2.OpenComponent<SxToggleButton>(108);
                __builder2.AddComponentParameter(109, "Label", "禁用已选");
                __builder2.AddComponentParameter(110, "Disabled", true);
                __builder2.AddComponentParameter(111, "Value", true);
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Shows a start icon, an end icon, and an icon-only button that has no label.
        /// </summary>
        private RenderFragment RenderWithIcon => __builder =>
        {
            __builder.OpenComponent<SxStack>(112);
            __builder.AddComponentParameter(113, "Orientation", StackOrientation.Horizontal);
            __builder.AddComponentParameter(114, "Gap", ControlSize.Small);
            __builder.AddAttribute(115, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<SxToggleButton>(116);
                __builder2.AddComponentParameter(117, "Label", "收藏");
                __builder2.AddComponentParameter(118, "IconStart", "star");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(119, "\n            ");
                __builder2.OpenComponent<SxToggleButton>(120);
                __builder2.AddComponentParameter(121, "Label", "展开");
                __builder2.AddComponentParameter(122, "IconEnd", "expand_more");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(123, "\n            ");
                __builder2.OpenComponent<SxToggleButton>(124);
                __builder2.AddComponentParameter(125, "IconStart", "format_bold");
                __builder2.AddComponentParameter(126, "IconOnly", true);
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Rebuilds the three preview strings from the fields. Each attribute is emitted only when
        /// its field differs from its default, so the generated tag stays minimal. Field text is
        /// inserted as-is between the quotes.
        /// </summary>
        private void UpdateSnippets()
        {
            // The HTML and config previews are fixed text for this component.
            _htmlSnippet = "<!-- HTML preview not available for SxToggleButton -->";
            _configSnippet = "No additional config preview.";

            // An empty label omits Label entirely rather than writing an empty attribute.
            var labelStr = string.IsNullOrEmpty(_label) ? "" : $" Label=\"{_label}\"";
            // Enums print with their type name, e.g. Outline gives
            // Appearance="ButtonAppearance.Outline".
            var appearanceStr = _appearance != ButtonAppearance.Neutral ? $" Appearance=\"ButtonAppearance.{_appearance}\"" : "";
            var shapeStr = _shape != ButtonShape.Rounded ? $" Shape=\"ButtonShape.{_shape}\"" : "";
            var sizeStr = _size != ControlSize.Medium ? $" Size=\"ControlSize.{_size}\"" : "";
            var disabledStr = _disabled ? " Disabled=\"true\"" : "";
            var valStr = _value ? " Value=\"true\"" : "";
            var fluidStr = _fluid ? " Fluid=\"true\"" : "";
            var iconStartStr = string.IsNullOrEmpty(_iconStart) ? "" : $" IconStart=\"{_iconStart}\"";
            var iconEndStr = string.IsNullOrEmpty(_iconEnd) ? "" : $" IconEnd=\"{_iconEnd}\"";
            var iconStyleStr = _iconStyle != IconStyle.Regular ? $" IconStyle=\"IconStyle.{_iconStyle}\"" : "";
            var iconOnlyStr = _iconOnly ? " IconOnly=\"true\"" : "";
            var ariaStr = string.IsNullOrEmpty(_ariaLabel) ? "" : $" AriaLabel=\"{_ariaLabel}\"";
            var accessKeyStr = string.IsNullOrEmpty(_accessKey) ? "" : $" AccessKey=\"{_accessKey}\"";
            // Zero still prints, e.g. TabIndex="0", since only null is skipped.
            var tabIndexStr = _tabIndex != null ? $" TabIndex=\"{_tabIndex}\"" : "";
            var autofocusStr = _autofocus ? " Autofocus=\"true\"" : "";
            var idStr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
            var classStr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
            var styleStr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
            var titleStr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

            // Worked example: label A, Size Large and Value true give <SxToggleButton Label="A"
            // Size="Large" Value="true" />. Value comes before Disabled here, although the fields
            // are declared the other way round.
            _currentCode = $"<SxToggleButton{labelStr}{appearanceStr}{shapeStr}{sizeStr}{valStr}{disabledStr}{fluidStr}{iconStartStr}{iconEndStr}{iconStyleStr}{iconOnlyStr}{ariaStr}{accessKeyStr}{tabIndexStr}{autofocusStr}{idStr}{classStr}{styleStr}{titleStr} />";
        }
    }
}
