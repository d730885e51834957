/*
 * Serves a workbench page that demonstrates SxAnchoredRegion. It shows a header section, then an
 * SxComponentPlayground that gets a live preview, a tabbed showcase of fixed Blazor and HTML
 * scenarios, generated Razor code and a property inspector. The private fields hold the state the
 * inspector can edit. OnInitialized builds the inspector groups from the fields' starting values
 * and calls UpdateSnippets; HandleUpdate writes each edited value into its field and calls
 * UpdateSnippets again. RenderBlazor reads the same fields each time it runs, so the live preview
 * and the code text always describe one state, while the showcase scenarios are fixed and ignore
 * it.
 */
using Microsoft.AspNetCore.Components;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// Makes the component routable, so it renders as a whole page when the browser is at this path.
/// </summary>
[Route("/components/SxAnchoredRegion")]
public class SxAnchoredRegionPage : ComponentBase
{
    /// <summary>
    /// Used both as the button's Id and as the region's AnchorId in RenderBlazor, which is what
    /// ties the previewed region to the button beside it.
    /// </summary>
    private string _anchorId = "sx-anchored-region-anchor";
    /// <summary>
    /// The initial value must be a TooltipPosition member name after ToString, because the
    /// inspector offers the enum's names and HandleUpdate parses the selected one back.
    /// </summary>
    private TooltipPosition _position = TooltipPosition.Bottom;
    /// <summary>
    /// No initializer, so it starts at the enum's zero value; the inspector's first displayed value
    /// and the first generated code both come from that value's name.
    /// </summary>
    private AutoUpdateMode _autoUpdateMode;
    /// <summary>
    /// Starts true, so the first generated code already contains FixedPlacement="true", since
    /// UpdateSnippets emits that attribute only while this is true.
    /// </summary>
    private bool _fixedPlacement = true;

    // 基础属性 (Element)
    private string _id = "";
    /// <summary>
    /// These element fields, together with _id just above, start empty. While empty they are left
    /// out of the generated code, though RenderBlazor still passes them to the component as empty
    /// strings.
    /// </summary>
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// The empty list is only a placeholder; OnInitialized replaces it before the first render, so
    /// the playground never sees an unfilled inspector.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

    /// <summary>
    /// Passed to the playground as CodeLanguage; it stays "razor" because UpdateSnippets only ever
    /// produces Razor markup in _currentCode.
    /// </summary>
    private string _codeLang = "razor";
    /// <summary>
    /// Set by UpdateSnippets to the basic HTML scenario, whatever the inspector state.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";

    /// <summary>
    /// Razor text that UpdateSnippets rebuilds from the current fields after initialization and
    /// after every inspector update.
    /// </summary>
    private string _currentCode = "";

    /// <summary>
    /// Code shown next to RenderBlazorBasicEffect; it repeats that fragment's markup by hand, so
    /// editing one without the other makes the shown code and the effect disagree. Trim drops the
    /// leading newline the verbatim string starts with.
    /// </summary>
    private readonly string _blazorBasicCode = @"
<SxButton Id=""anchor-basic"">Anchor</SxButton>
<SxAnchoredRegion AnchorId=""anchor-basic"" Position=""TooltipPosition.Bottom"">
    <SxCard>
        <SxTypography Variant=""TypographyVariant.Body"">内容</SxTypography>
    </SxCard>
</SxAnchoredRegion>".Trim();

    /// <summary>
    /// Paired with RenderBlazorStateEffect the same way: same anchor id, AutoUpdateMode.Auto and
    /// card text.
    /// </summary>
    private readonly string _blazorStateCode = @"
<SxButton Id=""anchor-auto"">Auto Update</SxButton>
<SxAnchoredRegion AnchorId=""anchor-auto"" AutoUpdateMode=""AutoUpdateMode.Auto"">
    <SxCard>
        <SxTypography Variant=""TypographyVariant.Body"">Auto 更新</SxTypography>
    </SxCard>
</SxAnchoredRegion>".Trim();

