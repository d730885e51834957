/*
 * Renders a gallery page for the SxDrawer component: a header, a playground whose live drawer
 * takes every setting from private fields, and four fixed example drawers opened by buttons in the
 * showcase. OnInitialized builds the inspector groups from the fields and writes the first snippet
 * before any render. Inspector edits reach HandleUpdate, preview buttons reach OpenDrawer, and the
 * live drawer's open-state changes reach HandleIsOpenChanged. Each of these updates fields and
 * then calls UpdateSnippets, whose strings the next render passes to the playground. Sequence
 * numbers in the hand-built render tree must stay unique and stable for Blazor's diffing.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Models;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// Registers the page with the router at /components/SxDrawer.
/// </summary>
[Route("/components/SxDrawer")]
public class DrawerPage : ComponentBase
{
    /// <summary>
    /// Playground state: these fields feed the live drawer in RenderBlazor, seed the inspector item
    /// values in OnInitialized and drive UpdateSnippets, so a changed default shows up in all three
    /// places.
    /// </summary>
    private string _headerText = "系统设置";
    /// <summary>
    /// Right is also the fallback HandleUpdate uses when the position value arrives as null.
    /// </summary>
    private DrawerPlacement _position = DrawerPlacement.Right;
    private string? _width = "320px";
    /// <summary>
    /// An empty string means unset: UpdateSnippets leaves Height and BodyPadding out while they are
    /// null or empty, but the empty value is still passed to the live drawer as is.
    /// </summary>
    private string? _height = "";
    private string? _bodyPadding = "";
    /// <summary>
    /// Open state of the playground drawer, set by the preview buttons through OpenDrawer, the
    /// inspector's isOpen switch, the drawer's own IsOpenChanged and the footer button.
    /// </summary>
    private bool _isOpen = false;
    /// <summary>
    /// Fixed and Hidden are the values UpdateSnippets treats as defaults, so the generated code
    /// shows PositioningMode or OverlayMode only while these fields differ from them.
    /// </summary>
    private SxDrawerPositioningMode _positioningMode = SxDrawerPositioningMode.Fixed;
    private SxDrawerOverlayMode _overlayMode = SxDrawerOverlayMode.Hidden;
    private bool _disabled = false;
    /// <summary>
    /// Inherited base attributes; each appears in the generated snippet only when non-empty.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Sample markup shown as text in the default scenario group; it is never compiled, so names
    /// such as _open need not exist in this class, and Trim strips the surrounding whitespace from
    /// the block.
    /// </summary>
    private readonly string _defaultCode = """
<SxDrawer @bind-IsOpen="_open" HeaderText="设置">
    <SxTypography>内容区域</SxTypography>
</SxDrawer>
""".Trim();

    /// <summary>
    /// Text for the placement scenario; OpenDrawer here is part of the illustrative sample, while
    /// the live example in RenderPositionEffect sets the showcase fields directly.
    /// </summary>
    private readonly string _positionCode = """
<SxButton OnClick="() => OpenDrawer(DrawerPlacement.Left)">左侧弹出</SxButton>
<SxButton OnClick="() => OpenDrawer(DrawerPlacement.Right)">右侧弹出</SxButton>
<SxButton OnClick="() => OpenDrawer(DrawerPlacement.Top)">上方弹出</SxButton>
<SxButton OnClick="() => OpenDrawer(DrawerPlacement.Bottom)">下方弹出</SxButton>

<SxDrawer @bind-IsOpen="_open" HeaderText="设置" Position="_position">
    <SxTypography>内容区域</SxTypography>
</SxDrawer>
""".Trim();

    /// <summary>
    /// Sample showing ChildContent and Footer as explicit slots; its live counterpart is the third
    /// showcase drawer in BuildRenderTree, with the same width and padding.
    /// </summary>
    private readonly string _sizeCode = """
<SxDrawer @bind-IsOpen="_open" HeaderText="自定义尺寸"
          Width="500px" BodyPadding="var(--sx-spacing-lg)">
    <ChildContent>
        <SxTypography>自定义宽度和内边距的抽屉</SxTypography>
    </ChildContent>
    <Footer>
        <SxButton Appearance="ButtonAppearance.Outline">取消</SxButton>
        <SxButton Appearance="ButtonAppearance.Accent">确定</SxButton>
    </Footer>
</SxDrawer>
""".Trim();

    /// <summary>
    /// Sample matching the fourth showcase drawer, which also passes OverlayMode Hidden.
    /// </summary>
    private readonly string _nonModalCode = """
<SxDrawer @bind-IsOpen="_open" HeaderText="非模态"
          OverlayMode="SxDrawerOverlayMode.Hidden">
    <SxTypography>遮罩完全隐藏，可以与页面其他部分交互。</SxTypography>
</SxDrawer>
""".Trim();

    /// <summary>
    /// Builds the whole page. The four showcase drawers sit after the section at page level, not
    /// inside the scenario groups; the groups hold only the buttons that set their open flags.
    /// Sequence numbers continue across the nested fragments and must stay fixed per position,
    /// because Blazor compares frames by sequence to reuse components between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxDrawer 抽屉");
        builder.AddComponentParameter(2, "Description", "从屏幕边缘滑出的面板，常用于侧边导航、属性编辑或快速查看详情。");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");

        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", default(ControlSize));
        builder.AddComponentParameter(6, "Fill", true);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(8);
            section.AddComponentParameter(9, "Fill", true);
            section.AddComponentParameter(10, "PaddingSize", default(ControlSize));
            section.AddComponentParameter(11, "EnableSafeArea", false);
            section.AddAttribute(12, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(13);
                box.AddComponentParameter(14, "ComponentName", "SxDrawer");
                // Showcase and BlazorPreview are properties that build a new RenderFragment on
                // every access, so each render hands the playground fresh fragments that read the
                // current fields.
                box.AddComponentParameter(15, "Showcase", RenderShowcase);
                box.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // The snippet strings are read at render time, so UpdateSnippets must run before a
                // render for the playground to show current code; OnInitialized ensures this for
                // the first render.
                box.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(19, "CurrentCode", _currentCode);
                box.AddComponentParameter(20, "CodeLanguage", _codeLang);
                box.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // Inspector edits come back through HandleUpdate; because the callback is created
                // with this page as receiver, Blazor re-renders the page after each edit.
                box.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(23, "\n\n");

        // First showcase drawer, opened by RenderDefaultEffect's button and closed through its
        // IsOpenChanged callback, which writes the flag back.
        builder.OpenComponent<SxDrawer>(24);
        builder.AddComponentParameter(25, "IsOpen", _showcaseDefaultOpen);
        builder.AddComponentParameter(26, "IsOpenChanged", EventCallback.Factory.Create<bool>(this, (bool v) =>
        {
            // Writes back the drawer's new state, so the next render passes the same value instead
            // of reopening or re-closing the drawer.
            _showcaseDefaultOpen = v;
            StateHasChanged();
        }));
        builder.AddComponentParameter(27, "HeaderText", "默认抽屉");
        builder.AddComponentParameter(28, "Width", "320px");
        builder.AddAttribute(29, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<SxTypography>(30);
            content.AddComponentParameter(31, "Variant", TypographyVariant.Body);
            content.AddAttribute(32, "ChildContent", (RenderFragment)(text =>
            {
                text.AddMarkupContent(33, "这是一个默认的右侧抽屉。");
            }));
            content.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(34, "\n\n");

        builder.OpenComponent<SxDrawer>(35);
        // Placement drawer: its Position, header and open flag are set together by one of the four
        // buttons in RenderPositionEffect.
        builder.AddComponentParameter(36, "IsOpen", _showcasePositionOpen);
        builder.AddComponentParameter(37, "IsOpenChanged", EventCallback.Factory.Create<bool>(this, (bool v) =>
        {
            _showcasePositionOpen = v;
            StateHasChanged();
        }));
        builder.AddComponentParameter(38, "HeaderText", _showcasePositionHeader);
        builder.AddComponentParameter(39, "Position", _showcasePosition);
        builder.AddComponentParameter(40, "Width", "320px");
        builder.AddAttribute(41, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<SxTypography>(42);
            content.AddComponentParameter(43, "Variant", TypographyVariant.Body);
            content.AddAttribute(44, "ChildContent", (RenderFragment)(text =>
            {
                text.AddMarkupContent(45, "这是一个从 ");
                // Shows the enum member name; for example, after the first placement button it
                // shows Left, so the text always names the side the drawer opened from.
                text.AddContent(46, _showcasePosition.ToString());
                text.AddMarkupContent(47, " 方向弹出的抽屉。");
            }));
            content.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(48, "\n\n");

        // Custom-size drawer at width 500px, with the spacing variable as body padding and a
        // separate Footer slot, mirroring _sizeCode.
        builder.OpenComponent<SxDrawer>(49);
        builder.AddComponentParameter(50, "IsOpen", _showcaseSizeOpen);
        builder.AddComponentParameter(51, "IsOpenChanged", EventCallback.Factory.Create<bool>(this, (bool v) =>
        {
            _showcaseSizeOpen = v;
            StateHasChanged();
        }));
        builder.AddComponentParameter(52, "HeaderText", "自定义尺寸");
        builder.AddComponentParameter(53, "Width", "500px");
        builder.AddComponentParameter(54, "BodyPadding", "var(--sx-spacing-lg)");
        builder.AddAttribute(55, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<SxTypography>(56);
            content.AddComponentParameter(57, "Variant", TypographyVariant.Body);
            content.AddAttribute(58, "ChildContent", (RenderFragment)(text =>
            {
                text.AddMarkupContent(59, "宽度 500px，自定义 BodyPadding 的抽屉。");
            }));
            content.CloseComponent();
        }));
        // Footer is a second named RenderFragment, passed alongside ChildContent as the drawer's
        // Footer parameter.
        builder.AddAttribute(60, "Footer", (RenderFragment)(footer =>
        {
            footer.OpenComponent<SxButton>(61);
            footer.AddComponentParameter(62, "Appearance", ButtonAppearance.Outline);
            // Both footer buttons only close the drawer by clearing the flag; since the callback's
            // receiver is this page, Blazor re-renders afterwards and the drawer receives IsOpen
            // false.
            footer.AddComponentParameter(63, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _showcaseSizeOpen = false; }));
            footer.AddAttribute(64, "ChildContent", (RenderFragment)(text =>
            {
                text.AddMarkupContent(65, "取消");
            }));
            footer.CloseComponent();
            footer.AddMarkupContent(66, "\n        ");
            footer.OpenComponent<SxButton>(67);
            footer.AddComponentParameter(68, "Appearance", ButtonAppearance.Accent);
            footer.AddComponentParameter(69, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _showcaseSizeOpen = false; }));
            footer.AddAttribute(70, "ChildContent", (RenderFragment)(text =>
            {
                text.AddMarkupContent(71, "确定");
            }));
            footer.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(72, "\n\n");

        // Non-modal drawer: no Width is passed, so the component's own default size applies, and
        // OverlayMode Hidden is set explicitly.
        builder.OpenComponent<SxDrawer>(73);
        builder.AddComponentParameter(74, "IsOpen", _showcaseNonModalOpen);
        builder.AddComponentParameter(75, "IsOpenChanged", EventCallback.Factory.Create<bool>(this, (bool v) =>
        {
            _showcaseNonModalOpen = v;
            StateHasChanged();
        }));
        builder.AddComponentParameter(76, "HeaderText", "非模态抽屉");
        builder.AddComponentParameter(77, "OverlayMode", SxDrawerOverlayMode.Hidden);
        builder.AddAttribute(78, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<SxTypography>(79);
            content.AddComponentParameter(80, "Variant", TypographyVariant.Body);
            content.AddAttribute(81, "ChildContent", (RenderFragment)(text =>
            {
                text.AddMarkupContent(82, "遮罩完全隐藏，可以与页面其他部分交互。");
            }));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs once, before the first render. Each item's Id is the key HandleUpdate switches on, and
    /// its Value is copied from the field at this moment, so later field changes reach the
    /// inspector only where code writes the item back, as OpenDrawer does for position. Select
    /// options come from Enum.GetNames, so any chosen option parses back in HandleUpdate. The
    /// read-only items only document events, slots and AdditionalAttributes and have no case there.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>()
        {
            new SxPropertyInspector.PropertyResultGroup()
            {
                // Order matters: OpenDrawer reaches the position item as group 0, property 1, so
                // inserting or moving items ahead of it breaks that sync.
                Title = "抽屉配置",
                Properties = new List<SxPropertyInspector.PropertyItem>()
                {
                    new() { Id = "header", Label = "标题 (HeaderText)", Type = SxPropertyInspector.PropertyType.Text, Value = _headerText },
                    new() { Id = "position", Label = "弹出位置 (Position)", Type = SxPropertyInspector.PropertyType.Select, Value = _position.ToString(), Options = Enum.GetNames<DrawerPlacement>().ToList() },
                    new() { Id = "isOpen", Label = "是否展开 (IsOpen)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _isOpen },
                    new() { Id = "width", Label = "宽度 (Width)", Type = SxPropertyInspector.PropertyType.Text, Value = _width },
                    new() { Id = "height", Label = "高度 (Height)", Type = SxPropertyInspector.PropertyType.Text, Value = _height },
                    new() { Id = "bodyPadding", Label = "内容区内边距 (BodyPadding)", Type = SxPropertyInspector.PropertyType.Text, Value = _bodyPadding },
                    new() { Id = "positioningMode", Label = "定位模式 (PositioningMode)", Type = SxPropertyInspector.PropertyType.Select, Value = _positioningMode.ToString(), Options = Enum.GetNames<SxDrawerPositioningMode>().ToList() },
                    new() { Id = "overlayMode", Label = "遮罩模式 (OverlayMode)", Type = SxPropertyInspector.PropertyType.Select, Value = _overlayMode.ToString(), Options = Enum.GetNames<SxDrawerOverlayMode>().ToList() }
                }
            },
            new SxPropertyInspector.PropertyResultGroup()
            {
                Title = "状态",
                Properties = new List<SxPropertyInspector.PropertyItem>()
                {
                    new() { Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled }
                }
            },
            new SxPropertyInspector.PropertyResultGroup()
            {
                Title = "事件与插槽",
                Properties = new List<SxPropertyInspector.PropertyItem>()
                {
                    new() { Id = "onDrawerOpened", Label = "OnDrawerOpened", Type = SxPropertyInspector.PropertyType.Text, Value = "EventCallback", IsReadOnly = true, Hint = "抽屉打开时触发" },
                    new() { Id = "onDrawerClosed", Label = "OnDrawerClosed", Type = SxPropertyInspector.PropertyType.Text, Value = "EventCallback", IsReadOnly = true, Hint = "抽屉关闭时触发" },
                    new() { Id = "footer", Label = "Footer", Type = SxPropertyInspector.PropertyType.Text, Value = "RenderFragment?", IsReadOnly = true, Hint = "自定义底部区域" },
                    new() { Id = "childContent", Label = "ChildContent", Type = SxPropertyInspector.PropertyType.Text, Value = "RenderFragment?", IsReadOnly = true, Hint = "抽屉主体内容" }
                }
            },
            new SxPropertyInspector.PropertyResultGroup()
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspector.PropertyItem>()
                {
                    new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _id },
                    new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class },
                    new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style },
                    new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };
        // Builds the first snippet, so _currentCode is filled before BuildRenderTree passes it to
        // the playground.
        UpdateSnippets();
    }

    /// <summary>
    /// Called by the four preview buttons in RenderBlazor. Besides opening the drawer on the chosen
    /// side, it writes the placement into the inspector's position item, located by index, so the
    /// inspector's select shows the side the button picked.
    /// </summary>
    private void OpenDrawer(DrawerPlacement position)
    {
        _position = position;
        _inspectorGroups[0].Properties[1].Value = position.ToString();
        _isOpen = true;
        UpdateSnippets();
    }

    /// <summary>
    /// Applies one inspector edit. args.Id picks the field, and text values fall back to an empty
    /// string on null. The snippet is rebuilt whatever the Id, so read-only or unknown Ids leave
    /// every field untouched but still regenerate the code.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "header":
                _headerText = args.Value?.ToString() ?? "";
                break;
            case "position":
                // Values arrive as enum names from the Select options; null falls back to Right,
                // and a string that is not a DrawerPlacement name makes Enum.Parse throw. Example:
                // the value Top sets Top, and the snippet then carries Position="Top".
                _position = Enum.Parse<DrawerPlacement>(args.Value?.ToString() ?? "Right");
                break;
            case "isOpen":
                // The value is unboxed, so it must be a bool; null is read as false.
                _isOpen = (bool)(args.Value ?? false);
                break;
            case "width":
                _width = args.Value?.ToString() ?? "";
                break;
            case "height":
                _height = args.Value?.ToString() ?? "";
                break;
            case "bodyPadding":
                _bodyPadding = args.Value?.ToString() ?? "";
                break;
            case "positioningMode":
                // The fallbacks Fixed and Hidden equal the field defaults, so a null value also
                // drops the attribute from the snippet.
                _positioningMode = Enum.Parse<SxDrawerPositioningMode>(args.Value?.ToString() ?? "Fixed");
                break;
            case "overlayMode":
                _overlayMode = Enum.Parse<SxDrawerOverlayMode>(args.Value?.ToString() ?? "Hidden");
                break;
            case "disabled":
                _disabled = (bool)(args.Value ?? false);
                break;
            case "id":
                _id = args.Value?.ToString() ?? "";
                break;
            case "class":
                _class = args.Value?.ToString() ?? "";
                break;
            case "style":
                _style = args.Value?.ToString() ?? "";
                break;
            case "title":
                _title = args.Value?.ToString() ?? "";
                break;
        }
        // Runs after every case, including Ids with no case.
        UpdateSnippets();
    }

    /// <summary>
    /// Live preview: four buttons open the playground drawer on each side through OpenDrawer, and
    /// the drawer takes every playground field, so inspector edits show on the next render.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(83);
        builder.AddComponentParameter(84, "ContentMode", ArtboardContentMode.Fill);
        builder.AddAttribute(85, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenElement(86, "div");
            artboard.AddAttribute(87, "class", "sx-drawer-demo");

            artboard.OpenComponent<SxButton>(89);
            artboard.AddComponentParameter(90, "Appearance", ButtonAppearance.Accent);
            // Right, the default placement, gets the accent appearance; the other three buttons
            // are outlined.
            artboard.AddComponentParameter(91, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenDrawer(DrawerPlacement.Right)));
            artboard.AddAttribute(92, "ChildContent", (RenderFragment)(text =>
            {
                text.AddMarkupContent(93, "右侧弹出 (默认)");
            }));
            artboard.CloseComponent();
            artboard.AddMarkupContent(94, "\n            ");

            artboard.OpenComponent<SxButton>(95);
            artboard.AddComponentParameter(96, "Appearance", ButtonAppearance.Outline);
            artboard.AddComponentParameter(97, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenDrawer(DrawerPlacement.Left)));
            artboard.AddAttribute(98, "ChildContent", (RenderFragment)(text =>
            {
                text.AddMarkupContent(99, "左侧弹出");
            }));
            artboard.CloseComponent();
            artboard.AddMarkupContent(100, "\n            ");

            artboard.OpenComponent<SxButton>(101);
            artboard.AddComponentParameter(102, "Appearance", ButtonAppearance.Outline);
            artboard.AddComponentParameter(103, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenDrawer(DrawerPlacement.Bottom)));
            artboard.AddAttribute(104, "ChildContent", (RenderFragment)(text =>
            {
                text.AddMarkupContent(105, "下方弹出");
            }));
            artboard.CloseComponent();
            artboard.AddMarkupContent(106, "\n            ");

            artboard.OpenComponent<SxButton>(107);
            artboard.AddComponentParameter(108, "Appearance", ButtonAppearance.Outline);
            artboard.AddComponentParameter(109, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenDrawer(DrawerPlacement.Top)));
            artboard.AddAttribute(110, "ChildContent", (RenderFragment)(text =>
            {
                text.AddMarkupContent(111, "上方弹出");
            }));
            artboard.CloseComponent();
            artboard.AddMarkupContent(112, "\n\n            ");

            artboard.OpenComponent<SxDrawer>(113);
            // IsOpen and IsOpenChanged form a two-way binding. When the drawer reports a new
            // state, HandleIsOpenChanged stores it and refreshes the snippet, so the next render
            // does not push a stale value back.
            artboard.AddComponentParameter(114, "IsOpen", _isOpen);
            artboard.AddComponentParameter(115, "IsOpenChanged", EventCallback.Factory.Create<bool>(this, HandleIsOpenChanged));
            artboard.AddComponentParameter(116, "HeaderText", _headerText);
            artboard.AddComponentParameter(117, "Position", _position);
            // Width and Height are passed as typed, empty strings included; only the snippet
            // leaves empty ones out.
            artboard.AddComponentParameter(118, "Width", _width);
            artboard.AddComponentParameter(119, "Height", _height);
            artboard.AddComponentParameter(120, "BodyPadding", _bodyPadding);
            artboard.AddComponentParameter(121, "PositioningMode", _positioningMode);
            artboard.AddComponentParameter(122, "OverlayMode", _overlayMode);
            artboard.AddComponentParameter(123, "Disabled", _disabled);
            artboard.AddComponentParameter(124, "Id", _id);
            artboard.AddComponentParameter(125, "Class", _class);
            artboard.AddComponentParameter(126, "Style", _style);
            artboard.AddComponentParameter(127, "Title", _title);
            artboard.AddAttribute(128, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<SxTypography>(129);
                content.AddComponentParameter(130, "Variant", TypographyVariant.Body);
                content.AddAttribute(131, "ChildContent", (RenderFragment)(text =>
                {
                    // The leading newline, trailing newline and indentation are part of the markup
                    // text itself.
                    text.AddMarkupContent(132, "\n                        抽屉组件适合承载较长、较复杂的配置项或列表。\n                    ");
                }));
                content.CloseComponent();
                content.AddMarkupContent(133, "\n                    ");

                // This div wraps the subtitle and both field rows; it is closed by the last
                // CloseElement of this fragment, after the two field divs.
                content.OpenElement(134, "div");
                content.AddAttribute(135, "class", "sx-drawer-section");
                content.OpenComponent<SxTypography>(137);
                content.AddComponentParameter(138, "Variant", TypographyVariant.Subtitle);
                content.AddAttribute(139, "ChildContent", (RenderFragment)(text =>
                {
                    text.AddMarkupContent(140, "设置选项");
                }));
                content.CloseComponent();
                content.AddMarkupContent(141, "\n                        ");

                content.OpenElement(142, "div");
                content.AddAttribute(143, "class", "sx-drawer-field");
                // The switches show fixed values and have no change callback, so toggling them
                // never reaches the page's fields.
                content.OpenComponent<SxSwitch>(145);
                content.AddComponentParameter(146, "Label", "开启高性能模式");
                content.AddComponentParameter(147, "Value", true);
                content.CloseComponent();
                content.CloseElement();
                content.AddMarkupContent(148, "\n                        ");

                content.OpenElement(149, "div");
                content.AddAttribute(150, "class", "sx-drawer-field");
                content.OpenComponent<SxSwitch>(152);
                content.AddComponentParameter(153, "Label", "允许匿名访问");
                content.AddComponentParameter(154, "Value", false);
                content.CloseComponent();
                content.CloseElement();

                content.CloseElement();
            }));
            artboard.AddAttribute(155, "Footer", (RenderFragment)(footer =>
            {
                footer.OpenComponent<SxButton>(156);
                footer.AddComponentParameter(157, "Appearance", ButtonAppearance.Accent);
                footer.AddComponentParameter(158, "Fluid", true);
                // Closes the drawer by clearing _isOpen; the page re-renders because the
                // callback's receiver is this component.
                footer.AddComponentParameter(159, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _isOpen = false; UpdateSnippets(); }));
                footer.AddAttribute(160, "ChildContent", (RenderFragment)(text =>
                {
                    text.AddMarkupContent(161, "完成");
                }));
                footer.CloseComponent();
            }));
            artboard.CloseComponent();

            artboard.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Examples tab: four scenario groups side by side, each pairing a trigger-button fragment with
    /// its sample code. The drawers they open are built in BuildRenderTree and bound to the
    /// showcase flags.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(162);
        builder.AddComponentParameter(163, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(164, "Gap", ControlSize.Medium);
        builder.AddAttribute(165, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(166);
            stack.AddComponentParameter(167, "Title", "默认用法");
            stack.AddComponentParameter(168, "Effect", RenderDefaultEffect);
            stack.AddComponentParameter(169, "Code", _defaultCode);
            stack.AddComponentParameter(170, "Language", "razor");
            stack.CloseComponent();
            stack.AddMarkupContent(171, "\n            ");

            stack.OpenComponent<WorkbenchScenarioGroup>(172);
            stack.AddComponentParameter(173, "Title", "位置");
            stack.AddComponentParameter(174, "Effect", RenderPositionEffect);
            stack.AddComponentParameter(175, "Code", _positionCode);
            stack.AddComponentParameter(176, "Language", "razor");
            stack.CloseComponent();
            stack.AddMarkupContent(177, "\n            ");

            stack.OpenComponent<WorkbenchScenarioGroup>(178);
            stack.AddComponentParameter(179, "Title", "尺寸");
            stack.AddComponentParameter(180, "Effect", RenderSizeEffect);
            stack.AddComponentParameter(181, "Code", _sizeCode);
            stack.AddComponentParameter(182, "Language", "razor");
            stack.CloseComponent();
            stack.AddMarkupContent(183, "\n            ");

            stack.OpenComponent<WorkbenchScenarioGroup>(184);
            stack.AddComponentParameter(185, "Title", "非模态");
            stack.AddComponentParameter(186, "Effect", RenderNonModalEffect);
            stack.AddComponentParameter(187, "Code", _nonModalCode);
            stack.AddComponentParameter(188, "Language", "razor");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Only sets the flag; the page re-renders after the click, and the first showcase drawer then
    /// receives IsOpen true.
    /// </summary>
    private RenderFragment RenderDefaultEffect => builder =>
    {
        builder.OpenComponent<SxButton>(189);
        builder.AddComponentParameter(190, "Appearance", ButtonAppearance.Accent);
        builder.AddComponentParameter(191, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _showcaseDefaultOpen = true; }));
        builder.AddAttribute(192, "ChildContent", (RenderFragment)(text =>
        {
            text.AddMarkupContent(193, "打开抽屉");
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Each button sets placement, header and open flag in one handler, so the drawer opens on the
    /// chosen side with a matching title. Example: the Top button yields Position Top, header 上方弹出,
    /// and body text naming Top.
    /// </summary>
    private RenderFragment RenderPositionEffect => builder =>
    {
        builder.OpenComponent<SxStack>(194);
        builder.AddComponentParameter(195, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(196, "Gap", ControlSize.Small);
        builder.AddComponentParameter(197, "Wrap", true);
        builder.AddAttribute(198, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxButton>(199);
            stack.AddComponentParameter(200, "Appearance", ButtonAppearance.Outline);
            stack.AddComponentParameter(201, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _showcasePosition = DrawerPlacement.Left; _showcasePositionHeader = "左侧弹出"; _showcasePositionOpen = true; }));
            stack.AddAttribute(202, "ChildContent", (RenderFragment)(text =>
            {
                text.AddMarkupContent(203, "左侧弹出");
            }));
            stack.CloseComponent();
            stack.AddMarkupContent(204, "\n            ");

            stack.OpenComponent<SxButton>(205);
            stack.AddComponentParameter(206, "Appearance", ButtonAppearance.Outline);
            stack.AddComponentParameter(207, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _showcasePosition = DrawerPlacement.Right; _showcasePositionHeader = "右侧弹出"; _showcasePositionOpen = true; }));
            stack.AddAttribute(208, "ChildContent", (RenderFragment)(text =>
            {
                text.AddMarkupContent(209, "右侧弹出");
            }));
            stack.CloseComponent();
            stack.AddMarkupContent(210, "\n            ");

            stack.OpenComponent<SxButton>(211);
            stack.AddComponentParameter(212, "Appearance", ButtonAppearance.Outline);
            stack.AddComponentParameter(213, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _showcasePosition = DrawerPlacement.Top; _showcasePositionHeader = "上方弹出"; _showcasePositionOpen = true; }));
            stack.AddAttribute(214, "ChildContent", (RenderFragment)(text =>
            {
                text.AddMarkupContent(215, "上方弹出");
            }));
            stack.CloseComponent();
            stack.AddMarkupContent(216, "\n            ");

            stack.OpenComponent<SxButton>(217);
            stack.AddComponentParameter(218, "Appearance", ButtonAppearance.Outline);
            stack.AddComponentParameter(219, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _showcasePosition = DrawerPlacement.Bottom; _showcasePositionHeader = "下方弹出"; _showcasePositionOpen = true; }));
            stack.AddAttribute(220, "ChildContent", (RenderFragment)(text =>
            {
                text.AddMarkupContent(221, "下方弹出");
            }));
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Opens the custom-size drawer; its footer buttons close it again.
    /// </summary>
    private RenderFragment RenderSizeEffect => builder =>
    {
        builder.OpenComponent<SxButton>(222);
        builder.AddComponentParameter(223, "Appearance", ButtonAppearance.Accent);
        builder.AddComponentParameter(224, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _showcaseSizeOpen = true; }));
        builder.AddAttribute(225, "ChildContent", (RenderFragment)(text =>
        {
            text.AddMarkupContent(226, "自定义尺寸 + Footer");
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Opens the non-modal drawer; the only way it closes is the drawer's own IsOpenChanged.
    /// </summary>
    private RenderFragment RenderNonModalEffect => builder =>
    {
        builder.OpenComponent<SxButton>(227);
        builder.AddComponentParameter(228, "Appearance", ButtonAppearance.Outline);
        builder.AddComponentParameter(229, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _showcaseNonModalOpen = true; }));
        builder.AddAttribute(230, "ChildContent", (RenderFragment)(text =>
        {
            text.AddMarkupContent(231, "非模态抽屉");
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Values handed to the playground on each render. _inspectorGroups is replaced in
    /// OnInitialized, and its items are then edited in place.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    private string _codeLang = "razor";

    private void UpdateSnippets()
    {
        // The HTML and config tabs get fixed placeholder texts on every call.
        _htmlSnippet = "<!-- HTML preview not available for SxDrawer -->";
        _configSnippet = "No additional config preview.";

        // Each fragment is either empty or starts with a space, so plain concatenation gives a
        // correctly spaced tag with no stray blanks for omitted attributes.
        var isOpenAttr = _isOpen ? " IsOpen=\"true\"" : "";
        var headerAttr = string.IsNullOrEmpty(_headerText) ? "" : $" HeaderText=\"{_headerText}\"";
        // Position is always emitted with its enum type, including the default Right.
        var posAttr = $" Position=\"DrawerPlacement.{_position}\"";
        var widthAttr = string.IsNullOrEmpty(_width) ? "" : $" Width=\"{_width}\"";
        var heightAttr = string.IsNullOrEmpty(_height) ? "" : $" Height=\"{_height}\"";
        var padAttr = string.IsNullOrEmpty(_bodyPadding) ? "" : $" BodyPadding=\"{_bodyPadding}\"";
        // The mode attributes are written as qualified enum expressions, and only when they differ
        // from Fixed or Hidden.
        var posModeAttr = _positioningMode != SxDrawerPositioningMode.Fixed ? $" PositioningMode=\"SxDrawerPositioningMode.{_positioningMode}\"" : "";
        var overlayModeAttr = _overlayMode != SxDrawerOverlayMode.Hidden ? $" OverlayMode=\"SxDrawerOverlayMode.{_overlayMode}\"" : "";
        // Booleans appear only when true, so IsOpen and Disabled drop out in their false state.
        var disabledAttr = _disabled ? " Disabled=\"true\"" : "";
        var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // With the initial fields the tag reads <SxDrawer HeaderText="系统设置" Position="Right"
        // Width="320px">, because IsOpen, Height, BodyPadding, both modes, Disabled and the base
        // attributes all drop out. The body is a fixed placeholder, not the preview's real
        // content.
        _currentCode = $"""
<SxDrawer{isOpenAttr}{headerAttr}{posAttr}{widthAttr}{heightAttr}{padAttr}{posModeAttr}{overlayModeAttr}{disabledAttr}{idAttr}{classAttr}{styleAttr}{titleAttr}>
    <SxTypography>抽屉内容</SxTypography>
</SxDrawer>
""";
    }

    /// <summary>
    /// Target of the live drawer's IsOpenChanged; it returns a completed Task so it fits the
    /// asynchronous EventCallback overload.
    /// </summary>
    private Task HandleIsOpenChanged(bool value)
    {
        _isOpen = value;
        UpdateSnippets();
        return Task.CompletedTask;
    }

    // ---- Showcase state fields ----
    private bool _showcaseDefaultOpen;
    /// <summary>
    /// Flags for the showcase drawers. Each is set by its own trigger button and written back by
    /// that drawer's IsOpenChanged, independently of the playground's _isOpen.
    /// </summary>
    private bool _showcasePositionOpen;
    private bool _showcaseSizeOpen;
    private bool _showcaseNonModalOpen;
    /// <summary>
    /// Header and placement for the placement example; each button overwrites both together, and
    /// Left is the starting pair.
    /// </summary>
    private string _showcasePositionHeader = "左侧弹出";
    private DrawerPlacement _showcasePosition = DrawerPlacement.Left;
}
