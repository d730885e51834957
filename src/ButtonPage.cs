/*
 * Renders the documentation page for the button control: a header, a column of fixed usage
 * examples, and a live preview driven by a property panel. The fields hold the current panel
 * state, and both the preview fragment and the two markup snippets read them. OnInitialized builds
 * the panel's property list from the field defaults and then computes the snippets, so the first
 * render already has text to show. Each panel edit goes to HandleUpdate, which writes one field
 * and recomputes the snippets. Because the callback targets this page, Blazor then re-renders it,
 * and the playground receives the fresh preview and snippet strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using BrinoRex.Blazor.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// The route makes this page reachable at that path. The class derives from ComponentBase and
/// builds its whole UI in BuildRenderTree and the RenderFragment properties below, rather than from
/// a markup template.
/// </summary>
[Route("/components/SxButton")]
public class ButtonPage : ComponentBase
{
    [Inject] private IJSRuntime JS { get; set; } = null!;

    /// <summary>
    /// Each of these fields backs one panel property with a matching Id. Their initial values feed
    /// three places: the panel's starting values, the first preview, and the first snippets.
    /// Changing a default here keeps all three consistent.
    /// </summary>
    private ButtonAppearance _appearance = ButtonAppearance.Accent;
    private ButtonShape _shape = ButtonShape.Rounded;
    private ControlSize _size = ControlSize.Medium;
    /// <summary>
    /// When this is empty or whitespace, the preview renders no child content and the HTML snippet
    /// drops its text attribute. The Razor snippet still writes this value on its own line.
    /// </summary>
    private string _text = "确认提交";
    private bool _loading;
    private bool _disabled;
    /// <summary>
    /// Because this starts non-empty, both snippets include a start icon from the first render.
    /// </summary>
    private string _iconStart = "check";
    private string _iconEnd = "";
    private IconStyle _iconStyle = IconStyle.Regular;
    private bool _fluid;
    private string _backgroundColor = "";
    private string _color = "";
    private bool _autofocus;
    private bool _required;
    /// <summary>
    /// This starts non-empty, so LoadingText appears in both snippets even while _loading is false.
    /// </summary>
    private string _loadingText = "发送中...";
    private bool _stopPropagation;
    /// <summary>
    /// This starts as the enum's zero value. The panel dropdown and the Razor snippet both show its
    /// ToString name.
    /// </summary>
    private SxButtonType _type;
    private string _ariaLabel = "";
    private string _href = "";
    private string _target = "";
    private string _action = "";
    private string _value = "";
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    /// <summary>
    /// This stays null until the first tabIndex edit. Until then the panel displays 0 and the Razor
    /// snippet leaves TabIndex out. After any edit it holds a number, because Convert.ToInt32 turns
    /// null into 0.
    /// </summary>
    private int? _tabIndex;
    private string _accessKey = "";

    /// <summary>
    /// OnInitialized replaces this list, and the playground receives the same instance on every
    /// render. HandleUpdate never writes edited values back into its entries.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// Passed to the playground as CodeLanguage. The shown code never assigns it again, so the
    /// current-code panel is always labelled Razor.
    /// </summary>
    private string _codeLang = "razor";

    /// <summary>
    /// _htmlSnippet and _currentCode are plain strings copied into the playground's parameters on
    /// each render. Only UpdateSnippets writes them, so it must run before any render that should
    /// show new values.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";

    /// <summary>
    /// The example snippets are verbatim strings, where a doubled quote yields one quote character.
    /// Trim removes the newline after the opening @". Each string is only displayed beside its
    /// Render* fragment and is not derived from it, so a change to an example has to be made in
    /// both places.
    /// </summary>
    private readonly string _defaultCode = @"
<SxButton Appearance=""ButtonAppearance.Accent"">确认提交</SxButton>".Trim();

    private readonly string _appearanceCode = @"
<SxButton Appearance=""ButtonAppearance.Accent"">Accent</SxButton>
<SxButton Appearance=""ButtonAppearance.Neutral"">Neutral</SxButton>
<SxButton Appearance=""ButtonAppearance.Outline"">Outline</SxButton>
<SxButton Appearance=""ButtonAppearance.Lightweight"">Lightweight</SxButton>
<SxButton Appearance=""ButtonAppearance.Stealth"">Stealth</SxButton>".Trim();

    private readonly string _shapeCode = @"
<SxButton Shape=""ButtonShape.Rounded"">Rounded</SxButton>
<SxButton Shape=""ButtonShape.Circular"">Circular</SxButton>
<SxButton Shape=""ButtonShape.Circular"" IconStart=""plus"" />
<SxButton Shape=""ButtonShape.Square"">Square</SxButton>".Trim();

    private readonly string _iconCode = @"
<SxButton IconStart=""check"">前置图标</SxButton>
<SxButton IconEnd=""chevron-right"">后置图标</SxButton>
<SxButton IconStart=""download"" IconEnd=""chevron-down"">双侧图标</SxButton>
<SxButton IconStart=""gear"" Appearance=""ButtonAppearance.Outline"" />".Trim();

    private readonly string _sizeCode = @"
<SxButton Size=""ControlSize.Small"">Small</SxButton>
<SxButton Size=""ControlSize.Medium"">Medium</SxButton>
<SxButton Size=""ControlSize.Large"">Large</SxButton>".Trim();

    private readonly string _disabledCode = @"
<SxButton Appearance=""ButtonAppearance.Accent"" Disabled=""true"">Accent</SxButton>
<SxButton Appearance=""ButtonAppearance.Outline"" Disabled=""true"">Outline</SxButton>
<SxButton Appearance=""ButtonAppearance.Lightweight"" Disabled=""true"">Lightweight</SxButton>".Trim();

    private readonly string _loadingCode = @"
<SxButton Loading=""true"" LoadingText=""发送中..."">发送</SxButton>
<SxButton Loading=""true"" Appearance=""ButtonAppearance.Outline"">加载中</SxButton>".Trim();

    private readonly string _fluidCode = @"
<SxButton Fluid=""true"" Appearance=""ButtonAppearance.Accent"">全宽按钮</SxButton>
<SxButton Fluid=""true"" Appearance=""ButtonAppearance.Outline"">全宽按钮</SxButton>".Trim();

    /// <summary>
    /// Nests the page as header, then a section containing a page box containing the playground.
    /// The integer passed to each call is a sequence number that Blazor's diff uses to match frames
    /// between renders. Each number must stay fixed for its call site and increase in source order
    /// within a fragment, so none of them should be computed or reordered.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The page header takes only a fixed title and description. It does not depend on panel
        // state.
        __builder.OpenComponent<BrinoRex.Blazor.Components.SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxButton (按钮)");
        __builder.AddComponentParameter(2, "Description", "最基础的交互组件，遵循 Fluent UI Blazor API 规范，支持物理 1:1 纯图标锁定。");
        __builder.CloseComponent();

        // Inserts a literal whitespace markup node between the header and the section.
        __builder.AddMarkupContent(3, "\n\n");

        __builder.OpenComponent<BrinoRex.Blazor.Components.SxSection>(4);
        __builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(6, "Fill", true);
        // ChildContent lambdas are not run here. Each one runs when its parent component renders
        // its content, so the section and the page box decide when the playground is built.
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxPageBox>(8);
            __builder2.AddComponentParameter(9, "Fill", true);
            __builder2.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            __builder2.AddComponentParameter(11, "EnableSafeArea", false);
            __builder2.AddAttribute(12, "ChildContent", (RenderFragment)(__builder3 =>
            {
                // The playground receives everything the page provides: two fragments (the
                // examples and the live preview), three strings (HTML, config and current code),
                // the code language, the panel groups, and the edit callback.
                __builder3.OpenComponent<BrinoRex.App.Components.SxComponentPlayground>(13);
                __builder3.AddComponentParameter(14, "ComponentName", "SxButton");
                // Reading these properties creates a fresh delegate each time. The delegate reads
                // the fields only when the playground invokes it, so the preview always reflects
                // the values at that render.
                __builder3.AddComponentParameter(15, "Showcase", RenderShowcase);
                __builder3.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // The snippet strings are passed by value as of this render. Edits reach the
                // playground only because HandleUpdate recomputes these strings before the
                // re-render that the callback triggers.
                __builder3.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                __builder3.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                __builder3.AddComponentParameter(19, "CurrentCode", _currentCode);
                __builder3.AddComponentParameter(20, "CodeLanguage", _codeLang);
                __builder3.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // The callback is created with this page as its receiver, so after HandleUpdate
                // returns, Blazor re-renders this page. That re-render passes the updated preview
                // and snippets down. HandleUpdate is synchronous, so it is wrapped in an Action.
                __builder3.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>(this, new Action<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>(HandleUpdate)));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Runs once, before the first render. It builds five panel groups whose property Ids must
    /// match the case labels in HandleUpdate exactly; an Id without a case is shown but ignored.
    /// Dropdown options come from Enum.GetNames, so any option the user picks parses back with
    /// Enum.Parse. Each Value is copied from its field at this moment.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new()
        {
            new() {
                // Titles and labels are display text only. The Id alone ties a panel entry to a
                // field. The additionalAttributes and onClick entries are read-only and have no
                // case in HandleUpdate.
                Title = "外观配置",
                Properties = new()
                {
                    new() { Id = "text", Label = "按钮文字", Type = SxPropertyInspector.PropertyType.String, Value = _text },
                    new() { Id = "type", Label = "类型 (Type)", Type = SxPropertyInspector.PropertyType.Dropdown, Value = _type.ToString(), Options = Enum.GetNames<SxButtonType>().ToList() },
                    new() { Id = "appearance", Label = "风格 (Appearance)", Type = SxPropertyInspector.PropertyType.Dropdown, Value = _appearance.ToString(), Options = Enum.GetNames<ButtonAppearance>().ToList() },
                    new() { Id = "size", Label = "尺寸 (Size)", Type = SxPropertyInspector.PropertyType.Dropdown, Value = _size.ToString(), Options = Enum.GetNames<ControlSize>().ToList() },
                    new() { Id = "shape", Label = "形状 (Shape)", Type = SxPropertyInspector.PropertyType.Dropdown, Value = _shape.ToString(), Options = Enum.GetNames<ButtonShape>().ToList() },
                    new() { Id = "iconStart", Label = "前置图标", Type = SxPropertyInspector.PropertyType.String, Value = _iconStart },
                    new() { Id = "iconEnd", Label = "后置图标", Type = SxPropertyInspector.PropertyType.String, Value = _iconEnd },
                    new() { Id = "iconStyle", Label = "图标风格 (IconStyle)", Type = SxPropertyInspector.PropertyType.Dropdown, Value = _iconStyle.ToString(), Options = Enum.GetNames<IconStyle>().ToList() },
                    new() { Id = "backgroundColor", Label = "背景颜色", Type = SxPropertyInspector.PropertyType.String, Value = _backgroundColor },
                    new() { Id = "color", Label = "文字颜色", Type = SxPropertyInspector.PropertyType.String, Value = _color }
                }
            },
            new() {
                Title = "状态与布局",
                Properties = new()
                {
                    new() { Id = "loading", Label = "加载中 (Loading)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _loading },
                    new() { Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled },
                    new() { Id = "fluid", Label = "流式宽度 (Fluid)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _fluid },
                    new() { Id = "autofocus", Label = "自动聚焦", Type = SxPropertyInspector.PropertyType.Boolean, Value = _autofocus },
                    new() { Id = "required", Label = "必填 (Required)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _required },
                    new() { Id = "loadingText", Label = "加载文案 (LoadingText)", Type = SxPropertyInspector.PropertyType.String, Value = _loadingText },
                    new() { Id = "stopPropagation", Label = "阻止冒泡 (StopPropagation)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _stopPropagation }
                }
            },
            new() {
                Title = "链接与无障碍",
                Properties = new()
                {
                    new() { Id = "href", Label = "链接地址 (Href)", Type = SxPropertyInspector.PropertyType.String, Value = _href },
                    new() { Id = "target", Label = "链接目标 (Target)", Type = SxPropertyInspector.PropertyType.String, Value = _target },
                    new() { Id = "ariaLabel", Label = "无障碍标签 (AriaLabel)", Type = SxPropertyInspector.PropertyType.String, Value = _ariaLabel }
                }
            },
            new() {
                Title = "表单与扩展",
                Properties = new()
                {
                    new() { Id = "value", Label = "原始值 (Value)", Type = SxPropertyInspector.PropertyType.String, Value = _value },
                    new() { Id = "action", Label = "操作标识 (Action)", Type = SxPropertyInspector.PropertyType.String, Value = _action }
                }
            },
            new() {
                Title = "基础属性 (继承)",
                Properties = new()
                {
                    new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                    new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                    new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                    new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                    new() { Id = "tabIndex", Label = "TabIndex", Type = SxPropertyInspector.PropertyType.Number, Value = _tabIndex ?? 0 },
                    new() { Id = "accessKey", Label = "AccessKey", Type = SxPropertyInspector.PropertyType.String, Value = _accessKey },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Not supported", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." },
                    new() { Id = "onClick", Label = "OnClick (Event)", Type = SxPropertyInspector.PropertyType.String, Value = "EventCallback", IsReadOnly = true, Hint = "Event callbacks are not editable in inspector." }
                }
            }
        };
        // Computes the snippets from the field defaults so the first BuildRenderTree passes real
        // HTML and Razor text. Without this call, both previews would start as empty strings and
        // stay that way until the first edit.
        UpdateSnippets();
    }

    /// <summary>
    /// Receives one panel edit, identified by Id, and copies its Value into the matching field with
    /// the conversion that field needs. It then recomputes the snippets. The preview needs no
    /// separate step, because RenderBlazor reads the fields when the re-render invokes it.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // An Id with no case, such as either read-only entry, leaves every field unchanged.
        // UpdateSnippets still runs afterwards, which rebuilds the same strings.
        switch (args.Id)
        {
            // String properties accept any object through ToString, and a null Value becomes an
            // empty string. That empty string then drops the matching optional attribute from the
            // snippets.
            case "text": _text = args.Value?.ToString() ?? ""; break;
            // Enum.Parse is case-sensitive and throws ArgumentException for text that is not a
            // member name, so the incoming value must be one of the names offered in the dropdown.
            // Only a null Value uses the literal fallback in the call.
            case "type": _type = Enum.Parse<SxButtonType>(args.Value?.ToString() ?? "Button"); break;
            case "appearance": _appearance = Enum.Parse<ButtonAppearance>(args.Value?.ToString() ?? "Accent"); break;
            case "size": _size = Enum.Parse<ControlSize>(args.Value?.ToString() ?? "Medium"); break;
            case "shape": _shape = Enum.Parse<ButtonShape>(args.Value?.ToString() ?? "Rounded"); break;
            case "iconStart": _iconStart = args.Value?.ToString() ?? ""; break;
            case "iconEnd": _iconEnd = args.Value?.ToString() ?? ""; break;
            case "iconStyle": _iconStyle = Enum.Parse<IconStyle>(args.Value?.ToString() ?? "Regular"); break;
            case "backgroundColor": _backgroundColor = args.Value?.ToString() ?? ""; break;
            case "color": _color = args.Value?.ToString() ?? ""; break;
            // Boolean properties must deliver a boxed bool or null, with null meaning false.
            // Unboxing any other type, such as the string "true", throws InvalidCastException.
            case "loading": _loading = (bool)(args.Value ?? false); break;
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "fluid": _fluid = (bool)(args.Value ?? false); break;
            case "autofocus": _autofocus = (bool)(args.Value ?? false); break;
            case "required": _required = (bool)(args.Value ?? false); break;
            case "loadingText": _loadingText = args.Value?.ToString() ?? ""; break;
            case "stopPropagation": _stopPropagation = (bool)(args.Value ?? false); break;
            case "href": _href = args.Value?.ToString() ?? ""; break;
            case "target": _target = args.Value?.ToString() ?? ""; break;
            case "ariaLabel": _ariaLabel = args.Value?.ToString() ?? ""; break;
            case "value": _value = args.Value?.ToString() ?? ""; break;
            case "action": _action = args.Value?.ToString() ?? ""; break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
            // Convert.ToInt32 maps null to 0 and parses strings using the current culture. It
            // rounds fractional numbers to the nearest even integer: 2.5 becomes 2 and 3.5 becomes
            // 4. The result is never null, so once this case runs, the Razor snippet always
            // includes TabIndex.
            case "tabIndex": _tabIndex = Convert.ToInt32(args.Value); break;
            case "accessKey": _accessKey = args.Value?.ToString() ?? ""; break;
        }
        // Runs after the switch so the snippets describe the field just written. The re-render
        // triggered by the EventCallback then delivers them.
        UpdateSnippets();
    }

    /// <summary>
    /// Builds the live preview: one button inside an artboard, with every panel field passed as a
    /// parameter. Nothing here is cached, so each invocation reflects the current field values.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<BrinoRex.Blazor.Components.SxArtboard>(0);
        // The artboard is told that its content is a component. That value is the only artboard
        // setting this page passes.
        __builder.AddAttribute(1, "ContentMode", (object)ArtboardContentMode.Component);
        __builder.AddAttribute(2, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxButton>(3);
            // AddAttribute matches these names to the button's parameters by string when the
            // button receives them, with no build-time check. A misspelled name is therefore only
            // caught at run time, and each name must match the button's parameter exactly.
            __builder2.AddAttribute(4, "Type", (object)_type);
            __builder2.AddAttribute(5, "Appearance", (object)_appearance);
            __builder2.AddAttribute(6, "Size", (object)_size);
            __builder2.AddAttribute(7, "Shape", (object)_shape);
            __builder2.AddAttribute(8, "Loading", _loading);
            __builder2.AddAttribute(9, "Disabled", _disabled);
            __builder2.AddAttribute(10, "IconStart", _iconStart);
            __builder2.AddAttribute(11, "IconEnd", _iconEnd);
            __builder2.AddAttribute(12, "IconStyle", (object)_iconStyle);
            __builder2.AddAttribute(13, "Fluid", _fluid);
            __builder2.AddAttribute(14, "BackgroundColor", _backgroundColor);
            __builder2.AddAttribute(15, "Color", _color);
            __builder2.AddAttribute(16, "Autofocus", _autofocus);
            __builder2.AddAttribute(17, "Required", _required);
            __builder2.AddAttribute(18, "LoadingText", _loadingText);
            __builder2.AddAttribute(19, "StopPropagation", _stopPropagation);
            __builder2.AddAttribute(20, "Href", _href);
            __builder2.AddAttribute(21, "Target", _target);
            __builder2.AddAttribute(22, "AriaLabel", _ariaLabel);
            __builder2.AddAttribute(23, "Value", _value);
            __builder2.AddAttribute(24, "Action", _action);
            __builder2.AddAttribute(25, "Id", _id);
            __builder2.AddAttribute(26, "Class", _class);
            __builder2.AddAttribute(27, "Style", _style);
            __builder2.AddAttribute(28, "Title", _title);
            // Passed as a boxed nullable int, so the button receives null until the first tabIndex
            // edit sets a number.
            __builder2.AddAttribute(29, "TabIndex", (object)_tabIndex);
            __builder2.AddAttribute(30, "AccessKey", _accessKey);
            // Child content is attached only for text with visible characters. For example, a text
            // of three spaces leaves the button with no content, so a preview with a start icon
            // shows an icon-only button.
            if (!string.IsNullOrWhiteSpace(_text))
            {
                __builder2.AddAttribute(31, "ChildContent", (RenderFragment)(__builder3 =>
                {
                    // AddContent inserts the typed text as a text node, so characters such as <
                    // appear literally instead of being parsed as markup.
                    __builder3.AddContent(32, _text);
                }));
            }
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Lays out the eight fixed examples in a vertical stack. Each scenario group pairs a live
    /// Effect fragment with the static Code string shown beside it, always labelled as Razor. None
    /// of these examples read the panel fields, so edits never change them.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        // This fragment starts its sequence numbers at 23. The numbers only need to be fixed and
        // ascending within this fragment; they do not have to be unique across different
        // fragments.
        __builder.OpenComponent<BrinoRex.Blazor.Components.SxStack>(23);
        __builder.AddComponentParameter(24, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(25, "Gap", ControlSize.Large);
        __builder.AddAttribute(26, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(27);
            __builder2.AddComponentParameter(28, "Title", "默认用法");
            __builder2.AddComponentParameter(29, "Effect", RenderDefault);
            __builder2.AddComponentParameter(30, "Code", _defaultCode);
            __builder2.AddComponentParameter(31, "Language", "razor");
            __builder2.CloseComponent();
            // The whitespace markup between groups is a literal text node. It keeps the same
            // spacing on every render and carries its own sequence number.
            __builder2.AddMarkupContent(32, "\n            ");
            __builder2.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(33);
            __builder2.AddComponentParameter(34, "Title", "外观样式");
            __builder2.AddComponentParameter(35, "Effect", RenderAppearance);
            __builder2.AddComponentParameter(36, "Code", _appearanceCode);
            __builder2.AddComponentParameter(37, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(38, "\n            ");
            __builder2.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(39);
            __builder2.AddComponentParameter(40, "Title", "形状");
            __builder2.AddComponentParameter(41, "Effect", RenderShape);
            __builder2.AddComponentParameter(42, "Code", _shapeCode);
            __builder2.AddComponentParameter(43, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(44, "\n            ");
            __builder2.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(45);
            __builder2.AddComponentParameter(46, "Title", "图标");
            __builder2.AddComponentParameter(47, "Effect", RenderIcon);
            __builder2.AddComponentParameter(48, "Code", _iconCode);
            __builder2.AddComponentParameter(49, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(50, "\n            ");
            __builder2.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(51);
            __builder2.AddComponentParameter(52, "Title", "尺寸");
            __builder2.AddComponentParameter(53, "Effect", RenderSize);
            __builder2.AddComponentParameter(54, "Code", _sizeCode);
            __builder2.AddComponentParameter(55, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(56, "\n            ");
            __builder2.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(57);
            __builder2.AddComponentParameter(58, "Title", "禁用状态");
            __builder2.AddComponentParameter(59, "Effect", RenderDisabled);
            __builder2.AddComponentParameter(60, "Code", _disabledCode);
            __builder2.AddComponentParameter(61, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(62, "\n            ");
            __builder2.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(63);
            __builder2.AddComponentParameter(64, "Title", "加载状态");
            __builder2.AddComponentParameter(65, "Effect", RenderLoading);
            __builder2.AddComponentParameter(66, "Code", _loadingCode);
            __builder2.AddComponentParameter(67, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(68, "\n            ");
            __builder2.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(69);
            __builder2.AddComponentParameter(70, "Title", "流式宽度");
            __builder2.AddComponentParameter(71, "Effect", RenderFluid);
            __builder2.AddComponentParameter(72, "Code", _fluidCode);
            __builder2.AddComponentParameter(73, "Language", "razor");
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Shows one accent button with fixed text, matching the code in _defaultCode. AddMarkupContent
    /// is used because the label is a constant, not user input.
    /// </summary>
    private RenderFragment RenderDefault => __builder =>
    {
        __builder.OpenComponent<BrinoRex.Blazor.Components.SxButton>(74);
        __builder.AddComponentParameter(75, "Appearance", ButtonAppearance.Accent);
        __builder.AddAttribute(76, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.AddMarkupContent(77, "确认提交");
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Shows one button for each of five appearances, in a horizontal stack that can wrap. Each
    /// label is the appearance's name.
    /// </summary>
    private RenderFragment RenderAppearance => __builder =>
    {
        __builder.OpenComponent<BrinoRex.Blazor.Components.SxStack>(78);
        __builder.AddComponentParameter(79, "Orientation", StackOrientation.Horizontal);
        __builder.AddComponentParameter(80, "Wrap", true);
        __builder.AddComponentParameter(81, "Gap", ControlSize.Small);
        __builder.AddAttribute(82, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxButton>(83);
            __builder2.AddComponentParameter(84, "Appearance", ButtonAppearance.Accent);
            __builder2.AddAttribute(85, "ChildContent", (RenderFragment)(__builder3 =>
            {
                // AddContent writes each label as plain text. Unlike the fixed labels elsewhere,
                // these labels are not inserted as markup.
                __builder3.AddContent(86, "Accent");
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(87, "\n            ");
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxButton>(88);
            __builder2.AddComponentParameter(89, "Appearance", ButtonAppearance.Neutral);
            __builder2.AddAttribute(90, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.AddContent(91, "Neutral");
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(92, "\n            ");
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxButton>(93);
            __builder2.AddComponentParameter(94, "Appearance", ButtonAppearance.Outline);
            __builder2.AddAttribute(95, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.AddContent(96, "Outline");
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(97, "\n            ");
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxButton>(98);
            __builder2.AddComponentParameter(99, "Appearance", ButtonAppearance.Lightweight);
            __builder2.AddAttribute(100, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.AddContent(101, "Lightweight");
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(102, "\n            ");
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxButton>(103);
            __builder2.AddComponentParameter(104, "Appearance", ButtonAppearance.Stealth);
            __builder2.AddAttribute(105, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.AddContent(106, "Stealth");
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Shows rounded, circular and square buttons. The third button is circular with a start icon
    /// and no child content. Because it has no visible text, its AriaLabel supplies the name
    /// assistive technology reads.
    /// </summary>
    private RenderFragment RenderShape => __builder =>
    {
        __builder.OpenComponent<BrinoRex.Blazor.Components.SxStack>(107);
        __builder.AddComponentParameter(108, "Orientation", StackOrientation.Horizontal);
        __builder.AddComponentParameter(109, "Wrap", true);
        __builder.AddComponentParameter(110, "Gap", ControlSize.Small);
        __builder.AddComponentParameter(111, "VerticalAlignment", VerticalAlignment.Center);
        __builder.AddAttribute(112, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxButton>(113);
            __builder2.AddComponentParameter(114, "Shape", ButtonShape.Rounded);
            __builder2.AddAttribute(115, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.AddContent(116, "Rounded");
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(117, "\n            ");
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxButton>(118);
            __builder2.AddComponentParameter(119, "Shape", ButtonShape.Circular);
            __builder2.AddAttribute(120, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.AddContent(121, "Circular");
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(122, "\n            ");
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxButton>(123);
            __builder2.AddComponentParameter(124, "Shape", ButtonShape.Circular);
            __builder2.AddComponentParameter(125, "IconStart", "plus");
            __builder2.AddComponentParameter(126, "AriaLabel", "新增");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(127, "\n            ");
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxButton>(128);
            __builder2.AddComponentParameter(129, "Shape", ButtonShape.Square);
            __builder2.AddAttribute(130, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.AddContent(131, "Square");
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Shows four buttons: a start icon, an end icon, icons on both sides, and an outline button
    /// with only an icon. That last button again relies on AriaLabel for its accessible name.
    /// </summary>
    private RenderFragment RenderIcon => __builder =>
    {
        __builder.OpenComponent<BrinoRex.Blazor.Components.SxStack>(132);
        __builder.AddComponentParameter(133, "Orientation", StackOrientation.Horizontal);
        __builder.AddComponentParameter(134, "Wrap", true);
        __builder.AddComponentParameter(135, "Gap", ControlSize.Small);
        __builder.AddAttribute(136, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxButton>(137);
            __builder2.AddComponentParameter(138, "IconStart", "check");
            __builder2.AddAttribute(139, "ChildContent", (RenderFragment)(__builder3 =>
            {
                // Labels in this fragment are constant text, so they are inserted with
                // AddMarkupContent rather than encoded through AddContent.
                __builder3.AddMarkupContent(140, "前置图标");
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(141, "\n            ");
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxButton>(142);
            __builder2.AddComponentParameter(143, "IconEnd", "chevron-right");
            __builder2.AddAttribute(144, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.AddMarkupContent(145, "后置图标");
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(146, "\n            ");
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxButton>(147);
            __builder2.AddComponentParameter(148, "IconStart", "download");
            __builder2.AddComponentParameter(149, "IconEnd", "chevron-down");
            __builder2.AddAttribute(150, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.AddMarkupContent(151, "双侧图标");
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(152, "\n            ");
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxButton>(153);
            __builder2.AddComponentParameter(154, "IconStart", "gear");
            __builder2.AddComponentParameter(155, "Appearance", ButtonAppearance.Outline);
            __builder2.AddComponentParameter(156, "AriaLabel", "设置");
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Shows the three sizes from small to large in one wrapping row with centered vertical
    /// alignment.
    /// </summary>
    private RenderFragment RenderSize => __builder =>
    {
        __builder.OpenComponent<BrinoRex.Blazor.Components.SxStack>(157);
        __builder.AddComponentParameter(158, "Orientation", StackOrientation.Horizontal);
        __builder.AddComponentParameter(159, "Wrap", true);
        __builder.AddComponentParameter(160, "Gap", ControlSize.Small);
        __builder.AddComponentParameter(161, "VerticalAlignment", VerticalAlignment.Center);
        __builder.AddAttribute(162, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxButton>(163);
            __builder2.AddComponentParameter(164, "Size", ControlSize.Small);
            __builder2.AddAttribute(165, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.AddContent(166, "Small");
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(167, "\n            ");
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxButton>(168);
            __builder2.AddComponentParameter(169, "Size", ControlSize.Medium);
            __builder2.AddAttribute(170, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.AddContent(171, "Medium");
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(172, "\n            ");
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxButton>(173);
            __builder2.AddComponentParameter(174, "Size", ControlSize.Large);
            __builder2.AddAttribute(175, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.AddContent(176, "Large");
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Shows three appearances, each with Disabled set to true, so the disabled styling can be
    /// compared across appearances.
    /// </summary>
    private RenderFragment RenderDisabled => __builder =>
    {
        __builder.OpenComponent<BrinoRex.Blazor.Components.SxStack>(177);
        __builder.AddComponentParameter(178, "Orientation", StackOrientation.Horizontal);
        __builder.AddComponentParameter(179, "Wrap", true);
        __builder.AddComponentParameter(180, "Gap", ControlSize.Small);
        __builder.AddAttribute(181, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxButton>(182);
            __builder2.AddComponentParameter(183, "Appearance", ButtonAppearance.Accent);
            __builder2.AddComponentParameter(184, "Disabled", true);
            __builder2.AddAttribute(185, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.AddContent(186, "Accent");
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(187, "\n            ");
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxButton>(188);
            __builder2.AddComponentParameter(189, "Appearance", ButtonAppearance.Outline);
            __builder2.AddComponentParameter(190, "Disabled", true);
            __builder2.AddAttribute(191, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.AddContent(192, "Outline");
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(193, "\n            ");
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxButton>(194);
            __builder2.AddComponentParameter(195, "Appearance", ButtonAppearance.Lightweight);
            __builder2.AddComponentParameter(196, "Disabled", true);
            __builder2.AddAttribute(197, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.AddContent(198, "Lightweight");
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Shows two loading buttons. The first sets its own LoadingText. The second sets none, so it
    /// shows whatever the button renders without a LoadingText.
    /// </summary>
    private RenderFragment RenderLoading => __builder =>
    {
        __builder.OpenComponent<BrinoRex.Blazor.Components.SxStack>(199);
        __builder.AddComponentParameter(200, "Orientation", StackOrientation.Horizontal);
        __builder.AddComponentParameter(201, "Wrap", true);
        __builder.AddComponentParameter(202, "Gap", ControlSize.Small);
        __builder.AddAttribute(203, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxButton>(204);
            __builder2.AddComponentParameter(205, "Loading", true);
            __builder2.AddComponentParameter(206, "LoadingText", "发送中...");
            __builder2.AddAttribute(207, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.AddMarkupContent(208, "发送");
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(209, "\n            ");
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxButton>(210);
            __builder2.AddComponentParameter(211, "Loading", true);
            __builder2.AddComponentParameter(212, "Appearance", ButtonAppearance.Outline);
            __builder2.AddAttribute(213, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.AddMarkupContent(214, "加载中");
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Stacks two Fluid buttons vertically, one accent and one outline, with identical labels.
    /// </summary>
    private RenderFragment RenderFluid => __builder =>
    {
        __builder.OpenComponent<BrinoRex.Blazor.Components.SxStack>(215);
        __builder.AddComponentParameter(216, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(217, "Gap", ControlSize.Small);
        __builder.AddAttribute(218, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxButton>(219);
            __builder2.AddComponentParameter(220, "Fluid", true);
            __builder2.AddComponentParameter(221, "Appearance", ButtonAppearance.Accent);
            __builder2.AddAttribute(222, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.AddMarkupContent(223, "全宽按钮");
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(224, "\n            ");
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxButton>(225);
            __builder2.AddComponentParameter(226, "Fluid", true);
            __builder2.AddComponentParameter(227, "Appearance", ButtonAppearance.Outline);
            __builder2.AddAttribute(228, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.AddMarkupContent(229, "全宽按钮");
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Rebuilds both markup snippets from the current fields alone, so calling it twice in a row
    /// gives the same strings. The HTML form uses lowercased, hyphenated attributes and carries the
    /// text as an attribute. The Razor form uses fully qualified enum values and places the text as
    /// child content.
    /// </summary>
    private void UpdateSnippets()
    {
        // Appearance, shape and size are always present, in this order. Their values are the enum
        // names lowercased with the current culture; for example, ControlSize.Medium becomes
        // "medium".
        var parts = new List<string> { $"appearance=\"{_appearance.ToString().ToLower()}\"", $"shape=\"{_shape.ToString().ToLower()}\"", $"size=\"{_size.ToString().ToLower()}\"" };
        // Optional string attributes are added in a fixed order, and only when they contain a
        // visible character. Values are inserted exactly as typed.
        if (!string.IsNullOrWhiteSpace(_iconStart)) parts.Add($"icon-start=\"{_iconStart}\"");
        if (!string.IsNullOrWhiteSpace(_iconEnd)) parts.Add($"icon-end=\"{_iconEnd}\"");
        if (!string.IsNullOrWhiteSpace(_loadingText)) parts.Add($"loading-text=\"{_loadingText}\"");
        if (!string.IsNullOrWhiteSpace(_href)) parts.Add($"href=\"{_href}\"");
        if (!string.IsNullOrWhiteSpace(_target)) parts.Add($"target=\"{_target}\"");
        if (!string.IsNullOrWhiteSpace(_ariaLabel)) parts.Add($"aria-label=\"{_ariaLabel}\"");
        // The button text goes into the HTML form as a text attribute, not as element content, so
        // the element is always written empty.
        if (!string.IsNullOrWhiteSpace(_text)) parts.Add($"text=\"{_text}\"");
        // Boolean attributes appear only when true and are always written as the string "true". A
        // false value produces no attribute at all.
        if (_fluid) parts.Add("fluid=\"true\"");
        if (_loading) parts.Add("loading=\"true\"");
        if (_disabled) parts.Add("disabled=\"true\"");

        // Joins the parts with single spaces. With the defaults this yields appearance="accent"
        // shape="rounded" size="medium" icon-start="check", then loading-text and text with their
        // default strings, and no boolean attributes.
        _htmlSnippet = $"<sx-button {string.Join(" ", parts)}></sx-button>";

        // Razor Snippet
        string iconStartAttr = string.IsNullOrEmpty(_iconStart) ? "" : $" IconStart=\"{_iconStart}\"";
        // Each Razor fragment starts with a space, so they can be concatenated directly. These
        // checks use IsNullOrEmpty rather than the whitespace test above. For example, an end icon
        // of " " is left out of the HTML snippet but written here as IconEnd=" ".
        string iconEndAttr = string.IsNullOrEmpty(_iconEnd) ? "" : $" IconEnd=\"{_iconEnd}\"";
        // IconStyle has no condition and is always written, even when it holds its default Regular
        // value.
        string iconStyleAttr = $" IconStyle=\"IconStyle.{_iconStyle}\"";
        string fluidAttr = _fluid ? " Fluid=\"true\"" : "";
        string loadingAttr = _loading ? " Loading=\"true\"" : "";
        string dis = _disabled ? " Disabled=\"true\"" : "";
        string loadingTextAttr = string.IsNullOrEmpty(_loadingText) ? "" : $" LoadingText=\"{_loadingText}\"";
        string hrefS = string.IsNullOrEmpty(_href) ? "" : $" Href=\"{_href}\"";
        string tgtS = string.IsNullOrEmpty(_target) ? "" : $" Target=\"{_target}\"";
        string arlS = string.IsNullOrEmpty(_ariaLabel) ? "" : $" AriaLabel=\"{_ariaLabel}\"";
        string valS = string.IsNullOrEmpty(_value) ? "" : $" Value=\"{_value}\"";
        string actS = string.IsNullOrEmpty(_action) ? "" : $" Action=\"{_action}\"";
        string idS = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        string clsS = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        string styS = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        string titS = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";
        // TabIndex is present only after an edit has made _tabIndex non-null. An edit that sends
        // null writes TabIndex="0".
        string tabS = _tabIndex.HasValue ? $" TabIndex=\"{_tabIndex}\"" : "";
        string acsS = string.IsNullOrEmpty(_accessKey) ? "" : $" AccessKey=\"{_accessKey}\"";
        // StopPropagation, like the other booleans here, is written only when true.
        string stpS = _stopPropagation ? " StopPropagation=\"true\"" : "";

        // Type is written on the first line, and Appearance, Shape and Size follow on indented
        // lines. All remaining optional fragments are appended after Size, before the closing
        // bracket. The text sits indented on its own line, so an empty text still leaves that line
        // in place. With the defaults, the Size line ends with IconStart check, IconStyle Regular
        // and the default LoadingText.
        _currentCode = $@"<SxButton Type=""SxButtonType.{_type}""
          Appearance=""ButtonAppearance.{_appearance}"" 
          Shape=""ButtonShape.{_shape}"" 
          Size=""ControlSize.{_size}""{iconStartAttr}{iconEndAttr}{iconStyleAttr}{fluidAttr}{loadingAttr}{dis}{loadingTextAttr}{hrefS}{tgtS}{arlS}{valS}{actS}{idS}{clsS}{styS}{titS}{tabS}{acsS}{stpS}>
    {_text}
</SxButton>";
    }
}