    /// <summary>
    /// Paired with RenderBlazorAdvancedEffect: left placement with FixedPlacement set to true.
    /// </summary>
    private readonly string _blazorAdvancedCode = @"
<SxButton Id=""anchor-left"">Left</SxButton>
<SxAnchoredRegion AnchorId=""anchor-left"" Position=""TooltipPosition.Left"" FixedPlacement=""true"">
    <SxCard>
        <SxTypography Variant=""TypographyVariant.Body"">左侧定位</SxTypography>
    </SxCard>
</SxAnchoredRegion>".Trim();

    /// <summary>
    /// Serves twice: as code text in the HTML tab and, through RenderHtmlBasicEffect, as raw markup
    /// that is actually rendered. It is also the fixed HtmlPreview value set by UpdateSnippets.
    /// </summary>
    private readonly string _htmlBasicCode = @"
<sx-anchored-region anchor=""anchor-basic"" position=""bottom"">
  <div>内容</div>
</sx-anchored-region>".Trim();

    private readonly string _htmlStateCode = @"
<sx-anchored-region anchor=""anchor-auto"" auto-update-mode=""auto"">
  <div>Auto 更新</div>
</sx-anchored-region>".Trim();

    /// <summary>
    /// The bare fixed-placement attribute is a boolean HTML attribute, unlike the Razor version,
    /// which passes "true".
    /// </summary>
    private readonly string _htmlAdvancedCode = @"
<sx-anchored-region anchor=""anchor-left"" position=""left"" fixed-placement>
  <div>左侧定位</div>
</sx-anchored-region>".Trim();

