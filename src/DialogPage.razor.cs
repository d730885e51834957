/*
 * Builds the dialog documentation page: a header, then a component playground whose live preview,
 * generated markup and property panel are all driven by one set of private fields, followed by six
 * sample dialogs rendered at page level. The property panel reports each edit through
 * HandleUpdate, which writes the matching field and calls UpdateSnippets to rebuild the markup
 * text. Because every callback is created with this page as its receiver, the page then re-renders
 * and passes the new values to both the preview dialog and the playground. Each sample scenario
 * has its own open flag. The flag is set by a button inside the showcase fragment and cleared by
 * that dialog's VisibleChanged callback. OnInitialized must run before the first render so that
 * the panel groups and the code snippet already reflect the starting field values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using System.Threading.Tasks;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxDialog")]
public class DialogPage : ComponentBase
{
    /// <summary>
    /// Open state of the live preview dialog. It is written from three places: the inspector's
    /// "visible" property, the preview button's click handler, and HandleVisibleChanged when the
    /// dialog closes itself.
    /// </summary>
    private bool _visible;
    /// <summary>
    /// Starting values for the preview dialog. OnInitialized copies each one into the inspector, so
    /// the panel opens showing exactly what the preview renders.
    /// </summary>
    private string _title = "提交反馈";
    private ControlSize _size = ControlSize.Large;
    private bool _modal = true;
    private bool _showDismiss = true;
    private bool _trapFocus = true;
    private string _width = "500px";
    private string _height = "";
    private string _primaryAction = "确定";
    private string _secondaryAction = "取消";

    /// <summary>
    /// Inherited base attributes. An empty string means the attribute is left out of the generated
    /// code, though it is still passed to the preview dialog.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";

    /// <summary>
    /// Assigned in OnInitialized and never rebuilt afterwards. HandleUpdate changes only the
    /// fields, not the Value entries inside these groups.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// Display strings handed to the playground on every render. UpdateSnippets is the only writer,
    /// so they stay stale until it runs after a change.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Static source text shown beside each scenario. It is not produced from the render code
    /// below, so a change to a sample dialog must be copied here by hand. Trim strips any leading
    /// or trailing whitespace left around the raw literal.
    /// </summary>
    private readonly string _defaultCode = """
        <SxButton OnClick="() => _open = true">打开对话框</SxButton>
        <SxDialog @bind-Visible="_open" Title="确认操作"
                  PrimaryAction="确定" SecondaryAction="取消">
            <SxTypography>确定要继续吗？</SxTypography>
        </SxDialog>
        """.Trim();

    private readonly string _nonModalCode = """
        <SxDialog @bind-Visible="_open" Title="非模态对话框"
                  Modal="false" PrimaryAction="关闭">
            <SxTypography>非模态对话框，可以与页面其他部分交互。</SxTypography>
        </SxDialog>
        """.Trim();

    private readonly string _alertCode = """
        <SxDialog @bind-Visible="_open" Title="警告"
                  PrimaryAction="我知道了">
            <SxTypography>此操作不可撤销，请谨慎操作！</SxTypography>
        </SxDialog>
        """.Trim();

    private readonly string _scrollCode = """
        <SxDialog @bind-Visible="_open" Title="滚动内容"
                  PrimaryAction="确定" SecondaryAction="取消" Height="300px">
            @for (var i = 1; i <= 20; i++)
            {
                <SxTypography>这是第 @i 行内容。</SxTypography>
            }
        </SxDialog>
        """.Trim();

    private readonly string _actionsCode = """
        <SxDialog @bind-Visible="_open" Title="操作按钮"
                  PrimaryAction="保存" SecondaryAction="取消">
            <SxTypography>包含主操作和次操作按钮的对话框。</SxTypography>
        </SxDialog>
        """.Trim();

    private readonly string _formCode = """
        <SxDialog @bind-Visible="_open" Title="提交反馈"
                  PrimaryAction="提交" SecondaryAction="取消">
            <SxInput Label="反馈意见" Placeholder="请输入您的反馈..." Fluid="true" />
        </SxDialog>
        """.Trim();

    /// <summary>
    /// Written by hand against RenderTreeBuilder. Each sequence number must stay a fixed literal
    /// tied to its source position, because Blazor diffs renders by these numbers. Computing them
    /// or reordering them would make it rebuild or mismatch subtrees.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Trailing markup content of "\n\n" after each block just adds whitespace text between the
        // top-level pieces.
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxDialog 对话框");
        builder.AddComponentParameter(2, "Description", "在当前页面上方打开一个浮层，用于处理临时任务、确认操作或展示重要信息。");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");

        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        // Nested ChildContent fragments give the layout Section, then PageBox, then Playground.
        // Each lambda receives its own builder, and the frames are written into it when the parent
        // renders the fragment.
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(8);
            section.AddComponentParameter(9, "Fill", true);
            section.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(11, "EnableSafeArea", false);
            section.AddAttribute(12, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(13);
                box.AddComponentParameter(14, "ComponentName", "SxDialog");
                // RenderShowcase and RenderBlazor are expression-bodied properties, so every
                // render passes freshly created delegates that read the fields' current values.
                box.AddComponentParameter(15, "Showcase", RenderShowcase);
                box.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(19, "CurrentCode", _currentCode);
                box.AddComponentParameter(20, "CodeLanguage", _codeLang);
                box.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // Receiver `this` makes the page re-render after HandleUpdate returns. That
                // re-render is what delivers the updated fields and snippets back into this
                // playground.
                box.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(23, "\n\n");

        // The six sample dialogs sit at page level, outside the playground, while their opening
        // buttons live inside the showcase fragment. The two sides communicate only through the
        // _showcase* flags, which are re-read on the page's next render.
        builder.OpenComponent<SxDialog>(24);
        builder.AddComponentParameter(25, "Visible", _showcaseDefaultOpen);
        // Closing the dialog reports false here, which clears the flag so that the next render
        // passes Visible=false. Without this write, the next re-render would send the old true
        // value and reopen the dialog.
        builder.AddComponentParameter(26, "VisibleChanged", EventCallback.Factory.Create<bool>(this, v => { _showcaseDefaultOpen = v; StateHasChanged(); }));
        builder.AddComponentParameter(27, "Title", "确认操作");
        builder.AddComponentParameter(28, "PrimaryAction", "确定");
        builder.AddComponentParameter(29, "SecondaryAction", "取消");
        builder.AddAttribute(30, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<SxTypography>(31);
            content.AddComponentParameter(32, "Variant", TypographyVariant.Body1);
            content.AddAttribute(33, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(34, "确定要继续吗？")));
            content.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(35, "\n\n");

        builder.OpenComponent<SxDialog>(36);
        builder.AddComponentParameter(37, "Visible", _showcaseNonModalOpen);
        builder.AddComponentParameter(38, "VisibleChanged", EventCallback.Factory.Create<bool>(this, v => { _showcaseNonModalOpen = v; StateHasChanged(); }));
        builder.AddComponentParameter(39, "Title", "非模态对话框");
        // This is the only sample that passes Modal=false. Every other sample relies on SxDialog's
        // own default for Modal.
        builder.AddComponentParameter(40, "Modal", false);
        builder.AddComponentParameter(41, "PrimaryAction", "关闭");
        builder.AddAttribute(42, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<SxTypography>(43);
            content.AddComponentParameter(44, "Variant", TypographyVariant.Body1);
            content.AddAttribute(45, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(46, "这是一个非模态对话框，可以与页面其他部分交互。")));
            content.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(47, "\n\n");

        builder.OpenComponent<SxDialog>(48);
        builder.AddComponentParameter(49, "Visible", _showcaseAlertOpen);
        builder.AddComponentParameter(50, "VisibleChanged", EventCallback.Factory.Create<bool>(this, v => { _showcaseAlertOpen = v; StateHasChanged(); }));
        builder.AddComponentParameter(51, "Title", "警告");
        builder.AddComponentParameter(52, "PrimaryAction", "我知道了");
        builder.AddAttribute(53, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<SxTypography>(54);
            content.AddComponentParameter(55, "Variant", TypographyVariant.Body1);
            content.AddAttribute(56, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(57, "此操作不可撤销，请谨慎操作！")));
            content.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(58, "\n\n");

        builder.OpenComponent<SxDialog>(59);
        builder.AddComponentParameter(60, "Visible", _showcaseScrollOpen);
        builder.AddComponentParameter(61, "VisibleChanged", EventCallback.Factory.Create<bool>(this, v => { _showcaseScrollOpen = v; StateHasChanged(); }));
        builder.AddComponentParameter(62, "Title", "滚动内容");
        builder.AddComponentParameter(63, "PrimaryAction", "确定");
        builder.AddComponentParameter(64, "SecondaryAction", "取消");
        // A fixed height of 300px combined with the 20 rows below makes the body taller than the
        // dialog, which is what this scenario demonstrates.
        builder.AddComponentParameter(65, "Height", "300px");
        builder.AddAttribute(66, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<SxStack>(67);
            content.AddComponentParameter(68, "Orientation", StackOrientation.Vertical);
            content.AddComponentParameter(69, "Gap", ControlSize.Large);
            content.AddAttribute(70, "ChildContent", (RenderFragment)(rows =>
            {
                // Sequence numbers 71 to 76 are reused on every iteration. That is correct,
                // because each number marks a source position rather than an instance, and sibling
                // rows are told apart by their order.
                for (var i = 1; i <= 20; i++)
                {
                    // The lambda runs later, when SxTypography renders its ChildContent. By then
                    // the shared loop variable i has finished at 21, so every row would read "21".
                    // Copying it into j gives each row its own value from 1 to 20.
                    var j = i;
                    rows.OpenComponent<SxTypography>(71);
                    rows.AddComponentParameter(72, "Variant", TypographyVariant.Body1);
                    rows.AddAttribute(73, "ChildContent", (RenderFragment)(text =>
                    {
                        text.AddMarkupContent(74, "这是第 ");
                        text.AddContent(75, j);
                        text.AddMarkupContent(76, " 行内容，用于演示滚动效果。");
                    }));
                    rows.CloseComponent();
                }
            }));
            content.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(77, "\n\n");

        builder.OpenComponent<SxDialog>(78);
        builder.AddComponentParameter(79, "Visible", _showcaseActionsOpen);
        builder.AddComponentParameter(80, "VisibleChanged", EventCallback.Factory.Create<bool>(this, v => { _showcaseActionsOpen = v; StateHasChanged(); }));
        builder.AddComponentParameter(81, "Title", "操作按钮");
        builder.AddComponentParameter(82, "PrimaryAction", "保存");
        builder.AddComponentParameter(83, "SecondaryAction", "取消");
        builder.AddAttribute(84, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<SxTypography>(85);
            content.AddComponentParameter(86, "Variant", TypographyVariant.Body1);
            content.AddAttribute(87, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(88, "包含主操作和次操作按钮的对话框。")));
            content.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(89, "\n\n");

        builder.OpenComponent<SxDialog>(90);
        builder.AddComponentParameter(91, "Visible", _showcaseFormOpen);
        builder.AddComponentParameter(92, "VisibleChanged", EventCallback.Factory.Create<bool>(this, v => { _showcaseFormOpen = v; StateHasChanged(); }));
        builder.AddComponentParameter(93, "Title", "提交反馈");
        builder.AddComponentParameter(94, "PrimaryAction", "提交");
        builder.AddComponentParameter(95, "SecondaryAction", "取消");
        builder.AddAttribute(96, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<SxStack>(97);
            content.AddComponentParameter(98, "Orientation", StackOrientation.Vertical);
            content.AddComponentParameter(99, "Gap", ControlSize.Large);
            content.AddAttribute(100, "ChildContent", (RenderFragment)(form =>
            {
                form.OpenComponent<SxInput>(101);
                form.AddComponentParameter(102, "Label", "反馈意见");
                form.AddComponentParameter(103, "Placeholder", "请输入您的反馈...");
                form.AddComponentParameter(104, "Fluid", "true");
                form.CloseComponent();
            }));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render. It seeds the inspector from the current field values and
    /// then generates the initial code snippet, so the playground never shows empty code.
    /// </summary>
    protected override void OnInitialized()
    {
        // Each property Id here must match a case label in HandleUpdate. An Id with no matching
        // case is ignored by the switch, and only the snippets are regenerated.
        _inspectorGroups = new()
        {
            new()
            {
                // The size options come from Enum.GetNames, so the values the panel can send are
                // exactly the names that HandleUpdate passes to Enum.Parse.
                Title = "对话框配置",
                Properties = new()
                {
                    new() { Id = "title", Label = "标题 (Title)", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                    new() { Id = "size", Label = "尺寸 (Size)", Type = SxPropertyInspector.PropertyType.Enum, Value = _size.ToString(), Options = Enum.GetNames<ControlSize>().ToList() },
                    new() { Id = "modal", Label = "模态 (Modal)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _modal },
                    new() { Id = "showDismiss", Label = "显示关闭 (ShowDismiss)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showDismiss },
                    new() { Id = "trapFocus", Label = "锁定焦点 (TrapFocus)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _trapFocus },
                    new() { Id = "width", Label = "宽度 (Width)", Type = SxPropertyInspector.PropertyType.String, Value = _width },
                    new() { Id = "height", Label = "高度 (Height)", Type = SxPropertyInspector.PropertyType.String, Value = _height },
                    new() { Id = "primaryAction", Label = "主操作 (PrimaryAction)", Type = SxPropertyInspector.PropertyType.String, Value = _primaryAction },
                    new() { Id = "secondaryAction", Label = "次操作 (SecondaryAction)", Type = SxPropertyInspector.PropertyType.String, Value = _secondaryAction }
                }
            },
            new()
            {
                Title = "交互状态",
                Properties = new()
                {
                    new() { Id = "visible", Label = "是否打开 (Visible)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _visible }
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
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };

        // Must come after the fields are settled, because _currentCode is built from them and is
        // passed to the playground on the first render.
        UpdateSnippets();
    }

    /// <summary>
    /// Routes one inspector edit to its field by Id, then regenerates the snippets. The page
    /// re-render that follows comes from the EventCallback receiver, not from any call made here.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null string value becomes an empty string. UpdateSnippets then leaves that
            // attribute out of the code, but the empty value is still passed to the preview
            // dialog.
            case "title": _title = args.Value?.ToString() ?? ""; break;
            // A null size falls back to the name "Medium". The parse is case-sensitive, and the
            // names come from the enum itself through the inspector options.
            case "size": _size = Enum.Parse<ControlSize>(args.Value?.ToString() ?? "Medium"); break;
            // A null boolean falls back to true for modal, showDismiss and trapFocus, matching
            // their starting values. For "visible", a null falls back to false.
            case "modal": _modal = (bool)(args.Value ?? true); break;
            case "showDismiss": _showDismiss = (bool)(args.Value ?? true); break;
            case "trapFocus": _trapFocus = (bool)(args.Value ?? true); break;
            case "width": _width = args.Value?.ToString() ?? ""; break;
            case "height": _height = args.Value?.ToString() ?? ""; break;
            case "primaryAction": _primaryAction = args.Value?.ToString() ?? ""; break;
            case "secondaryAction": _secondaryAction = args.Value?.ToString() ?? ""; break;
            // Setting "visible" from the panel opens or closes the preview directly, because the
            // next render passes _visible to the dialog's Visible parameter.
            case "visible": _visible = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
        }
        // Runs for every Id, including ones with no case, such as the read-only
        // "additionalAttributes" entry.
        UpdateSnippets();
    }

    /// <summary>
    /// Live preview: a button plus one SxDialog whose parameters are all taken from the fields that
    /// the inspector edits. It is rebuilt from scratch on each page render.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(105);
        builder.AddComponentParameter(106, "ContentMode", ArtboardContentMode.Center);
        builder.AddAttribute(107, "ChildContent", (RenderFragment)(board =>
        {
            board.OpenElement(108, "div");
            board.AddAttribute(109, "class", "sx-dialog-demo");

            board.OpenComponent<SxButton>(111);
            board.AddComponentParameter(112, "Appearance", ButtonAppearance.Primary);
            // Sets _visible and rebuilds the snippet, so the preview opens on the re-render that
            // the receiver triggers and the code shows Visible at the same time.
            board.AddComponentParameter(113, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _visible = true; UpdateSnippets(); }));
            board.AddAttribute(114, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(115, "打开对话框演示")));
            board.CloseComponent();

            board.OpenComponent<SxDialog>(117);
            board.AddComponentParameter(118, "Visible", _visible);
            // When the dialog closes itself, HandleVisibleChanged stores false and regenerates the
            // snippet, which keeps the code text and the inspector-driven state in step.
            board.AddComponentParameter(119, "VisibleChanged", EventCallback.Factory.Create<bool>(this, HandleVisibleChanged));
            board.AddComponentParameter(120, "Title", _title);
            board.AddComponentParameter(121, "Size", _size);
            board.AddComponentParameter(122, "Modal", _modal);
            board.AddComponentParameter(123, "ShowDismiss", _showDismiss);
            board.AddComponentParameter(124, "TrapFocus", _trapFocus);
            board.AddComponentParameter(125, "Width", _width);
            board.AddComponentParameter(126, "Height", _height);
            board.AddComponentParameter(127, "PrimaryAction", _primaryAction);
            board.AddComponentParameter(128, "SecondaryAction", _secondaryAction);
            // Empty Id, Class and Style strings are passed through as they are. The code snippet,
            // by contrast, omits empty ones.
            board.AddComponentParameter(129, "Id", _id);
            board.AddComponentParameter(130, "Class", _class);
            board.AddComponentParameter(131, "Style", _style);
            board.AddAttribute(132, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<SxTypography>(133);
                content.AddComponentParameter(134, "Variant", TypographyVariant.Body1);
                content.AddAttribute(135, "ChildContent", (RenderFragment)(text =>
                    text.AddMarkupContent(136, "这是一个对话框的内容区域。你可以在这里放置任何 Blazor 组件或 HTML 内容。")));
                content.CloseComponent();

                content.OpenElement(138, "div");
                content.AddAttribute(139, "class", "sx-dialog-input");
                content.OpenComponent<SxInput>(141);
                content.AddComponentParameter(142, "Label", "反馈意见");
                content.AddComponentParameter(143, "Placeholder", "请输入您的反馈...");
                content.AddComponentParameter(144, "Fluid", "true");
                content.CloseComponent();
                content.CloseElement();
            }));
            board.CloseComponent();

            board.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// One open flag per sample scenario. Each is read by the matching page-level SxDialog in
    /// BuildRenderTree and set to true by the matching Render*Effect button.
    /// </summary>
    private bool _showcaseDefaultOpen;
    private bool _showcaseNonModalOpen;
    private bool _showcaseAlertOpen;
    private bool _showcaseScrollOpen;
    private bool _showcaseActionsOpen;
    private bool _showcaseFormOpen;

    /// <summary>
    /// A vertical stack of six scenario groups. Each group pairs an Effect fragment, a single
    /// opening button, with the static code text for that scenario.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(145);
        builder.AddComponentParameter(146, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(147, "Gap", ControlSize.XLarge);
        builder.AddAttribute(148, "ChildContent", (RenderFragment)(stack =>
        {
            // The Title, Effect and Code for each group must describe the same scenario. Nothing
            // links them except their placement side by side here.
            stack.OpenComponent<WorkbenchScenarioGroup>(149);
            stack.AddComponentParameter(150, "Title", "默认用法");
            stack.AddComponentParameter(151, "Effect", RenderDefaultEffect);
            stack.AddComponentParameter(152, "Code", _defaultCode);
            stack.AddComponentParameter(153, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(155);
            stack.AddComponentParameter(156, "Title", "非模态");
            stack.AddComponentParameter(157, "Effect", RenderNonModalEffect);
            stack.AddComponentParameter(158, "Code", _nonModalCode);
            stack.AddComponentParameter(159, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(161);
            stack.AddComponentParameter(162, "Title", "警告");
            stack.AddComponentParameter(163, "Effect", RenderAlertEffect);
            stack.AddComponentParameter(164, "Code", _alertCode);
            stack.AddComponentParameter(165, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(167);
            stack.AddComponentParameter(168, "Title", "滚动内容");
            stack.AddComponentParameter(169, "Effect", RenderScrollEffect);
            stack.AddComponentParameter(170, "Code", _scrollCode);
            stack.AddComponentParameter(171, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(173);
            stack.AddComponentParameter(174, "Title", "操作按钮");
            stack.AddComponentParameter(175, "Effect", RenderActionsEffect);
            stack.AddComponentParameter(176, "Code", _actionsCode);
            stack.AddComponentParameter(177, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(179);
            stack.AddComponentParameter(180, "Title", "带表单");
            stack.AddComponentParameter(181, "Effect", RenderFormEffect);
            stack.AddComponentParameter(182, "Code", _formCode);
            stack.AddComponentParameter(183, "Language", "razor");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Each Effect fragment only sets its own flag. The dialog it opens is rendered at page level,
    /// and it shows up because the receiver `this` re-renders the page after the click.
    /// </summary>
    private RenderFragment RenderDefaultEffect => builder =>
    {
        builder.OpenComponent<SxButton>(184);
        builder.AddComponentParameter(185, "Appearance", ButtonAppearance.Primary);
        builder.AddComponentParameter(186, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _showcaseDefaultOpen = true));
        builder.AddAttribute(187, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(188, "打开对话框")));
        builder.CloseComponent();
    };

    private RenderFragment RenderNonModalEffect => builder =>
    {
        builder.OpenComponent<SxButton>(189);
        // The default scenario's button is Primary. The other five use Secondary.
        builder.AddComponentParameter(190, "Appearance", ButtonAppearance.Secondary);
        builder.AddComponentParameter(191, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _showcaseNonModalOpen = true));
        builder.AddAttribute(192, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(193, "打开非模态对话框")));
        builder.CloseComponent();
    };

    private RenderFragment RenderAlertEffect => builder =>
    {
        builder.OpenComponent<SxButton>(194);
        builder.AddComponentParameter(195, "Appearance", ButtonAppearance.Secondary);
        builder.AddComponentParameter(196, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _showcaseAlertOpen = true));
        builder.AddAttribute(197, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(198, "打开警告对话框")));
        builder.CloseComponent();
    };

    private RenderFragment RenderScrollEffect => builder =>
    {
        builder.OpenComponent<SxButton>(199);
        builder.AddComponentParameter(200, "Appearance", ButtonAppearance.Secondary);
        builder.AddComponentParameter(201, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _showcaseScrollOpen = true));
        builder.AddAttribute(202, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(203, "打开滚动内容对话框")));
        builder.CloseComponent();
    };

    private RenderFragment RenderActionsEffect => builder =>
    {
        builder.OpenComponent<SxButton>(204);
        builder.AddComponentParameter(205, "Appearance", ButtonAppearance.Secondary);
        builder.AddComponentParameter(206, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _showcaseActionsOpen = true));
        builder.AddAttribute(207, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(208, "打开操作按钮对话框")));
        builder.CloseComponent();
    };

    private RenderFragment RenderFormEffect => builder =>
    {
        builder.OpenComponent<SxButton>(209);
        builder.AddComponentParameter(210, "Appearance", ButtonAppearance.Secondary);
        builder.AddComponentParameter(211, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _showcaseFormOpen = true));
        builder.AddAttribute(212, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(213, "打开带表单对话框")));
        builder.CloseComponent();
    };

    /// <summary>
    /// Rebuilds the three display strings from the current fields. Every field that can change must
    /// be followed by a call to this method, or the playground keeps showing the old text.
    /// </summary>
    private void UpdateSnippets()
    {
        // The HTML and config previews are fixed placeholder strings, whatever the dialog settings
        // are.
        _htmlSnippet = "<!-- HTML preview not available for SxDialog -->";
        _configSnippet = "No additional config preview.";
        
        // Visible is written only when true and is otherwise left out entirely.
        var visibleAttr = _visible ? " Visible=\"true\"" : "";
        // String attributes are omitted when null or empty and interpolated as they are otherwise.
        // Size and the three booleans are always written.
        var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";
        var sizeAttr = $" Size=\"ControlSize.{_size}\"";
        // Modal, ShowDismiss and TrapFocus are always written, as either "true" or "false".
        var modalAttr = _modal ? " Modal=\"true\"" : " Modal=\"false\"";
        var showDismissAttr = _showDismiss ? " ShowDismiss=\"true\"" : " ShowDismiss=\"false\"";
        var trapFocusAttr = _trapFocus ? " TrapFocus=\"true\"" : " TrapFocus=\"false\"";
        var widthAttr = string.IsNullOrEmpty(_width) ? "" : $" Width=\"{_width}\"";
        var heightAttr = string.IsNullOrEmpty(_height) ? "" : $" Height=\"{_height}\"";
        var primaryActionAttr = string.IsNullOrEmpty(_primaryAction) ? "" : $" PrimaryAction=\"{_primaryAction}\"";
        var secondaryActionAttr = string.IsNullOrEmpty(_secondaryAction) ? "" : $" SecondaryAction=\"{_secondaryAction}\"";
        var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";

        // With the starting values this produces `<SxDialog Title="提交反馈" Size="Large" Modal="true"
        // ShowDismiss="true" TrapFocus="true" Width="500px" PrimaryAction="确定"
        // SecondaryAction="取消">`. Visible, Height, Id, Class and Style are dropped because they
        // are false or empty. The body is always the same fixed typography line.
        _currentCode = $"<SxDialog{visibleAttr}{titleAttr}{sizeAttr}{modalAttr}{showDismissAttr}{trapFocusAttr}{widthAttr}{heightAttr}{primaryActionAttr}{secondaryActionAttr}{idAttr}{classAttr}{styleAttr}>\n    <SxTypography>对话框内容</SxTypography>\n</SxDialog>";
    }

    /// <summary>
    /// VisibleChanged handler for the live preview. It keeps _visible in step with the dialog's own
    /// open and close actions, so that the next render does not pass a stale value.
    /// </summary>
    private Task HandleVisibleChanged(bool value)
    {
        _visible = value;
        // Regenerates the code so that the Visible attribute appears or disappears to match the
        // dialog's state.
        UpdateSnippets();
        return Task.CompletedTask;
    }
}
