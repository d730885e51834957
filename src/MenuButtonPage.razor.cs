/*
 * Builds a documentation page for SxMenuButton by hand with RenderTreeBuilder: a header, then a
 * playground that gets a live preview, a gallery of fixed examples, generated Razor code and
 * property-inspector groups. The private fields are the one shared state; OnInitialized seeds the
 * inspector from them, the inspector reports edits to HandleUpdate, which writes the field and
 * rebuilds the code snippet, and the next render feeds both into the playground. Menu picks in the
 * live preview flow through HandleMenuChanged into a rolling five-entry event log drawn beneath
 * the preview. Static helpers emit sections, buttons, items and dividers for the gallery.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// The class derives from ComponentBase and overrides BuildRenderTree itself, so the routed page's
/// markup comes only from the builder calls below.
/// </summary>
[Route("/components/SxMenuButton")]
public class MenuButtonPage : ComponentBase
{
    #region Fields

    /// <summary>
    /// These defaults match the values UpdateSnippets leaves out (Medium size, Auto placement,
    /// Start alignment, menu service on, not disabled). The first snippet therefore shows only
    /// appearance, shape, text and icon.
    /// </summary>
    private string _text = "操作菜单";
    private string _icon = "gear";
    private ButtonAppearance _appearance = ButtonAppearance.Neutral;
    private ButtonShape _shape = ButtonShape.Rounded;
    private ControlSize _size = ControlSize.Medium;
    private bool _disabled = false;
    private MenuPlacement _placement = MenuPlacement.Auto;
    private MenuAlignment _alignment = MenuAlignment.Start;
    private bool _useMenuService = true;

    /// <summary>
    /// The groups are filled once in OnInitialized from the field values at that moment;
    /// HandleUpdate changes the fields but never this list.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    /// <summary>
    /// The code-language tag is never reassigned, so the playground always gets "razor" for the
    /// generated snippet.
    /// </summary>
    private string _codeLang = "razor";
    /// <summary>
    /// Newest entry first, capped at five by LogEvent and rendered in that order by RenderBlazor.
    /// </summary>
    private List<string> _eventLog = new();

    // Basic Properties
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    #endregion

    /// <summary>
    /// Each render passes the current snippet strings and inspector list to SxComponentPlayground.
    /// Because the OnPropertyUpdate callback is bound to this component, the page re-renders after
    /// HandleUpdate, and the playground sees the rebuilt code. RenderShowcase and RenderBlazor are
    /// properties, so each render hands over new delegates that read the latest fields.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxMenuButton (菜单按钮)");
        builder.AddComponentParameter(2, "Description", "SxButton 与 SxMenu 的快捷复合组件，适用于大多数&quot;点击按钮弹出菜单&quot;的场景。");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        builder.AddComponentParameter(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(8);
            section.AddComponentParameter(9, "Fill", true);
            section.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(11, "EnableSafeArea", false);
            section.AddComponentParameter(12, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(13);
                box.AddComponentParameter(14, "ComponentName", "SxMenuButton");
                box.AddComponentParameter(15, "Showcase", RenderShowcase);
                box.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(19, "CurrentCode", _currentCode);
                box.AddComponentParameter(20, "CodeLanguage", _codeLang);
                box.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                box.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Inspector property Ids must equal the case labels in HandleUpdate; an Id without a case
    /// (such as the read-only additionalAttributes entry) changes nothing when edited.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new()
        {
            new()
            {
                Title = "触发器配置",
                Properties = new()
                {
                    new() { Id = "text", Label = "按钮文字", Type = SxPropertyInspector.PropertyType.String, Value = _text },
                    new() { Id = "icon", Label = "图标", Type = SxPropertyInspector.PropertyType.String, Value = _icon },
                    new() { Id = "appearance", Label = "风格", Type = SxPropertyInspector.PropertyType.Select, Value = _appearance.ToString(), Options = Enum.GetNames<ButtonAppearance>().ToList() },
                    new() { Id = "shape", Label = "形状", Type = SxPropertyInspector.PropertyType.Select, Value = _shape.ToString(), Options = Enum.GetNames<ButtonShape>().ToList() },
                    new() { Id = "size", Label = "尺寸", Type = SxPropertyInspector.PropertyType.Select, Value = _size.ToString(), Options = Enum.GetNames<ControlSize>().Where(s => s != "None" && s != "XLarge").ToList() },
                    new() { Id = "disabled", Label = "禁用", Type = SxPropertyInspector.PropertyType.Bool, Value = _disabled }
                }
            },
            new()
            {
                Title = "菜单位置",
                Properties = new()
                {
                    new() { Id = "placement", Label = "弹出位置", Type = SxPropertyInspector.PropertyType.Select, Value = _placement.ToString(), Options = Enum.GetNames<MenuPlacement>().ToList() },
                    new() { Id = "alignment", Label = "对齐方式", Type = SxPropertyInspector.PropertyType.Select, Value = _alignment.ToString(), Options = Enum.GetNames<MenuAlignment>().ToList() },
                }
            },
            new()
            {
                Title = "高级选项",
                Properties = new()
                {
                    new() { Id = "useMenuService", Label = "使用 MenuService", Type = SxPropertyInspector.PropertyType.Bool, Value = _useMenuService },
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
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." },
                }
            }
        };

        // OnInitialized runs before the first render, so building the snippet here means the
        // playground never shows an empty code pane.
        UpdateSnippets();
    }

    /// <summary>
    /// Bound as OnMenuChanged only on the live-preview button. Its items carry Values such as
    /// "new", so a pick is logged with both text and value; gallery items pass no Value.
    /// </summary>
    private void HandleMenuChanged(MenuChangeEventArgs args)
    {
        LogEvent($"菜单选择: {args.Text} (Value: {args.Value})");
    }

    /// <summary>
    /// Time is local wall-clock time with seconds. StateHasChanged queues a re-render so the log
    /// list in RenderBlazor shows the entry.
    /// </summary>
    private void LogEvent(string msg)
    {
        _eventLog.Insert(0, $"{DateTime.Now:HH:mm:ss} - {msg}");
        // Insert at index 0 and trim index 5 keeps the five newest entries: with five stored, a
        // sixth push makes the count 6, and the oldest, now at index 5, is dropped.
        if (_eventLog.Count > 5) _eventLog.RemoveAt(5);
        StateHasChanged();
    }

    /// <summary>
    /// One setting changes per call, chosen by args.Id. Unknown Ids fall through the switch with no
    /// field change, but the snippet is still rebuilt.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // 触发器配置
            case "text": _text = args.Value?.ToString() ?? ""; break;
            case "icon": _icon = args.Value?.ToString() ?? ""; break;
            // A null value falls back to the field's default name. A non-null string that names no
            // member makes Enum.Parse throw ArgumentException, and the field keeps its old value.
            case "appearance": _appearance = Enum.Parse<ButtonAppearance>(args.Value?.ToString() ?? "Neutral"); break;
            case "shape": _shape = Enum.Parse<ButtonShape>(args.Value?.ToString() ?? "Rounded"); break;
            case "size": _size = Enum.Parse<ControlSize>(args.Value?.ToString() ?? "Medium"); break;
            // This is an unboxing cast, so the inspector must send a boxed bool; a null value
            // becomes false. Any other type throws InvalidCastException.
            case "disabled": _disabled = (bool)(args.Value ?? false); break;

            // 菜单位置
            case "placement": _placement = Enum.Parse<MenuPlacement>(args.Value?.ToString() ?? "Auto"); break;
            case "alignment": _alignment = Enum.Parse<MenuAlignment>(args.Value?.ToString() ?? "Start"); break;

            // 高级选项
            case "useMenuService": _useMenuService = (bool)(args.Value ?? true); break;

            // 基础属性
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// Builds the Razor example from the fields. Every optional attribute is an empty string when
    /// its field holds the default or is empty, so only changed settings appear in the snippet.
    /// Field text is inserted as is, between double quotes.
    /// </summary>
    private void UpdateSnippets()
    {
        var textAttr = string.IsNullOrEmpty(_text) ? "" : $" TriggerText=\"{_text}\"";
        var iconAttr = string.IsNullOrEmpty(_icon) ? "" : $" TriggerIcon=\"{_icon}\"";
        var disabledAttr = _disabled ? " Disabled=\"true\"" : "";
        // Example: with _size Large this yields ` TriggerSize="ControlSize.Large"`; with Medium it
        // yields nothing.
        var sizeAttr = _size != ControlSize.Medium ? $" TriggerSize=\"ControlSize.{_size}\"" : "";
        var placeAttr = _placement != MenuPlacement.Auto ? $" Placement=\"MenuPlacement.{_placement}\"" : "";
        var alignAttr = _alignment != MenuAlignment.Start ? $" Alignment=\"MenuAlignment.{_alignment}\"" : "";
        // Only the non-default false is written, since true is the value this page starts with.
        var mfAttr = !_useMenuService ? " UseMenuService=\"false\"" : "";

        var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var clsAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // Appearance and shape are always written, whatever their value. The attribute pieces each
        // start with a space, so concatenating them needs no separators.
        _currentCode = $@"<SxMenuButton TriggerAppearance=""ButtonAppearance.{_appearance}"" 
              TriggerShape=""ButtonShape.{_shape}""{sizeAttr}{textAttr}{iconAttr}{disabledAttr}{placeAttr}{alignAttr}{mfAttr}{idAttr}{clsAttr}{styleAttr}{titleAttr}
              OnMenuChanged=""@HandleMenuChanged"">
    <SxMenuItem Text=""编辑"" Icon=""pencil"" Value=""edit"" />
    <SxMenuItem Text=""删除"" Icon=""trash"" Value=""delete"" />
</SxMenuButton>";
        // Both previews are fixed strings, rebuilt with the same text on every call.
        _htmlSnippet = "<!-- HTML preview not available for SxMenuButton -->";
        _configSnippet = "No additional config preview.";
    }

    /// <summary>
    /// Unlike the snippet, the live button gets every field on every render, including empty Id,
    /// Class, Style and Title strings. The log block sits inside the same preview div, after the
    /// button.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.FillParent);
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenElement(3, "div");
            artboard.AddAttribute(4, "class", "sx-menu-button-preview");
            artboard.OpenComponent<SxMenuButton>(5);
            artboard.AddComponentParameter(6, "TriggerText", _text);
            artboard.AddComponentParameter(7, "TriggerIcon", _icon);
            artboard.AddComponentParameter(8, "TriggerAppearance", _appearance);
            artboard.AddComponentParameter(9, "TriggerShape", _shape);
            artboard.AddComponentParameter(10, "TriggerSize", _size);
            artboard.AddComponentParameter(11, "Disabled", _disabled);
            artboard.AddComponentParameter(12, "Placement", _placement);
            artboard.AddComponentParameter(13, "Alignment", _alignment);
            artboard.AddComponentParameter(14, "UseMenuService", _useMenuService);
            artboard.AddComponentParameter(15, "Id", _id);
            artboard.AddComponentParameter(16, "Class", _class);
            artboard.AddComponentParameter(17, "Style", _style);
            artboard.AddComponentParameter(18, "Title", _title);
            // Built inside the fragment, so each preview render creates a new callback bound to
            // this page.
            artboard.AddComponentParameter(19, "OnMenuChanged", EventCallback.Factory.Create<MenuChangeEventArgs>(this, HandleMenuChanged));
            // The preview's items pass Values so HandleMenuChanged has something to log; the
            // divider is plain markup between them.
            artboard.AddComponentParameter(20, "ChildContent", (RenderFragment)(items =>
            {
                AddMenuItem(items, "新建", "plus", "Ctrl+N", "new");
                AddMenuItem(items, "打开", "folder-open", "Ctrl+O", "open");
                AddDivider(items);
                AddMenuItem(items, "保存", "floppy-disk", "Ctrl+S", "save");
            }));
            artboard.CloseComponent();
            artboard.AddMarkupContent(21, "\n\n");

            artboard.OpenElement(22, "div");
            artboard.AddAttribute(23, "class", "sx-menu-button-log");
            artboard.OpenComponent<SxTypography>(24);
            artboard.AddComponentParameter(25, "Variant", TypographyVariant.Subtitle2);
            artboard.AddComponentParameter(26, "Class", "sx-menu-button-log-title");
            artboard.AddComponentParameter(27, "ChildContent", (RenderFragment)(title => title.AddContent(28, "事件日志:")));
            artboard.CloseComponent();
            // Every log row reuses sequence numbers 29 to 31, the usual pattern for a loop, so the
            // diff matches rows by position in the list.
            foreach (var log in _eventLog)
            {
                artboard.OpenElement(29, "div");
                artboard.AddAttribute(30, "class", "sx-menu-button-log-item");
                artboard.AddContent(31, log);
                artboard.CloseElement();
            }
            // The first CloseElement ends the log div, the second ends the outer preview div
            // opened at sequence 3.
            artboard.CloseElement();
            artboard.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Renders the fixed gallery: every call to AddSection adds a titled row, and each row adds
    /// buttons through AddMenuButton. Options(n) creates a new fragment each time it is called, so
    /// no two buttons share a fragment instance.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "menu-button-showcase");

        AddSection(builder, "各种风格", row =>
        {
            AddMenuButton(row, "Accent", ButtonAppearance.Accent, Options(2));
            AddMenuButton(row, "Outline", ButtonAppearance.Outline, Options(2));
            AddMenuButton(row, "Lightweight", ButtonAppearance.Lightweight, Options(2));
            AddMenuButton(row, "Stealth", ButtonAppearance.Stealth, Options(2));
        });

        AddSection(builder, "不同尺寸", row =>
        {
            AddMenuButton(row, "Small", ButtonAppearance.Neutral, Options(2), size: ControlSize.Small);
            AddMenuButton(row, "Medium", ButtonAppearance.Neutral, Options(2), size: ControlSize.Medium);
            AddMenuButton(row, "Large", ButtonAppearance.Neutral, Options(2), size: ControlSize.Large);
        });

        AddSection(builder, "不同形状", row =>
        {
            AddMenuButton(row, "Rounded", ButtonAppearance.Neutral, Options(2), shape: ButtonShape.Rounded);
            AddMenuButton(row, "Square", ButtonAppearance.Neutral, Options(2), shape: ButtonShape.Square);
            AddMenuButton(row, "Circular", ButtonAppearance.Neutral, Options(2), shape: ButtonShape.Circular);
        });

        // These buttons pass null text, so AddMenuButton sets no TriggerText and only the icon
        // goes to the trigger.
        AddSection(builder, "纯图标按钮", row =>
        {
            AddMenuButton(row, null, ButtonAppearance.Neutral, items =>
            {
                AddMenuItem(items, "分享", "share-nodes");
                AddMenuItem(items, "重命名", "pen-to-square");
                AddMenuItem(items, "删除", "trash");
            }, shape: ButtonShape.Rounded, icon: "ellipsis-vertical");
            AddMenuButton(row, null, ButtonAppearance.Stealth, items =>
            {
                AddMenuItem(items, "设置", "gear");
                AddMenuItem(items, "关于", "info-circle");
            }, shape: ButtonShape.Square, icon: "gear");
            AddMenuButton(row, null, ButtonAppearance.Outline, items =>
            {
                AddMenuItem(items, "个人资料", "user");
                AddMenuItem(items, "退出登录", "arrow-right-from-bracket");
            }, shape: ButtonShape.Circular, icon: "user");
        });

        AddSection(builder, "不同弹出位置", row =>
        {
            AddMenuButton(row, "上方", ButtonAppearance.Neutral, Options(2), placement: MenuPlacement.Top);
            AddMenuButton(row, "下方", ButtonAppearance.Neutral, Options(2), placement: MenuPlacement.Bottom);
            AddMenuButton(row, "左侧", ButtonAppearance.Neutral, Options(2), placement: MenuPlacement.Left);
            AddMenuButton(row, "右侧", ButtonAppearance.Neutral, Options(2), placement: MenuPlacement.Right);
            AddMenuButton(row, "自动", ButtonAppearance.Neutral, Options(2), placement: MenuPlacement.Auto);
        });

        AddSection(builder, "不同对齐方式", row =>
        {
            // Three items are used here, where the other rows use two, giving a menu of a
            // different size for the alignment samples.
            AddMenuButton(row, "Start", ButtonAppearance.Neutral, Options(3), alignment: MenuAlignment.Start);
            AddMenuButton(row, "Center", ButtonAppearance.Neutral, Options(3), alignment: MenuAlignment.Center);
            AddMenuButton(row, "End", ButtonAppearance.Neutral, Options(3), alignment: MenuAlignment.End);
        });

        AddSection(builder, "带分隔符的菜单", row =>
        {
            AddMenuButton(row, "文件", ButtonAppearance.Neutral, items =>
            {
                AddMenuItem(items, "新建", "plus", "Ctrl+N");
                AddMenuItem(items, "打开", "folder-open", "Ctrl+O");
                AddDivider(items);
                AddMenuItem(items, "保存", "floppy-disk", "Ctrl+S");
                AddMenuItem(items, "另存为", "save", "Ctrl+Shift+S");
                AddDivider(items);
                AddMenuItem(items, "退出", "xmark");
            });
        });

        AddSection(builder, "禁用状态", row =>
        {
            AddMenuButton(row, "禁用菜单", ButtonAppearance.Neutral, Options(2), disabled: true);
        });

        // Both examples build SxMenuButton directly instead of using AddMenuButton, because that
        // helper has no Trigger parameter.
        AddSection(builder, "自定义触发器 (Trigger Template)", row =>
        {
            row.OpenComponent<SxMenuButton>(0);
            // The Trigger fragment and the ChildContent fragment are parameters rendered by
            // SxMenuButton, so their sequence numbers start at 0 independently of this row.
            row.AddComponentParameter(1, "Trigger", (RenderFragment)(trigger =>
            {
                trigger.OpenElement(0, "div");
                trigger.AddAttribute(1, "class", "sx-menu-button-custom-trigger");
                trigger.OpenComponent<SxAvatar>(2);
                trigger.AddComponentParameter(3, "Name", "Admin");
                trigger.AddComponentParameter(4, "Size", ControlSize.Small);
                trigger.CloseComponent();
                trigger.AddMarkupContent(5, "\n");
                trigger.OpenComponent<SxTypography>(6);
                trigger.AddComponentParameter(7, "Variant", TypographyVariant.Subtitle2);
                trigger.AddComponentParameter(8, "ChildContent", (RenderFragment)(label => label.AddContent(0, "管理员中心")));
                trigger.CloseComponent();
                trigger.AddMarkupContent(9, "\n");
                trigger.OpenComponent<SxIcon>(10);
                trigger.AddComponentParameter(11, "Name", "chevron-down");
                trigger.AddComponentParameter(12, "Size", IconSize.Small);
                trigger.CloseComponent();
                trigger.CloseElement();
            }));
            row.AddComponentParameter(2, "ChildContent", (RenderFragment)(items =>
            {
                AddMenuItem(items, "个人中心", "user");
                AddMenuItem(items, "系统设置", "gear");
                AddDivider(items);
                // A cssClass is set only on this item, giving it the sx-menu-button-item-danger
                // class.
                AddMenuItem(items, "安全退出", "arrow-right-from-bracket", cssClass: "sx-menu-button-item-danger");
            }));
            row.CloseComponent();

            row.AddMarkupContent(3, "\n\n");
            row.OpenComponent<SxMenuButton>(4);
            // TriggerAppearance is passed together with the custom Trigger here; the first custom
            // example sets no trigger settings.
            row.AddComponentParameter(5, "TriggerAppearance", ButtonAppearance.Lightweight);
            row.AddComponentParameter(6, "Trigger", (RenderFragment)(trigger =>
            {
                trigger.OpenComponent<SxBadge>(0);
                // The badge shows the fixed text "3", which matches the number written in the
                // first menu item below.
                trigger.AddComponentParameter(1, "Content", "3");
                trigger.AddComponentParameter(2, "Appearance", BadgeAppearance.Accent);
                trigger.AddComponentParameter(3, "Class", "sx-menu-button-badge");
                trigger.AddComponentParameter(4, "ChildContent", (RenderFragment)(badge =>
                {
                    badge.OpenComponent<SxButton>(0);
                    badge.AddComponentParameter(1, "IconStart", "bell");
                    badge.AddComponentParameter(2, "Appearance", ButtonAppearance.Stealth);
                    badge.CloseComponent();
                }));
                trigger.CloseComponent();
            }));
            row.AddComponentParameter(7, "ChildContent", (RenderFragment)(items =>
            {
                AddMenuItem(items, "你有 3 条新通知", "message");
                AddMenuItem(items, "查看所有通知", "list-ul");
            }));
            row.CloseComponent();
        });

        builder.CloseElement();
    };

    /// <summary>
    /// Each section is an outer div holding a Subtitle1 heading and a "showcase-row" div. The row
    /// fragment is inlined into the caller's builder.
    /// </summary>
    private static void AddSection(RenderTreeBuilder builder, string title, RenderFragment row)
    {
        builder.AddMarkupContent(0, "\n\n");
        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "showcase-section");
        builder.OpenComponent<SxTypography>(3);
        builder.AddComponentParameter(4, "Variant", TypographyVariant.Subtitle1);
        builder.AddComponentParameter(5, "ChildContent", (RenderFragment)(heading => heading.AddContent(0, title)));
        builder.CloseComponent();
        builder.AddMarkupContent(6, "\n");
        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "showcase-row");
        // AddContent with a RenderFragment places the fragment in its own region, so the row's
        // sequence numbers, which also start at 0, do not collide with this method's numbers.
        builder.AddContent(9, row);
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Only appearance and items are always passed. Each nullable setting is added only when it has
    /// a value, and Disabled only when true, so unset options keep SxMenuButton's own defaults
    /// instead of this page's.
    /// </summary>
    private static void AddMenuButton(RenderTreeBuilder builder, string? text, ButtonAppearance appearance, RenderFragment items,
        ControlSize? size = null, ButtonShape? shape = null, MenuPlacement? placement = null, MenuAlignment? alignment = null,
        string? icon = null, bool disabled = false)
    {
        builder.AddMarkupContent(0, "\n");
        builder.OpenComponent<SxMenuButton>(1);
        // Sequence numbers stay fixed whether or not a parameter is added, which keeps later
        // frames aligned between renders when an option is skipped.
        if (text != null) builder.AddComponentParameter(2, "TriggerText", text);
        builder.AddComponentParameter(3, "TriggerAppearance", appearance);
        if (size.HasValue) builder.AddComponentParameter(4, "TriggerSize", size.Value);
        if (shape.HasValue) builder.AddComponentParameter(5, "TriggerShape", shape.Value);
        if (placement.HasValue) builder.AddComponentParameter(6, "Placement", placement.Value);
        if (alignment.HasValue) builder.AddComponentParameter(7, "Alignment", alignment.Value);
        if (icon != null) builder.AddComponentParameter(8, "TriggerIcon", icon);
        if (disabled) builder.AddComponentParameter(9, "Disabled", true);
        builder.AddComponentParameter(10, "ChildContent", items);
        builder.CloseComponent();
    }

    /// <summary>
    /// Text is always set; icon, shortcut, value and CSS class are each added only when non-null.
    /// Gallery items leave value null, so only the live preview's items carry values.
    /// </summary>
    private static void AddMenuItem(RenderTreeBuilder builder, string text, string? icon = null, string? shortcut = null, object? value = null, string? cssClass = null)
    {
        builder.AddMarkupContent(0, "\n");
        builder.OpenComponent<SxMenuItem>(1);
        builder.AddComponentParameter(2, "Text", text);
        if (icon != null) builder.AddComponentParameter(3, "Icon", icon);
        if (shortcut != null) builder.AddComponentParameter(4, "Shortcut", shortcut);
        if (value != null) builder.AddComponentParameter(5, "Value", value);
        if (cssClass != null) builder.AddComponentParameter(6, "Class", cssClass);
        builder.CloseComponent();
    }

    /// <summary>
    /// The divider is a raw div with the sx-menu-divider class, emitted as markup among the
    /// SxMenuItem components rather than as a component.
    /// </summary>
    private static void AddDivider(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "\n<div class=\"sx-menu-divider\"></div>");
    }

    /// <summary>
    /// Yields items labelled "选项 1" through "选项 count"; Options(3) gives three items with numbers
    /// 1, 2 and 3, and a count of zero or less gives an empty menu.
    /// </summary>
    private static RenderFragment Options(int count) => builder =>
    {
        for (var i = 1; i <= count; i++)
        {
            AddMenuItem(builder, $"选项 {i}");
        }
    };

}