    /// <summary>
    /// Builds the page from two SxSection blocks. Each integer first argument is a sequence number
    /// that Blazor uses to match frames between renders, so each call keeps its own fixed, distinct
    /// number, and renumbering changes how updates are diffed.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxSection>(0);
        __builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        __builder.AddComponentParameter(2, "GutterSize", ControlSize.Compact);
        // Child content is given as a RenderFragment lambda, so the nested builder calls run only
        // when SxSection renders its content, not here.
        __builder.AddAttribute(3, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<SxPageBox>(4);
            __builder2.AddComponentParameter(5, "PaddingSize", ControlSize.Small);
            __builder2.AddAttribute(6, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<SxTypography>(7);
                __builder3.AddComponentParameter(8, "Variant", TypographyVariant.Title3);
                __builder3.AddAttribute(9, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
__builder4.AddMarkupContent(10, "SxAnchoredRegion (锚定区域)");
                }));
                __builder3.CloseComponent();
__builder3.AddMarkupContent(11, "\n        ");
                __builder3.OpenComponent<SxTypography>(12);
                __builder3.AddComponentParameter(13, "Variant", TypographyVariant.Body);
                __builder3.AddAttribute(14, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
__builder4.AddMarkupContent(15, "用于定位弹出层和气泡的基础容器组件。");
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
__builder.AddMarkupContent(16, "\n\n");
        // The second section fills the remaining space; Fill is set on both it and the inner
        // SxPageBox so the playground can stretch to that height.
        __builder.OpenComponent<SxSection>(17);
        __builder.AddComponentParameter(18, "GutterSize", ControlSize.Compact);
        __builder.AddComponentParameter(19, "Fill", true);
        __builder.AddAttribute(20, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<SxPageBox>(21);
            __builder2.AddComponentParameter(22, "Fill", true);
            __builder2.AddComponentParameter(23, "PaddingSize", ControlSize.Compact);
            __builder2.AddComponentParameter(24, "EnableSafeArea", false);
            __builder2.AddAttribute(25, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
            {
                // Everything the playground needs comes from this component: fragments for the
                // showcase and live preview, the three text previews, the code language, the
                // inspector groups and the update callback.
                __builder3.OpenComponent<SxComponentPlayground>(26);
                __builder3.AddComponentParameter(27, "ComponentName", "SxAnchoredRegion");
                // RenderShowcase and RenderBlazor are properties that return a fresh lambda on
                // each access; the lambda reads fields when it runs, not when it is passed here.
                __builder3.AddComponentParameter(28, "Showcase", RenderShowcase);
                __builder3.AddComponentParameter(29, "BlazorPreview", RenderBlazor);
                // These string values are captured at this render, so the playground only sees new
                // snippets after the page renders again following HandleUpdate.
                __builder3.AddComponentParameter(30, "HtmlPreview", _htmlSnippet);
                __builder3.AddComponentParameter(31, "ConfigPreview", _configSnippet);
                __builder3.AddComponentParameter(32, "CurrentCode", _currentCode);
                __builder3.AddComponentParameter(33, "CodeLanguage", _codeLang);
                __builder3.AddComponentParameter(34, "InspectorGroups", _inspectorGroups);
                // The callback is created with this component as receiver, so after HandleUpdate
                // returns Blazor rerenders this page and passes the rebuilt _currentCode and fresh
                // state to the playground.
                __builder3.AddComponentParameter(35, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render; the inspector groups must exist and UpdateSnippets must
    /// have filled _currentCode before the playground is rendered.
    /// </summary>
    protected override void OnInitialized()
    {
        // Three groups. Only the first and the four editable entries of the last have Ids that
        // HandleUpdate handles. The Select options come from Enum.GetNames, so any chosen value is
        // a valid name for Enum.Parse. Read-only entries only display fixed text, and the entries
        // not handled there reach HandleUpdate's switch without matching any case.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new() { Title = "定位配置", Properties = new() {
                new() { Id = "anchorId", Label = "锚点 Id (AnchorId)", Type = SxPropertyInspector.PropertyType.String, Value = _anchorId },
                new() { Id = "position", Label = "位置 (Position)", Type = SxPropertyInspector.PropertyType.Select, Value = _position.ToString(), Options = Enum.GetNames<TooltipPosition>().ToList() },
                new() { Id = "autoUpdateMode", Label = "更新模式 (AutoUpdateMode)", Type = SxPropertyInspector.PropertyType.Select, Value = _autoUpdateMode.ToString(), Options = Enum.GetNames<AutoUpdateMode>().ToList() },
                new() { Id = "fixedPlacement", Label = "固定定位 (FixedPlacement)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _fixedPlacement }
            }},
            new() { Title = "未实现参数 (Fluent UI)", Properties = new() {
                new() { Id = "autoFocus", Label = "AutoFocus", Type = SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true, Hint = "AutoFocus is not supported yet." },
                new() { Id = "horizontalDefaultPosition", Label = "HorizontalDefaultPosition", Type = SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true },
                new() { Id = "horizontalInset", Label = "HorizontalInset", Type = SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true },
                new() { Id = "horizontalPositioningMode", Label = "HorizontalPositioningMode", Type = SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true },
                new() { Id = "horizontalScaling", Label = "HorizontalScaling", Type = SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true },
                new() { Id = "horizontalThreshold", Label = "HorizontalThreshold", Type = SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true },
                new() { Id = "horizontalViewportLock", Label = "HorizontalViewportLock", Type = SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true },
                new() { Id = "shadow", Label = "Shadow", Type = SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true },
                new() { Id = "verticalDefaultPosition", Label = "VerticalDefaultPosition", Type = SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true },
                new() { Id = "verticalInset", Label = "VerticalInset", Type = SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true },
                new() { Id = "verticalPositioningMode", Label = "VerticalPositioningMode", Type = SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true },
                new() { Id = "verticalScaling", Label = "VerticalScaling", Type = SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true },
                new() { Id = "verticalThreshold", Label = "VerticalThreshold", Type = SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true },
                new() { Id = "verticalViewportLock", Label = "VerticalViewportLock", Type = SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true },
                new() { Id = "viewport", Label = "Viewport", Type = SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true }
            }},
            new() { Title = "基础属性 (继承)", Properties = new() {
                new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                new() { Id = "tabIndex", Label = "TabIndex", Type = SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true },
                new() { Id = "accessKey", Label = "AccessKey", Type = SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true },
                new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
            }}
        };
        // Fills _htmlSnippet, _configSnippet and _currentCode from the starting field values;
        // without it they stay empty until the first edit.
        UpdateSnippets();
    }

    /// <summary>
    /// Maps an inspector edit onto one field by its Id. An unknown Id matches no case, leaves all
    /// fields as they were and still rebuilds the snippets. The inspector list itself is not
    /// rewritten here, so its entries keep whatever the inspector holds.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null value becomes an empty string, which UpdateSnippets then drops from the
            // region's attributes.
            case "anchorId": _anchorId = args.Value?.ToString() ?? ""; break;
            // On null the name "Bottom" is parsed. A name that is not a TooltipPosition member
            // makes Enum.Parse throw ArgumentException, and the field keeps its old value.
            case "position": _position = Enum.Parse<TooltipPosition>(args.Value?.ToString() ?? "Bottom"); break;
            // Same pattern with "Anchor" as the name parsed when the value is null; it must be a
            // member of AutoUpdateMode or Enum.Parse throws.
            case "autoUpdateMode": _autoUpdateMode = Enum.Parse<AutoUpdateMode>(args.Value?.ToString() ?? "Anchor"); break;
            // The cast unboxes, so the value must be a boxed bool; null becomes false, and any
            // other type throws InvalidCastException.
            case "fixedPlacement": _fixedPlacement = (bool)(args.Value ?? false); break;

            // The four element fields take any string; null becomes empty, which removes the
            // attribute from the generated code.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // Runs after every case, so _currentCode always matches the fields by the time the
        // callback's rerender happens.
        UpdateSnippets();
    }

    /// <summary>
    /// The live preview driven by the inspector: a button and an anchored region, both built from
    /// the current field values each time the fragment runs.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxStack>(36);
        __builder.AddComponentParameter(37, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(38, "Gap", ControlSize.Small);
        __builder.AddAttribute(39, "ChildContent", (RenderFragment)((__builder2) =>
        {
            // The button gets _anchorId as its Id, and the region below gets the same value as
            // AnchorId; with an empty value, neither carries a usable id to link them.
            __builder2.OpenComponent<SxButton>(40);
            __builder2.AddComponentParameter(41, "Id", _anchorId);
            __builder2.AddComponentParameter(42, "Appearance", ButtonAppearance.Secondary);
            __builder2.AddAttribute(43, "ChildContent", (RenderFragment)((__builder3) => {
__builder3.AddContent(44, "Anchor");
            }));
            __builder2.CloseComponent();
__builder2.AddMarkupContent(45, "\n            ");
            
            // Every editable field is passed on each render, including empty Id, Class, Style and
            // Title strings, unlike the generated code, which omits empty ones.
            __builder2.OpenComponent<SxAnchoredRegion>(46);
            __builder2.AddComponentParameter(47, "AnchorId", _anchorId);
            __builder2.AddComponentParameter(48, "Position", _position);
            __builder2.AddComponentParameter(49, "AutoUpdateMode", _autoUpdateMode);
            __builder2.AddComponentParameter(50, "FixedPlacement", _fixedPlacement);
            __builder2.AddComponentParameter(51, "Id", _id);
            __builder2.AddComponentParameter(52, "Class", _class);
            __builder2.AddComponentParameter(53, "Style", _style);
            __builder2.AddComponentParameter(54, "Title", _title);
            __builder2.AddAttribute(55, "ChildContent", (RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<SxCard>(56);
                __builder3.AddAttribute(57, "ChildContent", (RenderFragment)((__builder4) => {
__builder4.OpenComponent<SxTypography>(58);
__builder4.AddComponentParameter(59, "Variant", TypographyVariant.Body);
__builder4.AddAttribute(60, "ChildContent", (RenderFragment)((__builder5) => {
__builder5.AddMarkupContent(61, "这是锚定区域内容。");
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
    /// Two tabs of three scenario groups each, Blazor first and HTML second. Each group gets an
    /// effect fragment and the matching code string.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(62);
        __builder.AddComponentParameter(63, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(64, "Gap", ControlSize.Medium);
        __builder.AddAttribute(65, "ChildContent", (RenderFragment)((__builder2) =>
        {
            // Transparent tabs; each SxTabPanel's ContentPadding adds vertical spacing only,
            // leaving horizontal space to the stacked groups.
            __builder2.OpenComponent<SxTabs>(66);
            __builder2.AddComponentParameter(67, "Appearance", TabsAppearance.Transparent);
            __builder2.AddAttribute(68, "ChildContent", (RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<SxTabPanel>(69);
                __builder3.AddComponentParameter(70, "Id", "blazor-group");
                __builder3.AddComponentParameter(71, "Label", "Blazor");
                __builder3.AddComponentParameter(72, "ContentPadding", "var(--sx-spacing-md) 0");
                __builder3.AddAttribute(73, "ChildContent", (RenderFragment)((__builder4) =>
                {
                    __builder4.OpenComponent<SxStack>(74);
                    __builder4.AddComponentParameter(75, "Orientation", StackOrientation.Vertical);
                    __builder4.AddComponentParameter(76, "Gap", ControlSize.SmallPlus);
                    __builder4.AddComponentParameter(77, "HorizontalAlignment", HorizontalAlignment.Stretch);
                    __builder4.AddAttribute(78, "ChildContent", (RenderFragment)((__builder5) =>
                    {
                        // The order is basic, state, advanced, and both tabs use the same three
                        // titles, so the scenarios line up across the two tabs.
                        __builder5.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(79);
                        __builder5.AddComponentParameter(80, "Title", "基础使用场景");
                        __builder5.AddComponentParameter(81, "Effect", RenderBlazorBasicEffect);
                        __builder5.AddComponentParameter(82, "Code", _blazorBasicCode);
                        __builder5.AddComponentParameter(83, "Language", "razor");
                        __builder5.CloseComponent();
__builder5.AddMarkupContent(84, "\n                        ");
__builder5.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(85);
__builder5.AddComponentParameter(86, "Title", "状态与异常场景");
__builder5.AddComponentParameter(87, "Effect", RenderBlazorStateEffect);
__builder5.AddComponentParameter(88, "Code", _blazorStateCode);
__builder5.AddComponentParameter(89, "Language", "razor");
__builder5.CloseComponent();
__builder5.AddMarkupContent(90, "\n                        ");
__builder5.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(91);
__builder5.AddComponentParameter(92, "Title", "组合与高级场景");
__builder5.AddComponentParameter(93, "Effect", RenderBlazorAdvancedEffect);
__builder5.AddComponentParameter(94, "Code", _blazorAdvancedCode);
__builder5.AddComponentParameter(95, "Language", "razor");
__builder5.CloseComponent();
                    }));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
__builder3.AddMarkupContent(96, "\n                ");
// Same layout as the Blazor panel, but each effect renders the HTML string itself and the code
// language is "html".
__builder3.OpenComponent<SxTabPanel>(97);
__builder3.AddComponentParameter(98, "Id", "html-group");
__builder3.AddComponentParameter(99, "Label", "HTML");
__builder3.AddComponentParameter(100, "ContentPadding", "var(--sx-spacing-md) 0");
__builder3.AddAttribute(101, "ChildContent", (RenderFragment)((__builder4) =>
                {
                    __builder4.OpenComponent<SxStack>(102);
                    __builder4.AddComponentParameter(103, "Orientation", StackOrientation.Vertical);
                    __builder4.AddComponentParameter(104, "Gap", ControlSize.SmallPlus);
                    __builder4.AddComponentParameter(105, "HorizontalAlignment", HorizontalAlignment.Stretch);
                    __builder4.AddAttribute(106, "ChildContent", (RenderFragment)((__builder5) =>
                    {
                        __builder5.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(107);
__builder5.AddComponentParameter(108, "Title", "基础使用场景");
__builder5.AddComponentParameter(109, "Effect", RenderHtmlBasicEffect);
__builder5.AddComponentParameter(110, "Code", _htmlBasicCode);
__builder5.AddComponentParameter(111, "Language", "html");
__builder5.CloseComponent();
__builder5.AddMarkupContent(112, "\n                        ");
__builder5.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(113);
__builder5.AddComponentParameter(114, "Title", "状态与异常场景");
__builder5.AddComponentParameter(115, "Effect", RenderHtmlStateEffect);
__builder5.AddComponentParameter(116, "Code", _htmlStateCode);
__builder5.AddComponentParameter(117, "Language", "html");
__builder5.CloseComponent();
__builder5.AddMarkupContent(118, "\n                        ");
__builder5.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(119);
__builder5.AddComponentParameter(120, "Title", "组合与高级场景");
__builder5.AddComponentParameter(121, "Effect", RenderHtmlAdvancedEffect);
__builder5.AddComponentParameter(122, "Code", _htmlAdvancedCode);
__builder5.AddComponentParameter(123, "Language", "html");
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
    /// Fixed effect for the basic scenario: a button with Id anchor-basic and a region anchored to
    /// it at the bottom. It ignores the inspector fields.
    /// </summary>
    private RenderFragment RenderBlazorBasicEffect => __builder =>
    {
        __builder.OpenComponent<SxStack>(124);
        __builder.AddComponentParameter(125, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(126, "Gap", ControlSize.Tiny);
        __builder.AddAttribute(127, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<SxButton>(128);
            __builder2.AddComponentParameter(129, "Id", "anchor-basic");
            __builder2.AddAttribute(130, "ChildContent", (RenderFragment)((__builder3) => {
__builder3.AddContent(131, "Anchor");
            }));
            __builder2.CloseComponent();
__builder2.AddMarkupContent(132, "\n            ");
            
            __builder2.OpenComponent<SxAnchoredRegion>(133);
            __builder2.AddComponentParameter(134, "AnchorId", "anchor-basic");
            __builder2.AddComponentParameter(135, "Position", TooltipPosition.Bottom);
            __builder2.AddAttribute(136, "ChildContent", (RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<SxCard>(137);
                __builder3.AddAttribute(138, "ChildContent", (RenderFragment)((__builder4) => {
__builder4.OpenComponent<SxTypography>(139);
__builder4.AddComponentParameter(140, "Variant", TypographyVariant.Body);
__builder4.AddAttribute(141, "ChildContent", (RenderFragment)((__builder5) => {
__builder5.AddMarkupContent(142, "内容");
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
    /// Shows AutoUpdateMode.Auto against a button with Id anchor-auto; Position is not set, so the
    /// component's own default applies.
    /// </summary>
    private RenderFragment RenderBlazorStateEffect => __builder =>
    {
        __builder.OpenComponent<SxStack>(143);
        __builder.AddComponentParameter(144, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(145, "Gap", ControlSize.Tiny);
        __builder.AddAttribute(146, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<SxButton>(147);
            __builder2.AddComponentParameter(148, "Id", "anchor-auto");
            __builder2.AddAttribute(149, "ChildContent", (RenderFragment)((__builder3) => {
__builder3.AddContent(150, "Auto Update");
            }));
            __builder2.CloseComponent();
__builder2.AddMarkupContent(151, "\n            ");
            
            __builder2.OpenComponent<SxAnchoredRegion>(152);
            __builder2.AddComponentParameter(153, "AnchorId", "anchor-auto");
            __builder2.AddComponentParameter(154, "AutoUpdateMode", AutoUpdateMode.Auto);
            __builder2.AddAttribute(155, "ChildContent", (RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<SxCard>(156);
                __builder3.AddAttribute(157, "ChildContent", (RenderFragment)((__builder4) => {
__builder4.OpenComponent<SxTypography>(158);
__builder4.AddComponentParameter(159, "Variant", TypographyVariant.Body);
__builder4.AddAttribute(160, "ChildContent", (RenderFragment)((__builder5) => {
__builder5.AddMarkupContent(161, "Auto 更新");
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
    /// Left placement with FixedPlacement true, anchored to the button with Id anchor-left.
    /// </summary>
    private RenderFragment RenderBlazorAdvancedEffect => __builder =>
    {
        __builder.OpenComponent<SxStack>(162);
        __builder.AddComponentParameter(163, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(164, "Gap", ControlSize.Tiny);
        __builder.AddAttribute(165, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<SxButton>(166);
            __builder2.AddComponentParameter(167, "Id", "anchor-left");
            __builder2.AddAttribute(168, "ChildContent", (RenderFragment)((__builder3) => {
__builder3.AddContent(169, "Left");
            }));
            __builder2.CloseComponent();
__builder2.AddMarkupContent(170, "\n            ");
            
            __builder2.OpenComponent<SxAnchoredRegion>(171);
            __builder2.AddComponentParameter(172, "AnchorId", "anchor-left");
            __builder2.AddComponentParameter(173, "Position", TooltipPosition.Left);
            __builder2.AddComponentParameter(174, "FixedPlacement", true);
            __builder2.AddAttribute(175, "ChildContent", (RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<SxCard>(176);
                __builder3.AddAttribute(177, "ChildContent", (RenderFragment)((__builder4) => {
__builder4.OpenComponent<SxTypography>(178);
__builder4.AddComponentParameter(179, "Variant", TypographyVariant.Body);
__builder4.AddAttribute(180, "ChildContent", (RenderFragment)((__builder5) => {
__builder5.AddMarkupContent(181, "左侧定位");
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
    /// Renders _htmlBasicCode as live markup, so the same string is both the example's code and its
    /// result.
    /// </summary>
    private RenderFragment RenderHtmlBasicEffect => __builder =>
    {
        __builder.OpenComponent<SxStack>(182);
        __builder.AddComponentParameter(183, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(184, "Gap", ControlSize.Tiny);
        __builder.AddAttribute(185, "ChildContent", (RenderFragment)((__builder2) =>
        {
            // Casting to MarkupString makes Blazor insert the string as raw HTML instead of
            // escaped text, so the sx-anchored-region element is really created. The markup has no
            // element carrying the anchor id it refers to.
            __builder2.AddContent(186, (MarkupString)_htmlBasicCode);
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Same raw-markup rendering for the auto-update HTML scenario.
    /// </summary>
    private RenderFragment RenderHtmlStateEffect => __builder =>
    {
        __builder.OpenComponent<SxStack>(187);
        __builder.AddComponentParameter(188, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(189, "Gap", ControlSize.Tiny);
        __builder.AddAttribute(190, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.AddContent(191, (MarkupString)_htmlStateCode);
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Same raw-markup rendering for the fixed-placement HTML scenario.
    /// </summary>
    private RenderFragment RenderHtmlAdvancedEffect => __builder =>
    {
        __builder.OpenComponent<SxStack>(192);
        __builder.AddComponentParameter(193, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(194, "Gap", ControlSize.Tiny);
        __builder.AddAttribute(195, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.AddContent(196, (MarkupString)_htmlAdvancedCode);
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Rebuilds the three text previews from the fields; called from OnInitialized and at the end
    /// of HandleUpdate.
    /// </summary>
    private void UpdateSnippets()
    {
        // The HTML preview is always the basic scenario and does not follow the inspector state.
        _htmlSnippet = _htmlBasicCode;
        _configSnippet = "No additional config preview.";

        // Optional attributes start with a space so they can be joined directly after the tag
        // name; empty values give "" and disappear.
        var anchorAttr = string.IsNullOrEmpty(_anchorId) ? "" : $" AnchorId=\"{_anchorId}\"";
        // Position and AutoUpdateMode are always written, even at their starting values, as fully
        // qualified enum names such as TooltipPosition.Bottom.
        var positionAttr = $" Position=\"TooltipPosition.{_position}\"";
        var autoUpdateAttr = $" AutoUpdateMode=\"AutoUpdateMode.{_autoUpdateMode}\"";
        // Only true is written, so turning the switch off removes the attribute instead of writing
        // "false".
        var fixedPlacementAttr = _fixedPlacement ? " FixedPlacement=\"true\"" : "";

        // Worked example: with _id "r1" and the other three empty, only the text Id="r1" is added,
        // after FixedPlacement when that is set.
        var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // With the starting state this yields a button with Id sx-anchored-region-anchor and a
        // region with AnchorId, Position="TooltipPosition.Bottom", the zero AutoUpdateMode name
        // and FixedPlacement="true". The button line always uses _anchorId, so an empty anchor
        // still writes Id="" there while the region drops AnchorId.
        _currentCode = $@"<SxButton Id=""{_anchorId}"">Anchor</SxButton>
<SxAnchoredRegion{anchorAttr}{positionAttr}{autoUpdateAttr}{fixedPlacementAttr}{idAttr}{classAttr}{styleAttr}{titleAttr}>
    <SxCard>
        <SxTypography Variant=""TypographyVariant.Body"">这是锚定区域内容。</SxTypography>
    </SxCard>
</SxAnchoredRegion>";
    }
}
