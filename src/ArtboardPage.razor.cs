/*
 * Shows a resizable artboard component in an interactive playground: a live instance, seven fixed
 * examples with their markup, and generated code, HTML and config text. The private fields hold
 * the settings the user edits. OnInitialized copies their starting values into the inspector
 * groups and then builds the snippet strings. Each panel edit reaches HandleUpdate, which
 * overwrites one field and rebuilds every snippet before the next render. The live artboard
 * reports its size through HandleResize into its own label fields. The resize example keeps a
 * separate pair of size fields, so the two never affect each other.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Services;
using static BrinoRex.Blazor.Components.SxPropertyInspector;

namespace BrinoRex.Workbench.Pages;
[Route("/components/SxArtboard")]
public class ArtboardPage : ComponentBase
{
    /// <summary>
    /// Starting values for the live preview's settings. OnInitialized reads them once to seed the
    /// inspector, and after that only HandleUpdate changes them.
    /// </summary>
    private double _defaultWidth = 960;
    private double _defaultHeight = 576;
    private double _minWidth = 384;
    private double _minHeight = 256;
    /// <summary>
    /// Starts as Fill. HandleUpdate also falls back to Fill when the panel sends a null mode.
    /// </summary>
    private ArtboardContentMode _contentMode = ArtboardContentMode.Fill;
    private string _id = "";
    private string _class = "";
    private string _style = "";

    /// <summary>
    /// The live preview's label reads these. They start equal to the default size, but only
    /// HandleResize changes them, so editing DefaultWidth in the panel leaves the label as it was
    /// until the artboard itself raises OnResize.
    /// </summary>
    private double _currentWidth = 960;
    private double _currentHeight = 576;
    /// <summary>
    /// Replaced wholesale in OnInitialized. Until then it is an empty list, so nothing reads stale
    /// groups.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = new();

    /// <summary>
    /// These three are empty until UpdateSnippets first runs at the end of OnInitialized. After
    /// that they are rebuilt on every property update.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    /// <summary>
    /// Never reassigned, so the playground's main code panel is always labelled as razor.
    /// </summary>
    private string _codeLang = "razor";

    /// <summary>
    /// Size readout for the resize-event example only. The label shows 700 x 400, the size the
    /// artboard is given, until that example's artboard first raises OnResize.
    /// </summary>
    private double _showcaseWidth = 700;
    private double _showcaseHeight = 400;

    /// <summary>
    /// Builds the page shell: a header, a section, a page box and the playground. The playground's
    /// parameters are read from the fields on every render, so any re-render after UpdateSnippets
    /// passes it the new snippet strings and inspector groups. The integer passed with each frame
    /// is the Blazor sequence number the diff uses to match frames between renders. Each one must
    /// stay a fixed literal that is unique within its builder, otherwise re-renders may rebuild or
    /// mismatch components.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxArtboard 画板");
        __builder.AddComponentParameter(2, "Description", "可调整尺寸的画板组件，用于预览不同尺寸下的内容展示效果。");
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\n\n");
        __builder.OpenComponent<SxSection>(4);
        __builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(6, "Fill", true);
        // The nested lambda is the section's child content. It runs when the section renders its
        // body, not when this method runs.
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(8);
            section.AddComponentParameter(9, "Fill", true);
            section.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(11, "EnableSafeArea", false);
            section.AddAttribute(12, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(13);
                box.AddComponentParameter(14, "ComponentName", "SxArtboard");
                // Showcase and BlazorPreview receive fragments and not finished markup, so the
                // playground decides where and when each one renders.
                box.AddComponentParameter(15, "Showcase", RenderShowcase);
                box.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // Strings are passed as the current field value, so the playground only sees new
                // text after this page re-renders.
                box.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(19, "CurrentCode", _currentCode);
                box.AddComponentParameter(20, "CodeLanguage", _codeLang);
                box.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this page as receiver makes Blazor re-render the page
                // after HandleUpdate returns. That happens in addition to the StateHasChanged
                // inside UpdateSnippets.
                box.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render. It builds two inspector groups whose item Ids are the
    /// keys HandleUpdate switches on, so renaming an Id here without changing its case there
    /// disconnects that control. Each item's Value is a snapshot of the field at this moment; later
    /// field changes are not written back into the items. Because UpdateSnippets runs last, the
    /// first render already has real code, HTML and config text and not empty strings.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new PropertyResultGroup
            {
                // The first group holds the artboard's own settings, which are sized in pixels
                // according to their hints. The second holds the pass-through attributes and the
                // event.
                Title = "画板配置",
                Properties = new List<PropertyItem>
                {
                    new PropertyItem
                    {
                        // Ids are compared by exact, case-sensitive string match in HandleUpdate.
                        Id = "defaultWidth",
                        Label = "默认宽度 (DefaultWidth)",
                        Type = PropertyType.Number,
                        Value = _defaultWidth,
                        Hint = "画板初始宽度，单位像素"
                    },
                    new PropertyItem
                    {
                        Id = "defaultHeight",
                        Label = "默认高度 (DefaultHeight)",
                        Type = PropertyType.Number,
                        Value = _defaultHeight,
                        Hint = "画板初始高度，单位像素"
                    },
                    new PropertyItem
                    {
                        Id = "minWidth",
                        Label = "最小宽度 (MinWidth)",
                        Type = PropertyType.Number,
                        Value = _minWidth,
                        Hint = "画板最小宽度，单位像素"
                    },
                    new PropertyItem
                    {
                        Id = "minHeight",
                        Label = "最小高度 (MinHeight)",
                        Type = PropertyType.Number,
                        Value = _minHeight,
                        Hint = "画板最小高度，单位像素"
                    },
                    new PropertyItem
                    {
                        Id = "contentMode",
                        Label = "内容模式 (ContentMode)",
                        Type = PropertyType.Select,
                        Value = _contentMode.ToString(),
                        Options = Enum.GetNames<ArtboardContentMode>().ToList(),
                        Hint = "内容在画板中的展示方式"
                    }
                }
            },
            new PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new List<PropertyItem>
                {
                    new PropertyItem { Id = "id", Label = "Id", Type = PropertyType.String, Value = _id },
                    new PropertyItem { Id = "class", Label = "Class", Type = PropertyType.String, Value = _class },
                    new PropertyItem { Id = "style", Label = "Style", Type = PropertyType.String, Value = _style },
                    new PropertyItem { Id = "onResize", Label = "OnResize (Event)", Type = PropertyType.String, Value = "EventCallback<ArtboardResizeEventArgs>", IsReadOnly = true, Hint = "画板尺寸变化时触发的事件回调" }
                }
            }
        };

        // Must come after the fields have their starting values. The snippets print those fields,
        // and the config text would otherwise show nothing meaningful.
        UpdateSnippets();
    }

    /// <summary>
    /// Maps one inspector edit onto its field by Id, then rebuilds all snippets from all fields. An
    /// Id with no case, such as the read-only onResize item, changes no field but still triggers a
    /// rebuild.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "defaultWidth":
                _defaultWidth = Convert.ToDouble(args.Value);
                break;
            case "defaultHeight":
                _defaultHeight = Convert.ToDouble(args.Value);
                break;
            case "minWidth":
                _minWidth = Convert.ToDouble(args.Value);
                break;
            case "minHeight":
                _minHeight = Convert.ToDouble(args.Value);
                break;
            case "contentMode":
                // The panel's options come from Enum.GetNames, so a chosen option always parses
                // back. A null value falls back to Fill, and any name outside the enum throws
                // ArgumentException.
                _contentMode = Enum.Parse<ArtboardContentMode>(args.Value?.ToString() ?? "Fill");
                break;
            case "id":
                // Null becomes an empty string, which UpdateSnippets treats as an absent attribute
                // and leaves out of the generated code.
                _id = args.Value?.ToString() ?? ""; break;
            case "class":
                _class = args.Value?.ToString() ?? ""; break;
            case "style":
                _style = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// Receives the live preview's size reports and stores them for the label inside RenderBlazor.
    /// StateHasChanged re-renders the page so the label fragment runs again with the new numbers.
    /// </summary>
    private void HandleResize(ArtboardResizeEventArgs e)
    {
        _currentWidth = e.Width;
        _currentHeight = e.Height;
        StateHasChanged();
    }

    /// <summary>
    /// Builds the live SxArtboard from the editable fields, so each page render passes the latest
    /// panel values. The child is a full-size centered placeholder showing the size last reported
    /// through HandleResize.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(0);
        __builder.AddComponentParameter(1, "DefaultWidth", _defaultWidth);
        __builder.AddComponentParameter(2, "DefaultHeight", _defaultHeight);
        __builder.AddComponentParameter(3, "MinWidth", _minWidth);
        __builder.AddComponentParameter(4, "MinHeight", _minHeight);
        // Passed as the enum value itself. The generated code writes the same value as
        // ArtboardContentMode plus its name.
        __builder.AddComponentParameter(5, "ContentMode", _contentMode);
        // The receiver is this page, so each resize also triggers a page re-render through the
        // EventCallback machinery, on top of the explicit StateHasChanged in HandleResize.
        __builder.AddComponentParameter(6, "OnResize", EventCallback.Factory.Create<ArtboardResizeEventArgs>(this, HandleResize));
        __builder.AddComponentParameter(7, "Id", _id);
        __builder.AddComponentParameter(8, "Class", _class);
        __builder.AddComponentParameter(9, "Style", _style);
        __builder.AddAttribute(10, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(11, "div");
            content.AddAttribute(12, "style", "width: 100%; height: 100%; display: flex; flex-direction: column; align-items: center; justify-content: center; background: var(--sx-colorNeutralBackground3); border-radius: var(--sx-borderRadiusMedium);");
            content.OpenComponent<SxIcon>(13);
            content.AddComponentParameter(14, "Name", "resize");
            content.AddComponentParameter(15, "Size", IconSize.Xl);
            content.CloseComponent();
            content.AddMarkupContent(16, "\n                ");
            content.OpenComponent<SxTypography>(17);
            content.AddComponentParameter(18, "Variant", TypographyVariant.Body1);
            content.AddComponentParameter(19, "Style", "margin-top: var(--sx-spacing-sm);");
            // F0 rounds to whole pixels, so a reported 959.6 by 576.2 reads as 960 x 576.
            // AddContent writes text, so the value is HTML-encoded and not parsed as markup.
            content.AddAttribute(20, "ChildContent", (RenderFragment)(text => text.AddContent(21, $"{_currentWidth:F0} x {_currentHeight:F0}")));
            content.CloseComponent();
            content.AddMarkupContent(22, "\n                ");
            content.OpenComponent<SxTypography>(23);
            content.AddComponentParameter(24, "Variant", TypographyVariant.Caption1);
            content.AddAttribute(25, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(26, "拖拽边框调整尺寸")));
            content.CloseComponent();
            content.CloseElement();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Stacks seven example groups. Each one pairs a render fragment with a readonly code string
    /// that is meant to show the same settings, so a change to one side needs the same change on
    /// the other. MinContentHeight gives the taller examples 20rem and the others 16rem.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(4);
            stack.AddComponentParameter(5, "Title", "基础画板");
            // The fragment and the code string below it are kept in step by hand. Nothing checks
            // that they match.
            stack.AddComponentParameter(6, "Effect", RenderBasicArtboard);
            stack.AddComponentParameter(7, "Code", _basicArtboardCode);
            stack.AddComponentParameter(8, "Language", "razor");
            stack.AddComponentParameter(9, "MinContentHeight", "20rem");
            stack.CloseComponent();
            stack.AddMarkupContent(10, "\n            ");
            stack.OpenComponent<WorkbenchScenarioGroup>(11);
            stack.AddComponentParameter(12, "Title", "Fill 模式 (填满)");
            stack.AddComponentParameter(13, "Effect", RenderFillMode);
            stack.AddComponentParameter(14, "Code", _fillModeCode);
            stack.AddComponentParameter(15, "Language", "razor");
            stack.AddComponentParameter(16, "MinContentHeight", "16rem");
            stack.CloseComponent();
            stack.AddMarkupContent(17, "\n            ");
            stack.OpenComponent<WorkbenchScenarioGroup>(18);
            stack.AddComponentParameter(19, "Title", "Center 模式 (居中)");
            stack.AddComponentParameter(20, "Effect", RenderCenterMode);
            stack.AddComponentParameter(21, "Code", _centerModeCode);
            stack.AddComponentParameter(22, "Language", "razor");
            stack.AddComponentParameter(23, "MinContentHeight", "16rem");
            stack.CloseComponent();
            stack.AddMarkupContent(24, "\n            ");
            stack.OpenComponent<WorkbenchScenarioGroup>(25);
            stack.AddComponentParameter(26, "Title", "Contain 模式 (适应)");
            stack.AddComponentParameter(27, "Effect", RenderContainMode);
            stack.AddComponentParameter(28, "Code", _containModeCode);
            stack.AddComponentParameter(29, "Language", "razor");
            stack.AddComponentParameter(30, "MinContentHeight", "16rem");
            stack.CloseComponent();
            stack.AddMarkupContent(31, "\n            ");
            stack.OpenComponent<WorkbenchScenarioGroup>(32);
            stack.AddComponentParameter(33, "Title", "移动端尺寸预览");
            stack.AddComponentParameter(34, "Effect", RenderMobileSize);
            stack.AddComponentParameter(35, "Code", _mobileSizeCode);
            stack.AddComponentParameter(36, "Language", "razor");
            stack.AddComponentParameter(37, "MinContentHeight", "20rem");
            stack.CloseComponent();
            stack.AddMarkupContent(38, "\n            ");
            stack.OpenComponent<WorkbenchScenarioGroup>(39);
            stack.AddComponentParameter(40, "Title", "自定义最小尺寸");
            stack.AddComponentParameter(41, "Effect", RenderMinSize);
            stack.AddComponentParameter(42, "Code", _minSizeCode);
            stack.AddComponentParameter(43, "Language", "razor");
            stack.AddComponentParameter(44, "MinContentHeight", "16rem");
            stack.CloseComponent();
            stack.AddMarkupContent(45, "\n            ");
            stack.OpenComponent<WorkbenchScenarioGroup>(46);
            stack.AddComponentParameter(47, "Title", "尺寸变化事件");
            stack.AddComponentParameter(48, "Effect", RenderResizeEvent);
            stack.AddComponentParameter(49, "Code", _resizeEventCode);
            stack.AddComponentParameter(50, "Language", "razor");
            stack.AddComponentParameter(51, "MinContentHeight", "20rem");
            stack.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// A fixed-height wrapper holds an 800 by 450 artboard with no minimum size or mode set, so the
    /// artboard's own defaults apply to both.
    /// </summary>
    private RenderFragment RenderBasicArtboard => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "style", "height: 300px;");
        __builder.OpenComponent<SxArtboard>(2);
        // The d suffix makes the boxed parameter a double, the same type RenderBlazor passes from
        // its double fields. A plain 800 would box as an int instead.
        __builder.AddComponentParameter(3, "DefaultWidth", 800d);
        __builder.AddComponentParameter(4, "DefaultHeight", 450d);
        __builder.AddAttribute(5, "ChildContent", (RenderFragment)(board =>
        {
            board.OpenComponent<SxCard>(6);
            board.AddComponentParameter(7, "Width", "100%");
            board.AddComponentParameter(8, "Height", "100%");
            board.AddAttribute(9, "ChildContent", (RenderFragment)(card =>
            {
                card.OpenComponent<SxStack>(10);
                card.AddComponentParameter(11, "Orientation", StackOrientation.Vertical);
                card.AddComponentParameter(12, "Gap", ControlSize.Small);
                card.AddComponentParameter(13, "HorizontalAlignment", HorizontalAlignment.Center);
                card.AddComponentParameter(14, "VerticalAlignment", VerticalAlignment.Center);
                // The stack has to fill the card's full height for the vertical centering to place
                // its content in the middle of the artboard.
                card.AddComponentParameter(15, "Style", "height: 100%;");
                card.AddAttribute(16, "ChildContent", (RenderFragment)(stack =>
                {
                    stack.OpenComponent<SxIcon>(17);
                    stack.AddComponentParameter(18, "Name", "image");
                    stack.AddComponentParameter(19, "Size", IconSize.Xl);
                    stack.CloseComponent();
                    stack.AddMarkupContent(20, "\n                        ");
                    stack.OpenComponent<SxTypography>(21);
                    stack.AddComponentParameter(22, "Variant", TypographyVariant.Body1);
                    stack.AddAttribute(23, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(24, "内容区域")));
                    stack.CloseComponent();
                    stack.AddMarkupContent(25, "\n                        ");
                    stack.OpenComponent<SxTypography>(26);
                    stack.AddComponentParameter(27, "Variant", TypographyVariant.Caption1);
                    stack.AddAttribute(28, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(29, "拖拽边框或角落调整画板尺寸")));
                    stack.CloseComponent();
                }));
                card.CloseComponent();
            }));
            board.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// The first of three examples that share a 600 by 300 artboard and change only ContentMode and
    /// the child's size. That makes Fill, Center and Contain directly comparable.
    /// </summary>
    private RenderFragment RenderFillMode => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "style", "height: 240px;");
        __builder.OpenComponent<SxArtboard>(2);
        __builder.AddComponentParameter(3, "DefaultWidth", 600d);
        __builder.AddComponentParameter(4, "DefaultHeight", 300d);
        __builder.AddComponentParameter(5, "ContentMode", ArtboardContentMode.Fill);
        __builder.AddAttribute(6, "ChildContent", (RenderFragment)(board =>
        {
            board.OpenElement(7, "div");
            // The child asks for 100% in both directions, so under Fill it covers the whole
            // artboard.
            board.AddAttribute(8, "style", "width: 100%; height: 100%; background: linear-gradient(135deg, var(--sx-colorBrandBackground) 0%, var(--sx-colorBrandBackgroundHover) 100%); display: flex; align-items: center; justify-content: center;");
            board.OpenComponent<SxTypography>(9);
            board.AddComponentParameter(10, "Variant", TypographyVariant.Body1);
            board.AddComponentParameter(11, "Style", "color: white;");
            board.AddAttribute(12, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(13, "Fill - 内容填满画板")));
            board.CloseComponent();
            board.CloseElement();
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    private RenderFragment RenderCenterMode => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "style", "height: 240px;");
        __builder.OpenComponent<SxArtboard>(2);
        __builder.AddComponentParameter(3, "DefaultWidth", 600d);
        __builder.AddComponentParameter(4, "DefaultHeight", 300d);
        __builder.AddComponentParameter(5, "ContentMode", ArtboardContentMode.Center);
        __builder.AddAttribute(6, "ChildContent", (RenderFragment)(board =>
        {
            board.OpenElement(7, "div");
            // A fixed 200 by 120 child, so the Center mode shows content that keeps its own size
            // whatever the artboard is resized to.
            board.AddAttribute(8, "style", "width: 200px; height: 120px; background: var(--sx-colorBrandBackground); border-radius: var(--sx-borderRadiusMedium); display: flex; align-items: center; justify-content: center;");
            board.OpenComponent<SxTypography>(9);
            board.AddComponentParameter(10, "Variant", TypographyVariant.Caption1);
            board.AddComponentParameter(11, "Style", "color: white;");
            board.AddAttribute(12, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(13, "Center - 固定尺寸居中")));
            board.CloseComponent();
            board.CloseElement();
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    private RenderFragment RenderContainMode => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "style", "height: 240px;");
        __builder.OpenComponent<SxArtboard>(2);
        __builder.AddComponentParameter(3, "DefaultWidth", 600d);
        __builder.AddComponentParameter(4, "DefaultHeight", 300d);
        __builder.AddComponentParameter(5, "ContentMode", ArtboardContentMode.Contain);
        __builder.AddAttribute(6, "ChildContent", (RenderFragment)(board =>
        {
            board.OpenElement(7, "div");
            // A 300 by 200 child with the same width-to-height ratio as the label text claims is
            // kept. The dashed border makes the content edges visible inside the artboard.
            board.AddAttribute(8, "style", "width: 300px; height: 200px; background: var(--sx-colorNeutralBackground3); border: 2px dashed var(--sx-colorNeutralStroke1); border-radius: var(--sx-borderRadiusMedium); display: flex; align-items: center; justify-content: center;");
            board.OpenComponent<SxTypography>(9);
            board.AddComponentParameter(10, "Variant", TypographyVariant.Caption1);
            board.AddAttribute(11, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(12, "Contain - 保持比例适应")));
            board.CloseComponent();
            board.CloseElement();
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// A 375 by 667 artboard with a 320 by 480 floor, placed in a 320px-high wrapper. The caption
    /// states 375 x 667 as fixed text, so it does not follow later resizing.
    /// </summary>
    private RenderFragment RenderMobileSize => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "style", "height: 320px;");
        __builder.OpenComponent<SxArtboard>(2);
        __builder.AddComponentParameter(3, "DefaultWidth", 375d);
        __builder.AddComponentParameter(4, "DefaultHeight", 667d);
        __builder.AddComponentParameter(5, "MinWidth", 320d);
        __builder.AddComponentParameter(6, "MinHeight", 480d);
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)(board =>
        {
            board.OpenComponent<SxCard>(8);
            board.AddComponentParameter(9, "Width", "100%");
            board.AddComponentParameter(10, "Height", "100%");
            board.AddAttribute(11, "ChildContent", (RenderFragment)(card =>
            {
                card.OpenComponent<SxStack>(12);
                card.AddComponentParameter(13, "Orientation", StackOrientation.Vertical);
                card.AddComponentParameter(14, "Gap", ControlSize.Small);
                // Stretch lets the header row and the filler block span the card's full width.
                card.AddComponentParameter(15, "HorizontalAlignment", HorizontalAlignment.Stretch);
                card.AddComponentParameter(16, "Style", "height: 100%; padding: var(--sx-spacing-md);");
                card.AddAttribute(17, "ChildContent", (RenderFragment)(column =>
                {
                    column.OpenComponent<SxStack>(18);
                    column.AddComponentParameter(19, "Orientation", StackOrientation.Horizontal);
                    column.AddComponentParameter(20, "Gap", ControlSize.Small);
                    column.AddComponentParameter(21, "VerticalAlignment", VerticalAlignment.Center);
                    column.AddAttribute(22, "ChildContent", (RenderFragment)(row =>
                    {
                        row.OpenComponent<SxIcon>(23);
                        row.AddComponentParameter(24, "Name", "phone");
                        row.AddComponentParameter(25, "Size", IconSize.Lg);
                        row.CloseComponent();
                        row.AddMarkupContent(26, "\n                            ");
                        row.OpenComponent<SxTypography>(27);
                        row.AddComponentParameter(28, "Variant", TypographyVariant.Caption1);
                        row.AddAttribute(29, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(30, "移动端预览 (375 x 667)")));
                        row.CloseComponent();
                    }));
                    column.CloseComponent();
                    // Raw markup with flex: 1 takes all the column height left under the header
                    // row, so the grey area grows and shrinks with the artboard.
                    column.AddMarkupContent(31, "\n                        <div style=\"flex: 1; background: var(--sx-colorNeutralBackground3); border-radius: var(--sx-borderRadiusMedium);\"></div>");
                }));
                card.CloseComponent();
            }));
            board.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Sets a 200 by 150 minimum on a 500 by 300 artboard. The two captions repeat those minimums
    /// as fixed text, so a change to MinWidth or MinHeight here must be copied into them and into
    /// the matching code string.
    /// </summary>
    private RenderFragment RenderMinSize => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "style", "height: 240px;");
        __builder.OpenComponent<SxArtboard>(2);
        __builder.AddComponentParameter(3, "DefaultWidth", 500d);
        __builder.AddComponentParameter(4, "DefaultHeight", 300d);
        __builder.AddComponentParameter(5, "MinWidth", 200d);
        __builder.AddComponentParameter(6, "MinHeight", 150d);
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)(board =>
        {
            board.OpenElement(8, "div");
            board.AddAttribute(9, "style", "width: 100%; height: 100%; background: var(--sx-colorNeutralBackground3); display: flex; align-items: center; justify-content: center; border-radius: var(--sx-borderRadiusMedium);");
            board.OpenComponent<SxStack>(10);
            board.AddComponentParameter(11, "Orientation", StackOrientation.Vertical);
            board.AddComponentParameter(12, "Gap", ControlSize.Small);
            board.AddComponentParameter(13, "HorizontalAlignment", HorizontalAlignment.Center);
            board.AddAttribute(14, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<SxTypography>(15);
                stack.AddComponentParameter(16, "Variant", TypographyVariant.Caption1);
                stack.AddAttribute(17, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(18, "最小宽度: 200px")));
                stack.CloseComponent();
                stack.AddMarkupContent(19, "\n                        ");
                stack.OpenComponent<SxTypography>(20);
                stack.AddComponentParameter(21, "Variant", TypographyVariant.Caption1);
                stack.AddAttribute(22, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(23, "最小高度: 150px")));
                stack.CloseComponent();
            }));
            board.CloseComponent();
            board.CloseElement();
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Demonstrates OnResize using its own pair of fields, separate from the live preview's label
    /// fields.
    /// </summary>
    private RenderFragment RenderResizeEvent => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "style", "height: 300px;");
        __builder.OpenComponent<SxArtboard>(2);
        __builder.AddComponentParameter(3, "DefaultWidth", 700d);
        __builder.AddComponentParameter(4, "DefaultHeight", 400d);
        // The inline handler stores the reported size and re-renders the page. That re-runs this
        // fragment, so the Title2 label shows the new size rounded by F0.
        __builder.AddComponentParameter(5, "OnResize", EventCallback.Factory.Create<ArtboardResizeEventArgs>(this, (ArtboardResizeEventArgs e) => { _showcaseWidth = e.Width; _showcaseHeight = e.Height; StateHasChanged(); }));
        __builder.AddAttribute(6, "ChildContent", (RenderFragment)(board =>
        {
            board.OpenComponent<SxCard>(7);
            board.AddComponentParameter(8, "Width", "100%");
            board.AddComponentParameter(9, "Height", "100%");
            board.AddAttribute(10, "ChildContent", (RenderFragment)(card =>
            {
                card.OpenComponent<SxStack>(11);
                card.AddComponentParameter(12, "Orientation", StackOrientation.Vertical);
                card.AddComponentParameter(13, "Gap", ControlSize.Medium);
                card.AddComponentParameter(14, "HorizontalAlignment", HorizontalAlignment.Center);
                card.AddComponentParameter(15, "VerticalAlignment", VerticalAlignment.Center);
                card.AddComponentParameter(16, "Style", "height: 100%;");
                card.AddAttribute(17, "ChildContent", (RenderFragment)(stack =>
                {
                    stack.OpenComponent<SxIcon>(18);
                    stack.AddComponentParameter(19, "Name", "resize");
                    stack.AddComponentParameter(20, "Size", IconSize.Xxl);
                    stack.CloseComponent();
                    stack.AddMarkupContent(21, "\n                        ");
                    stack.OpenComponent<SxTypography>(22);
                    stack.AddComponentParameter(23, "Variant", TypographyVariant.Title2);
                    stack.AddAttribute(24, "ChildContent", (RenderFragment)(text => text.AddContent(25, $"{_showcaseWidth:F0} x {_showcaseHeight:F0}")));
                    stack.CloseComponent();
                    stack.AddMarkupContent(26, "\n                        ");
                    stack.OpenComponent<SxTypography>(27);
                    stack.AddComponentParameter(28, "Variant", TypographyVariant.Caption1);
                    stack.AddAttribute(29, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(30, "实时监听尺寸变化")));
                    stack.CloseComponent();
                }));
                card.CloseComponent();
            }));
            board.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    // ===== Code Snippets =====

    private readonly string _basicArtboardCode = @"
<SxArtboard DefaultWidth=""800"" DefaultHeight=""450"">
    <SxCard Width=""100%"" Height=""100%"">
        <div>内容区域</div>
        <p>拖拽边框或角落调整画板尺寸</p>
    </SxCard>
</SxArtboard>".Trim();

    /// <summary>
    /// Verbatim string: each doubled quote prints as one quote, and Trim drops the leading line
    /// break so the snippet starts at the tag.
    /// </summary>
    private readonly string _fillModeCode = @"
<SxArtboard DefaultWidth=""600"" DefaultHeight=""300"" ContentMode=""ArtboardContentMode.Fill"">
    <div style=""width: 100%; height: 100%; background: linear-gradient(...);"">
        Fill - 内容填满画板
    </div>
</SxArtboard>".Trim();

    /// <summary>
    /// Shows only the width and height of the styled child. The background, radius and flex styles
    /// the fragment adds are left out of the code.
    /// </summary>
    private readonly string _centerModeCode = @"
<SxArtboard DefaultWidth=""600"" DefaultHeight=""300"" ContentMode=""ArtboardContentMode.Center"">
    <div style=""width: 200px; height: 120px;"">
        Center - 固定尺寸居中
    </div>
</SxArtboard>".Trim();

    /// <summary>
    /// Mirrors RenderContainMode, including its 300 by 200 child size.
    /// </summary>
    private readonly string _containModeCode = @"
<SxArtboard DefaultWidth=""600"" DefaultHeight=""300"" ContentMode=""ArtboardContentMode.Contain"">
    <div style=""width: 300px; height: 200px;"">
        Contain - 保持比例适应
    </div>
</SxArtboard>".Trim();

    /// <summary>
    /// The card body is a placeholder comment and not the header row and filler the fragment
    /// renders.
    /// </summary>
    private readonly string _mobileSizeCode = @"
<SxArtboard DefaultWidth=""375"" DefaultHeight=""667"" MinWidth=""320"" MinHeight=""480"">
    <SxCard Width=""100%"" Height=""100%"">
        <!-- 移动端预览内容 -->
    </SxCard>
</SxArtboard>".Trim();

    /// <summary>
    /// Matches RenderMinSize's numbers, which appear both as attributes and in the caption text.
    /// </summary>
    private readonly string _minSizeCode = @"
<SxArtboard DefaultWidth=""500"" DefaultHeight=""300"" MinWidth=""200"" MinHeight=""150"">
    <div>
        最小宽度: 200px
        最小高度: 150px
    </div>
</SxArtboard>".Trim();

    /// <summary>
    /// Uses its own field names, not this page's _showcaseWidth and _showcaseHeight. The doubled
    /// quotes around the interpolated string print as single quotes, so readers see a normal
    /// @($"...") expression.
    /// </summary>
    private readonly string _resizeEventCode = @"
<SxArtboard DefaultWidth=""700"" DefaultHeight=""400"" OnResize=""@HandleResize"">
    <SxCard Width=""100%"" Height=""100%"">
        <h4>@($""{_width:F0} x {_height:F0}"")</h4>
        <p>实时监听尺寸变化</p>
    </SxCard>
</SxArtboard>

@code {
    private double _width = 700;
    private double _height = 400;

    private void HandleResize(ArtboardResizeEventArgs e)
    {
        _width = e.Width;
        _height = e.Height;
        StateHasChanged();
    }
}".Trim();

    /// <summary>
    /// Rebuilds the code, HTML and config text from the current fields, then asks for a re-render
    /// so the playground receives the new strings. It is called once from OnInitialized and after
    /// every HandleUpdate.
    /// </summary>
    private void UpdateSnippets()
    {
        // Each optional attribute is either empty or a new line with the same indentation as the
        // other attributes. With _id "a" and empty class and style, the code gains one extra line
        // reading Id="a" just before the closing angle bracket.
        string idAttr = string.IsNullOrEmpty(_id) ? "" : $"\n            Id=\"{_id}\"";
        string classAttr = string.IsNullOrEmpty(_class) ? "" : $"\n            Class=\"{_class}\"";
        string styleAttr = string.IsNullOrEmpty(_style) ? "" : $"\n            Style=\"{_style}\"";

        // Doubled braces in this interpolated verbatim string print as single braces for the @code
        // block. The numbers use invariant double formatting, so 960 prints as 960 and 12.5 prints
        // as 12.5 whatever the current culture.
        _currentCode = FormattableString.Invariant($@"<SxArtboard DefaultWidth=""{_defaultWidth}""
            DefaultHeight=""{_defaultHeight}""
            MinWidth=""{_minWidth}""
            MinHeight=""{_minHeight}""
            ContentMode=""ArtboardContentMode.{_contentMode}""
            OnResize=""@HandleResize""{idAttr}{classAttr}{styleAttr}>
    <div>画板内容</div>
</SxArtboard>

@code {{
    private void HandleResize(ArtboardResizeEventArgs e)
    {{
        // e.Width, e.Height, e.Left, e.Top
    }}
}}");

        // Reads no field, so the frame's inline size stays 960px by 576px whatever the panel sets.
        _htmlSnippet = @"<!-- SxArtboard 渲染结构 -->
<div class=""sx-artboard"">
    <div class=""sx-artboard__space""></div>
    <div class=""sx-artboard__frame"" style=""width: 960px; height: 576px;"">
        <div class=""sx-artboard__handle sx-artboard__handle--top""></div>
        <div class=""sx-artboard__handle sx-artboard__handle--left""></div>
        <div class=""sx-artboard__handle sx-artboard__handle--right""></div>
        <div class=""sx-artboard__handle sx-artboard__handle--bottom""></div>
        <div class=""sx-artboard__handle sx-artboard__handle--corner-tr""></div>
        <div class=""sx-artboard__handle sx-artboard__handle--corner-tl""></div>
        <div class=""sx-artboard__handle sx-artboard__handle--corner-br""></div>
        <div class=""sx-artboard__handle sx-artboard__handle--corner-bl""></div>
        <div class=""sx-artboard__content"">
            <!-- 内容 -->
        </div>
    </div>
</div>";

        // With the starting fields this prints defaultWidth 960, defaultHeight 576, minWidth 384,
        // minHeight 256 and contentMode "Fill". The mode is quoted as a string and the sizes are
        // written as bare numbers.
        _configSnippet = FormattableString.Invariant($@"{{
  ""defaultWidth"": {_defaultWidth},
  ""defaultHeight"": {_defaultHeight},
  ""minWidth"": {_minWidth},
  ""minHeight"": {_minHeight},
  ""contentMode"": ""{_contentMode}""
}}");

        // Queues a render, so BuildRenderTree passes the new snippet strings. During OnInitialized
        // the first render already follows, so this call only adds a request.
        StateHasChanged();
    }
}
