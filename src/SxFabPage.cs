/*
 * Renders a workbench page that demonstrates the SxFab component. It has a header section and a
 * playground that shows a live preview, static scenario tabs, generated Razor markup and a
 * property inspector. OnInitialized seeds the inspector groups from the private fields and calls
 * UpdateSnippets. After that, each inspector edit comes back through HandleUpdate, which writes
 * the matching field and regenerates the markup. The fields are the only shared state:
 * BuildRenderTree passes the generated strings to the playground, and RenderBlazor reads the FAB
 * settings from them each time it renders, so the preview and the code stay in step.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;
using System.Collections.Generic;
using System.Linq;

using static BrinoRex.Blazor.Components.SxPropertyInspector;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// The route attribute makes this component reachable as a page at this path. Without it the class
/// is only usable as a child component.
/// </summary>
[Route("/components/SxFab")]
public class SxFabPage : ComponentBase
{
    #region State

    /// <summary>
    /// Live FAB settings shared by the inspector seed, HandleUpdate, RenderBlazor and
    /// UpdateSnippets. Their initial values are also the values the inspector starts with.
    /// </summary>
    private string _icon = "plus";
    /// <summary>
    /// Up is the default direction here, so UpdateSnippets leaves the Direction attribute out of
    /// the generated markup while this value is unchanged.
    /// </summary>
    private FabDirection _direction = FabDirection.Up;
    private bool _disabled = false;
    /// <summary>
    /// An empty string in this field or the three below means "not set": UpdateSnippets omits the
    /// matching attribute, while RenderBlazor still passes the empty value to the component.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    /// <summary>
    /// Built once in OnInitialized and handed to the playground as its inspector definition.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = new();

    /// <summary>
    /// Outputs of UpdateSnippets, passed to the playground as its HTML, config and current-code
    /// previews.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    /// <summary>
    /// Sent to the playground as the language of the generated current-code text.
    /// </summary>
    private string _codeLang = "razor";

    /// <summary>
    /// Trim strips the newline that follows the opening quote of each verbatim literal, so the
    /// sample starts directly with its tag.
    /// </summary>
    private readonly string _blazorBasicCode = @"
<SxFab Icon=""plus"">
    <SxButton>Action</SxButton>
</SxFab>".Trim();
    private readonly string _blazorStateCode = @"
<SxFab Disabled=""true""></SxFab>".Trim();
    private readonly string _blazorAdvancedCode = @"
<SxFab Direction=""FabDirection.Left"">
    <SxButton>Action</SxButton>
</SxFab>".Trim();
    /// <summary>
    /// The three HTML samples are identical placeholders. Each one feeds one scenario in the HTML
    /// tab, and the first is reused as the HTML preview.
    /// </summary>
    private readonly string _htmlBasicCode = "<!-- HTML preview not available for SxFab -->";
    private readonly string _htmlStateCode = "<!-- HTML preview not available for SxFab -->";
    private readonly string _htmlAdvancedCode = "<!-- HTML preview not available for SxFab -->";

    #endregion

    /// <summary>
    /// Runs once before the first render, so the inspector and the generated code exist before
    /// BuildRenderTree reads them.
    /// </summary>
    protected override void OnInitialized()
    {
        // Each PropertyItem Id must match a case label in HandleUpdate; an Id without a matching
        // case does not change any field.
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new PropertyResultGroup
            {
                Title = "配置",
                Properties = new List<PropertyItem>
                {
                    new PropertyItem { Id = "icon", Label = "图标 (Icon)", Type = PropertyType.Text, Value = _icon },
                    new PropertyItem { Id = "direction", Label = "方向 (Direction)", Type = PropertyType.Select, Value = _direction.ToString(), Options = System.Enum.GetNames<FabDirection>().ToList() },
                    new PropertyItem { Id = "disabled", Label = "禁用 (Disabled)", Type = PropertyType.Boolean, Value = _disabled },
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
                    new PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." },
                }
            }
        };
        // Fills _currentCode and the other previews from the initial field values; without this
        // call they would stay empty on the first render.
        UpdateSnippets();
    }

    /// <summary>
    /// Receives inspector edits and maps each property Id to a field. Unknown Ids fall through the
    /// switch and only cause a snippet refresh.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null value becomes the empty string, which UpdateSnippets treats as "no Icon
            // attribute".
            case "icon": _icon = args.Value?.ToString() ?? ""; break;
            // A null value falls back to "Up". Any other string must be an enum member name,
            // because Enum.Parse throws for an unknown name.
            case "direction": _direction = System.Enum.Parse<FabDirection>(args.Value?.ToString() ?? "Up"); break;
            // Unboxing requires a boxed bool; null becomes false. For example, a boxed true sets
            // _disabled and adds Disabled="true" to the generated code.
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // Regenerates the code after every edit. The event callback then re-renders this
        // component, so the playground gets the new strings.
        UpdateSnippets();
    }

    /// <summary>
    /// Builds the page by hand through RenderTreeBuilder. Each sequence number is a fixed literal
    /// that is unique within this class, and Blazor's diff depends on every call site keeping its
    /// own constant.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // First section: a page box holding the title and a one-line description.
        __builder.OpenComponent<SxSection>(0);
        __builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        __builder.AddComponentParameter(2, "GutterSize", BrinoRex.Blazor.Components.ControlSize.None);
        // ChildContent is given as a nested RenderFragment. Its body runs when the child component
        // renders, not while this method runs.
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxPageBox>(4);
            __builder2.AddComponentParameter(5, "PaddingSize", BrinoRex.Blazor.Components.ControlSize.Medium);
            __builder2.AddAttribute(6, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<SxTypography>(7);
                __builder3.AddComponentParameter(8, "Variant", BrinoRex.Blazor.Components.TypographyVariant.H1);
                __builder3.AddAttribute(9, "ChildContent", (RenderFragment)(__builder4 => { __builder4.AddMarkupContent(10, "SxFab 悬浮按钮"); }));
                __builder3.CloseComponent();
                // Literal whitespace markup between siblings, kept as emitted text nodes.
                __builder3.AddMarkupContent(11, "\n        ");
                __builder3.OpenComponent<SxTypography>(12);
                __builder3.AddComponentParameter(13, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body1);
                __builder3.AddAttribute(14, "ChildContent", (RenderFragment)(__builder4 => { __builder4.AddMarkupContent(15, "在页面角落浮动的操作按钮，支持展开多个快捷操作。"); }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
        // Second section: fills the remaining space and holds the playground, with no padding and
        // no safe-area insets.
        __builder.AddMarkupContent(16, "\n\n");
        __builder.OpenComponent<SxSection>(17);
        __builder.AddComponentParameter(18, "GutterSize", BrinoRex.Blazor.Components.ControlSize.None);
        __builder.AddComponentParameter(19, "Fill", true);
        __builder.AddAttribute(20, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxPageBox>(21);
            __builder2.AddComponentParameter(22, "Fill", true);
            __builder2.AddComponentParameter(23, "PaddingSize", BrinoRex.Blazor.Components.ControlSize.None);
            __builder2.AddComponentParameter(24, "EnableSafeArea", false);
            __builder2.AddAttribute(25, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<SxComponentPlayground>(26);
                __builder3.AddComponentParameter(27, "ComponentName", "SxFab");
                // RenderShowcase and RenderBlazor are passed as delegates. They read the fields
                // when the playground renders them, so RenderBlazor shows the current FAB
                // settings.
                __builder3.AddComponentParameter(28, "Showcase", RenderShowcase);
                __builder3.AddComponentParameter(29, "BlazorPreview", RenderBlazor);
                // Plain strings set by UpdateSnippets. They are read from the fields at each
                // render, so HandleUpdate must update them before the re-render.
                __builder3.AddComponentParameter(30, "HtmlPreview", _htmlSnippet);
                __builder3.AddComponentParameter(31, "ConfigPreview", _configSnippet);
                __builder3.AddComponentParameter(32, "CurrentCode", _currentCode);
                __builder3.AddComponentParameter(33, "CodeLanguage", _codeLang);
                __builder3.AddComponentParameter(34, "InspectorGroups", _inspectorGroups);
                // Binding HandleUpdate with this component as the receiver makes Blazor re-render
                // this page after each inspector update.
                __builder3.AddComponentParameter(35, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    #region Blazor Preview

    /// <summary>
    /// Live preview: a caption plus an SxFab driven by all seven editable fields, with two small
    /// circular buttons, "A" and "B", as its child actions.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenElement(36, "div");
        __builder.AddAttribute(37, "class", "sx-fab-demo");
        // A valueless attribute of the kind Blazor CSS isolation uses, so the page's scoped styles
        // for sx-fab-demo apply to this div.
        __builder.AddAttribute(38, "b-q4cyqoisd1");
        __builder.OpenComponent<SxTypography>(39);
        __builder.AddComponentParameter(40, "Variant", BrinoRex.Blazor.Components.TypographyVariant.CaptionSmallBase200);
        __builder.AddAttribute(41, "ChildContent", (RenderFragment)(__builder2 => { __builder2.AddMarkupContent(42, "点击右下角按钮查看展开效果。"); }));
        __builder.CloseComponent();
        __builder.AddMarkupContent(43, "\n            ");
        __builder.OpenComponent<SxFab>(44);
        // Each parameter mirrors one inspector field. When a field changes through HandleUpdate,
        // the next render passes the new value.
        __builder.AddComponentParameter(45, "Icon", _icon);
        __builder.AddComponentParameter(46, "Direction", _direction);
        __builder.AddComponentParameter(47, "Disabled", _disabled);
        __builder.AddComponentParameter(48, "Id", _id);
        __builder.AddComponentParameter(49, "Class", _class);
        __builder.AddComponentParameter(50, "Style", _style);
        __builder.AddComponentParameter(51, "Title", _title);
        // These two buttons are the expandable actions the FAB shows in the preview. They are
        // fixed and not controlled by the inspector.
        __builder.AddAttribute(52, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxButton>(53);
            __builder2.AddComponentParameter(54, "Appearance", BrinoRex.Blazor.Components.ButtonAppearance.Secondary);
            __builder2.AddComponentParameter(55, "Shape", BrinoRex.Blazor.Components.ButtonShape.Circular);
            __builder2.AddComponentParameter(56, "Size", BrinoRex.Blazor.Components.ControlSize.Small);
            __builder2.AddAttribute(57, "ChildContent", (RenderFragment)(__builder3 => { __builder3.AddContent(58, "A"); }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(59, "\n                ");
            __builder2.OpenComponent<SxButton>(60);
            __builder2.AddComponentParameter(61, "Appearance", BrinoRex.Blazor.Components.ButtonAppearance.Primary);
            __builder2.AddComponentParameter(62, "Shape", BrinoRex.Blazor.Components.ButtonShape.Circular);
            __builder2.AddComponentParameter(63, "Size", BrinoRex.Blazor.Components.ControlSize.Small);
            __builder2.AddAttribute(64, "ChildContent", (RenderFragment)(__builder3 => { __builder3.AddContent(65, "B"); }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    #endregion

    #region Showcase Renderers

    /// <summary>
    /// Static scenario gallery: Blazor and HTML tabs with three scenario groups each. Each group
    /// pairs an effect fragment with a fixed code sample and does not depend on the inspector
    /// state.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(66);
        __builder.AddComponentParameter(67, "Orientation", BrinoRex.Blazor.Components.StackOrientation.Vertical);
        __builder.AddComponentParameter(68, "Gap", BrinoRex.Blazor.Components.ControlSize.ExtraLarge);
        __builder.AddAttribute(69, "ChildContent", (RenderFragment)(__builder2 =>
        {
            // The Blazor tab uses the razor samples and the HTML tab uses the placeholder samples.
            // The Language value given to each group matches its tab.
            __builder2.OpenComponent<SxTabs>(70);
            __builder2.AddComponentParameter(71, "Appearance", BrinoRex.Blazor.Components.TabsAppearance.Standard);
            __builder2.AddAttribute(72, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<SxTabPanel>(73);
                __builder3.AddComponentParameter(74, "Id", "blazor-group");
                __builder3.AddComponentParameter(75, "Label", "Blazor");
                __builder3.AddComponentParameter(76, "ContentPadding", "var(--sx-spacing-md) 0");
                __builder3.AddAttribute(77, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<SxStack>(78);
                    __builder4.AddComponentParameter(79, "Orientation", BrinoRex.Blazor.Components.StackOrientation.Vertical);
                    __builder4.AddComponentParameter(80, "Gap", BrinoRex.Blazor.Components.ControlSize.Large);
                    __builder4.AddComponentParameter(81, "HorizontalAlignment", BrinoRex.Blazor.Components.HorizontalAlignment.Left);
                    __builder4.AddAttribute(82, "ChildContent", (RenderFragment)(__builder5 =>
                    {
                        // Each group's Title, Effect and Code belong to the same scenario (basic,
                        // state, or advanced). Changing one without the others would mismatch the
                        // text and the sample.
                        __builder5.OpenComponent<WorkbenchScenarioGroup>(83);
                        __builder5.AddComponentParameter(84, "Title", "基础使用场景");
                        __builder5.AddComponentParameter(85, "Effect", RenderBlazorBasicEffect);
                        __builder5.AddComponentParameter(86, "Code", _blazorBasicCode);
                        __builder5.AddComponentParameter(87, "Language", "razor");
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(88, "\n                        ");
                        __builder5.OpenComponent<WorkbenchScenarioGroup>(89);
                        __builder5.AddComponentParameter(90, "Title", "状态与异常场景");
                        __builder5.AddComponentParameter(91, "Effect", RenderBlazorStateEffect);
                        __builder5.AddComponentParameter(92, "Code", _blazorStateCode);
                        __builder5.AddComponentParameter(93, "Language", "razor");
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(94, "\n                        ");
                        __builder5.OpenComponent<WorkbenchScenarioGroup>(95);
                        __builder5.AddComponentParameter(96, "Title", "组合与高级场景");
                        __builder5.AddComponentParameter(97, "Effect", RenderBlazorAdvancedEffect);
                        __builder5.AddComponentParameter(98, "Code", _blazorAdvancedCode);
                        __builder5.AddComponentParameter(99, "Language", "razor");
                        __builder5.CloseComponent();
                    }));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(100, "\n                ");
                // The HTML tab repeats the same three-group layout with the placeholder effects
                // and codes.
                __builder3.OpenComponent<SxTabPanel>(101);
                __builder3.AddComponentParameter(102, "Id", "html-group");
                __builder3.AddComponentParameter(103, "Label", "HTML");
                __builder3.AddComponentParameter(104, "ContentPadding", "var(--sx-spacing-md) 0");
                __builder3.AddAttribute(105, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<SxStack>(106);
                    __builder4.AddComponentParameter(107, "Orientation", BrinoRex.Blazor.Components.StackOrientation.Vertical);
                    __builder4.AddComponentParameter(108, "Gap", BrinoRex.Blazor.Components.ControlSize.Large);
                    __builder4.AddComponentParameter(109, "HorizontalAlignment", BrinoRex.Blazor.Components.HorizontalAlignment.Left);
                    __builder4.AddAttribute(110, "ChildContent", (RenderFragment)(__builder5 =>
                    {
                        __builder5.OpenComponent<WorkbenchScenarioGroup>(111);
                        __builder5.AddComponentParameter(112, "Title", "基础使用场景");
                        __builder5.AddComponentParameter(113, "Effect", RenderHtmlBasicEffect);
                        __builder5.AddComponentParameter(114, "Code", _htmlBasicCode);
                        __builder5.AddComponentParameter(115, "Language", "html");
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(116, "\n                        ");
                        __builder5.OpenComponent<WorkbenchScenarioGroup>(117);
                        __builder5.AddComponentParameter(118, "Title", "状态与异常场景");
                        __builder5.AddComponentParameter(119, "Effect", RenderHtmlStateEffect);
                        __builder5.AddComponentParameter(120, "Code", _htmlStateCode);
                        __builder5.AddComponentParameter(121, "Language", "html");
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(122, "\n                        ");
                        __builder5.OpenComponent<WorkbenchScenarioGroup>(123);
                        __builder5.AddComponentParameter(124, "Title", "组合与高级场景");
                        __builder5.AddComponentParameter(125, "Effect", RenderHtmlAdvancedEffect);
                        __builder5.AddComponentParameter(126, "Code", _htmlAdvancedCode);
                        __builder5.AddComponentParameter(127, "Language", "html");
                        __builder5.CloseComponent();
                    }));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// The Blazor effect fragments render only a line of explanatory text, not a live SxFab. The
    /// live component appears only in RenderBlazor.
    /// </summary>
    private RenderFragment RenderBlazorBasicEffect => __builder =>
    {
        __builder.OpenComponent<SxTypography>(128);
        __builder.AddComponentParameter(129, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body1);
        __builder.AddAttribute(130, "ChildContent", (RenderFragment)(__builder2 => { __builder2.AddMarkupContent(131, "点击右下角按钮查看效果。"); }));
        __builder.CloseComponent();
    };

    private RenderFragment RenderBlazorStateEffect => __builder =>
    {
        __builder.OpenComponent<SxTypography>(132);
        __builder.AddComponentParameter(133, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body1);
        __builder.AddAttribute(134, "ChildContent", (RenderFragment)(__builder2 => { __builder2.AddMarkupContent(135, "禁用状态不响应点击。"); }));
        __builder.CloseComponent();
    };

    private RenderFragment RenderBlazorAdvancedEffect => __builder =>
    {
        __builder.OpenComponent<SxTypography>(136);
        __builder.AddComponentParameter(137, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body1);
        __builder.AddAttribute(138, "ChildContent", (RenderFragment)(__builder2 => { __builder2.AddMarkupContent(139, "支持不同方向展开。"); }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// The three HTML effect fragments render the same notice text. AddContent treats it as text,
    /// not markup.
    /// </summary>
    private RenderFragment RenderHtmlBasicEffect => __builder =>
    {
        __builder.OpenComponent<SxTypography>(140);
        __builder.AddComponentParameter(141, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body1);
        __builder.AddAttribute(142, "ChildContent", (RenderFragment)(__builder2 => { __builder2.AddContent(143, "HTML preview is not available for SxFab."); }));
        __builder.CloseComponent();
    };

    private RenderFragment RenderHtmlStateEffect => __builder =>
    {
        __builder.OpenComponent<SxTypography>(144);
        __builder.AddComponentParameter(145, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body1);
        __builder.AddAttribute(146, "ChildContent", (RenderFragment)(__builder2 => { __builder2.AddContent(147, "HTML preview is not available for SxFab."); }));
        __builder.CloseComponent();
    };

    private RenderFragment RenderHtmlAdvancedEffect => __builder =>
    {
        __builder.OpenComponent<SxTypography>(148);
        __builder.AddComponentParameter(149, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body1);
        __builder.AddAttribute(150, "ChildContent", (RenderFragment)(__builder2 => { __builder2.AddContent(151, "HTML preview is not available for SxFab."); }));
        __builder.CloseComponent();
    };

    #endregion

    /// <summary>
    /// Rebuilds the preview strings from the current fields. Called from OnInitialized and after
    /// every HandleUpdate.
    /// </summary>
    private void UpdateSnippets()
    {
        // Always the basic HTML placeholder, whatever the field values are.
        _htmlSnippet = _htmlBasicCode;
        _configSnippet = "No additional config preview.";

        // Each non-empty value becomes a leading-space attribute, and empty values become "", so
        // the tag carries only the attributes that are set.
        var iconAttr = string.IsNullOrEmpty(_icon) ? "" : " Icon=\"" + _icon + "\"";
        // Up is omitted. Any other member is written as an enum expression; for example, Left
        // gives Direction="FabDirection.Left".
        var dirAttr = _direction == FabDirection.Up ? "" : $" Direction=\"FabDirection.{_direction}\"";
        var disAttr = _disabled ? " Disabled=\"true\"" : "";
        var idAttr = string.IsNullOrEmpty(_id) ? "" : " Id=\"" + _id + "\"";
        var classAttr = string.IsNullOrEmpty(_class) ? "" : " Class=\"" + _class + "\"";
        var styleAttr = string.IsNullOrEmpty(_style) ? "" : " Style=\"" + _style + "\"";
        var titleAttr = string.IsNullOrEmpty(_title) ? "" : " Title=\"" + _title + "\"";
        // Example trace: with _icon "plus", _direction Left, _disabled true and the other fields
        // empty, this produces <SxFab Icon="plus" Direction="FabDirection.Left" Disabled="true">
        // with one SxButton line and a closing tag. The attributes always appear in this fixed
        // order.
        _currentCode = $"<SxFab{iconAttr}{dirAttr}{disAttr}{idAttr}{classAttr}{styleAttr}{titleAttr}>\n    <SxButton>Action</SxButton>\n</SxFab>";
    }
}
