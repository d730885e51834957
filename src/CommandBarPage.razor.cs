/*
 * Renders a demo page for the SxCommandBar control: a page header, then a playground that hosts a
 * live bar driven by page fields, a gallery of fixed examples, an editable property inspector and
 * a generated Razor snippet. OnInitialized builds the inspector groups from the field values and
 * fills the snippets. When the inspector reports a change, HandleUpdate writes the matching field
 * and rebuilds the snippets, then the page re-renders so RenderBlazor and the snippet parameters
 * pick up the new values. All output is built by hand with RenderTreeBuilder, and small helpers
 * (CommandBar, AddSection, AddTypography, AddCommandItem) compose the gallery.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// Page component served at this route. Its private setting fields are the single source for both
/// the live preview and the generated code, so the two always describe the same configuration.
/// </summary>
[Route("/components/SxCommandBar")]
public class CommandBarPage : ComponentBase
{
    /// <summary>
    /// Each initial value below is repeated in two other places: UpdateSnippets treats it as the
    /// default and leaves it out of the snippet, and HandleUpdate falls back to it when the
    /// inspector sends null. Changing one default means changing all three places, or the snippet
    /// will start showing or hiding the wrong attributes.
    /// </summary>
    private CommandBarLayoutMode _layoutMode = CommandBarLayoutMode.Overflow;
    private Orientation _orientation = Orientation.Horizontal;
    private OverflowBehavior _overflowBehavior = OverflowBehavior.Both;
    private ControlSize _size = ControlSize.Small;
    private ButtonAppearance _appearance = ButtonAppearance.Stealth;
    private LabelMode _labelMode = LabelMode.Auto;
    private CommandBarJustify _justify = CommandBarJustify.Start;
    /// <summary>
    /// This width is always passed to the live bar, but UpdateSnippets writes it into the snippet
    /// only while the layout mode is Wrap.
    /// </summary>
    private string _wrapMinItemWidth = "120px";
    private int _minVisibleItems = 1;
    private string _moreIcon = "ellipsis-vertical";
    private bool _disabled;

    // Property Inspector State
    private List<PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// The Razor text shown in the playground. UpdateSnippets rebuilds it, so it stays empty only
    /// until OnInitialized has run.
    /// </summary>
    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    /// <summary>
    /// Language tag sent with CurrentCode. It never changes because the generated snippet is always
    /// Razor markup.
    /// </summary>
    private string _codeLang = "razor";

    // Base properties
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Nests header, section, page box and playground. The playground receives the two render
    /// delegates rather than ready content. It also receives the snippet strings and inspector
    /// groups as they stand at this render, which is why fresh values only reach it after a
    /// re-render.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxCommandBar (命令栏)");
        builder.AddComponentParameter(2, "Description", "具有渐进式折叠功能的命令栏组件。当空间不足时，先从右向左隐藏按钮标签（保留图标），然后从右向左收起按钮到溢出菜单。");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(5, "Fill", true);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(7);
            section.AddComponentParameter(8, "Fill", true);
            section.AddComponentParameter(9, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(10, "EnableSafeArea", false);
            section.AddAttribute(11, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(12);
                box.AddComponentParameter(13, "ComponentName", "SxCommandBar");
                box.AddComponentParameter(14, "Showcase", RenderShowcase);
                box.AddComponentParameter(15, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(16, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(18, "CurrentCode", _currentCode);
                box.AddComponentParameter(19, "CodeLanguage", _codeLang);
                box.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                // Because the callback is created with this page as receiver, Blazor re-renders
                // the page after HandleUpdate returns. That re-render pushes the changed fields
                // into RenderBlazor and the rebuilt strings into the playground.
                box.AddComponentParameter(21, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();

        // Defines the gallery classes that RenderShowcase and AddSection assign: the column
        // container, each section, and the padded demo box.
        builder.AddMarkupContent(22, "<style>\n    .command-bar-showcase {\n        display: flex;\n        flex-direction: column;\n        gap: 2rem;\n        padding: 1rem;\n    }\n\n    .showcase-section {\n        display: flex;\n        flex-direction: column;\n        gap: 0.5rem;\n    }\n\n    .showcase-demo {\n        padding: 1rem;\n        background: var(--sx-colorNeutralBackground1);\n        border-radius: var(--sx-borderRadiusMedium);\n    }\n</style>");
    }

    /// <summary>
    /// The inspector Value entries are copied from the fields once, here. HandleUpdate later
    /// changes the fields but never writes back into these entries.
    /// </summary>
    protected override void OnInitialized()
    {
        // Initialize Inspector Groups
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new()
            {
                // Each Id in both groups is a key that HandleUpdate switches on, so renaming one
                // breaks the link between inspector and field. The size list drops None and
                // XLarge, so the inspector never offers those two values.
                Title = "布局配置",
                Properties = new()
                {
                    new() { Id = "layoutMode", Label = "布局模式", Type = PropertyType.Select, Value = _layoutMode.ToString(), Options = Enum.GetNames<CommandBarLayoutMode>().ToList() },
                    new() { Id = "orientation", Label = "方向", Type = PropertyType.Select, Value = _orientation.ToString(), Options = Enum.GetNames<Orientation>().ToList() },
                    new() { Id = "overflowBehavior", Label = "溢出行为", Type = PropertyType.Select, Value = _overflowBehavior.ToString(), Options = Enum.GetNames<OverflowBehavior>().ToList() },
                    new() { Id = "size", Label = "按钮大小", Type = PropertyType.Select, Value = _size.ToString(), Options = Enum.GetNames<ControlSize>().Where(s => s != "None" && s != "XLarge").ToList() },
                    new() { Id = "appearance", Label = "按钮外观", Type = PropertyType.Select, Value = _appearance.ToString(), Options = Enum.GetNames<ButtonAppearance>().ToList() },
                    new() { Id = "labelMode", Label = "标签模式", Type = PropertyType.Select, Value = _labelMode.ToString(), Options = Enum.GetNames<LabelMode>().ToList() },
                    new() { Id = "justify", Label = "对齐方式", Type = PropertyType.Select, Value = _justify.ToString(), Options = Enum.GetNames<CommandBarJustify>().ToList() },
                    new() { Id = "wrapMinItemWidth", Label = "Wrap 最小项宽度", Type = PropertyType.Text, Value = _wrapMinItemWidth },
                    new() { Id = "minVisibleItems", Label = "最小可见项数", Type = PropertyType.Number, Value = _minVisibleItems },
                    new() { Id = "moreIcon", Label = "更多按钮图标", Type = PropertyType.Text, Value = _moreIcon },
                    new() { Id = "disabled", Label = "禁用", Type = PropertyType.Boolean, Value = _disabled },
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new()
                {
                    new() { Id = "id", Label = "Id", Type = PropertyType.Text, Value = _id },
                    new() { Id = "class", Label = "Class", Type = PropertyType.Text, Value = _class },
                    new() { Id = "style", Label = "Style", Type = PropertyType.Text, Value = _style },
                    new() { Id = "title", Label = "Title", Type = PropertyType.Text, Value = _title },
                }
            }
        };

        // The snippets have to exist before the first render, because the playground reads these
        // fields directly as parameters.
        UpdateSnippets();
    }

    private void HandleClick(string item)
    {
        // For demo purposes - no-op
    }

    private void HandleOverflowChanged(CommandBarOverflowState state)
    {
        // For demo purposes - no-op
    }

    /// <summary>
    /// Select values arrive as enum member names and are parsed by name. A string that is not a
    /// member name makes Enum.Parse throw, and null falls back to the field's initial default. Ids
    /// that match no case leave every field unchanged.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "layoutMode": _layoutMode = Enum.Parse<CommandBarLayoutMode>(args.Value?.ToString() ?? "Overflow"); break;
            case "orientation": _orientation = Enum.Parse<Orientation>(args.Value?.ToString() ?? "Horizontal"); break;
            case "overflowBehavior": _overflowBehavior = Enum.Parse<OverflowBehavior>(args.Value?.ToString() ?? "Both"); break;
            case "size": _size = Enum.Parse<ControlSize>(args.Value?.ToString() ?? "Small"); break;
            case "appearance": _appearance = Enum.Parse<ButtonAppearance>(args.Value?.ToString() ?? "Stealth"); break;
            case "labelMode": _labelMode = Enum.Parse<LabelMode>(args.Value?.ToString() ?? "Auto"); break;
            case "justify": _justify = Enum.Parse<CommandBarJustify>(args.Value?.ToString() ?? "Start"); break;
            case "wrapMinItemWidth": _wrapMinItemWidth = args.Value?.ToString() ?? "120px"; break;
            // Convert.ToInt32 accepts boxed numbers and numeric strings. For example, "3" gives 3
            // and a double 2.6 rounds to 3.
            case "minVisibleItems": _minVisibleItems = Convert.ToInt32(args.Value ?? 1); break;
            case "moreIcon": _moreIcon = args.Value?.ToString() ?? "ellipsis-vertical"; break;
            // This is a direct unboxing cast, so the value must be a boxed bool. A string such as
            // "true" throws InvalidCastException.
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }

        // Runs for every update, including unrecognised Ids, so the snippet always reflects the
        // current fields.
        UpdateSnippets();
    }

    /// <summary>
    /// Appends an attribute only when a setting differs from its default. With all defaults, the
    /// opening tag is just &lt;SxCommandBar followed by the fixed OnOverflowChanged line. Setting
    /// size to Medium and disabled to true yields &lt;SxCommandBar Size="ControlSize.Medium"
    /// Disabled="true".
    /// </summary>
    private void UpdateSnippets()
    {
        var layoutModeAttr = _layoutMode != CommandBarLayoutMode.Overflow ? $" LayoutMode=\"CommandBarLayoutMode.{_layoutMode}\"" : "";
        var orientationAttr = _orientation != Orientation.Horizontal ? $" Orientation=\"Orientation.{_orientation}\"" : "";
        var overflowBehaviorAttr = _overflowBehavior != OverflowBehavior.Both ? $" OverflowBehavior=\"OverflowBehavior.{_overflowBehavior}\"" : "";
        var sizeAttr = _size != ControlSize.Small ? $" Size=\"ControlSize.{_size}\"" : "";
        var appearanceAttr = _appearance != ButtonAppearance.Stealth ? $" Appearance=\"ButtonAppearance.{_appearance}\"" : "";
        var labelModeAttr = _labelMode != LabelMode.Auto ? $" LabelMode=\"LabelMode.{_labelMode}\"" : "";
        var justifyAttr = _justify != CommandBarJustify.Start ? $" Justify=\"CommandBarJustify.{_justify}\"" : "";
        // Takes two conditions. With width "150px" and layout Overflow, nothing is emitted.
        // Switching to Wrap then emits WrapMinItemWidth="150px", while "120px" stays hidden in
        // either mode.
        var wrapMinItemWidthAttr = _layoutMode == CommandBarLayoutMode.Wrap && _wrapMinItemWidth != "120px" ? $" WrapMinItemWidth=\"{_wrapMinItemWidth}\"" : "";
        var minVisibleItemsAttr = _minVisibleItems != 1 ? $" MinVisibleItems=\"{_minVisibleItems}\"" : "";
        var moreIconAttr = _moreIcon != "ellipsis-vertical" ? $" MoreIcon=\"{_moreIcon}\"" : "";
        var disabledAttr = _disabled ? " Disabled=\"true\"" : "";

        // Base properties
        var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        // Null or empty base values are omitted. Any other text is inserted between the quotes
        // exactly as typed.
        var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // Attribute order is fixed no matter which settings changed. The five child items repeat
        // the icons and labels of AddEditingItems, so the snippet lists the same items as the live
        // preview.
        _currentCode = $"<SxCommandBar{layoutModeAttr}{orientationAttr}{overflowBehaviorAttr}{sizeAttr}{appearanceAttr}{labelModeAttr}{justifyAttr}{wrapMinItemWidthAttr}{minVisibleItemsAttr}{moreIconAttr}{disabledAttr}{idAttr}{classAttr}{styleAttr}{titleAttr}\n" +
                       "              OnOverflowChanged=\"HandleOverflowChanged\">\n" +
                       "    <SxCommandItem Icon=\"floppy-disk\" Label=\"保存\" OnClick=\"@(() => HandleClick(\"保存\"))\" />\n" +
                       "    <SxCommandItem Icon=\"copy\" Label=\"复制\" OnClick=\"@(() => HandleClick(\"复制\"))\" />\n" +
                       "    <SxCommandItem Icon=\"paste\" Label=\"粘贴\" OnClick=\"@(() => HandleClick(\"粘贴\"))\" />\n" +
                       "    <SxCommandItem Icon=\"trash\" Label=\"删除\" OnClick=\"@(() => HandleClick(\"删除\"))\" />\n" +
                       "    <SxCommandItem Icon=\"arrow-rotate-left\" Label=\"撤销\" OnClick=\"@(() => HandleClick(\"撤销\"))\" />\n" +
                       "</SxCommandBar>";

        // This text, and the config text below, is the same for every setting.
        _htmlSnippet = $"<!-- HTML preview not available for SxCommandBar -->";

        _configSnippet = $"No additional config preview.";
    }

    /// <summary>
    /// Unlike the snippet, this passes every field, defaults included. The artboard sizes to its
    /// content with a floor of 100 by 50.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Min);
        builder.AddComponentParameter(2, "MinWidth", 100d);
        builder.AddComponentParameter(3, "MinHeight", 50d);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenComponent<SxCommandBar>(5);
            artboard.AddComponentParameter(6, "LayoutMode", _layoutMode);
            artboard.AddComponentParameter(7, "Orientation", _orientation);
            artboard.AddComponentParameter(8, "OverflowBehavior", _overflowBehavior);
            artboard.AddComponentParameter(9, "Size", _size);
            artboard.AddComponentParameter(10, "Appearance", _appearance);
            artboard.AddComponentParameter(11, "LabelMode", _labelMode);
            artboard.AddComponentParameter(12, "Justify", _justify);
            artboard.AddComponentParameter(13, "WrapMinItemWidth", _wrapMinItemWidth);
            artboard.AddComponentParameter(14, "MinVisibleItems", _minVisibleItems);
            artboard.AddComponentParameter(15, "MoreIcon", _moreIcon);
            artboard.AddComponentParameter(16, "Disabled", _disabled);
            artboard.AddComponentParameter(17, "Id", _id);
            artboard.AddComponentParameter(18, "Class", _class);
            artboard.AddComponentParameter(19, "Style", _style);
            artboard.AddComponentParameter(20, "Title", _title);
            // This callback is also bound to this page, so each overflow change the bar reports
            // triggers a page re-render.
            artboard.AddComponentParameter(21, "OnOverflowChanged", EventCallback.Factory.Create<CommandBarOverflowState>(this, HandleOverflowChanged));
            // The method group converts to a RenderFragment that renders the same five clickable
            // items described in the snippet.
            artboard.AddAttribute(22, "ChildContent", (RenderFragment)AddEditingItems);
            artboard.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Builds a fixed gallery that never reads the inspector fields. Each AddSection call pairs a
    /// title, an optional caption and an optional box style with one CommandBar fragment.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "command-bar-showcase");

        // Passing null parameters leaves every bar setting at the control's own default. The
        // hidden overflow lets the bar collapse as the window narrows.
        AddSection(builder, "基本用法", "调整浏览器窗口宽度观察折叠效果", "max-width: 100%; overflow: hidden;",
            CommandBar(null, AddEditingItems));

        // Each capped width below is narrow enough to force the chosen overflow behaviour on its
        // items.
        AddSection(builder, "仅折叠标签 (CollapseLabels)", "空间不足时只隐藏标签，不收起到菜单", "max-width: 400px; overflow: hidden;",
            CommandBar(bar => bar.AddComponentParameter(1, "OverflowBehavior", OverflowBehavior.CollapseLabels), items =>
            {
                AddCommandItem(items, "bold", "加粗");
                AddCommandItem(items, "italic", "斜体");
                AddCommandItem(items, "underline", "下划线");
                AddCommandItem(items, "strikethrough", "删除线");
                AddCommandItem(items, "code", "代码");
            }));

        AddSection(builder, "仅收起到菜单 (CollapseItems)", "空间不足时直接收起到溢出菜单，保留标签", "max-width: 300px; overflow: hidden;",
            CommandBar(bar => bar.AddComponentParameter(1, "OverflowBehavior", OverflowBehavior.CollapseItems), items =>
            {
                AddCommandItem(items, "align-left", "左对齐");
                AddCommandItem(items, "align-center", "居中");
                AddCommandItem(items, "align-right", "右对齐");
                AddCommandItem(items, "align-justify", "两端对齐");
            }));

        // Save is marked non-collapsible, and the other items get ascending priorities 1 to 3.
        AddSection(builder, "优先级控制", "Priority 值越高越先折叠，\"保存\"按钮设为不可折叠", "max-width: 350px; overflow: hidden;",
            CommandBar(null, items =>
            {
                AddCommandItem(items, "floppy-disk", "保存", collapsible: false);
                AddCommandItem(items, "copy", "复制", priority: 1);
                AddCommandItem(items, "paste", "粘贴", priority: 2);
                AddCommandItem(items, "trash", "删除", priority: 3);
            }));

        AddSection(builder, "不同外观", null, null,
            CommandBar(null, items =>
            {
                AddCommandItem(items, "plus", "新建", appearance: ButtonAppearance.Primary);
                AddCommandItem(items, "pencil", "编辑", appearance: ButtonAppearance.Secondary);
                AddCommandItem(items, "share-nodes", "分享", appearance: ButtonAppearance.Subtle);
                AddCommandItem(items, "ellipsis", "更多", appearance: ButtonAppearance.Stealth);
            }));

        AddSection(builder, "纯图标模式", null, null,
            CommandBar(null, items =>
            {
                // Omitting the label means AddCommandItem emits no Label parameter, so these items
                // show an icon only.
                AddCommandItem(items, "bold");
                AddCommandItem(items, "italic");
                AddCommandItem(items, "underline");
                AddCommandItem(items, "list-ul");
                AddCommandItem(items, "list-ol");
                AddCommandItem(items, "link");
                AddCommandItem(items, "image");
            }));

        AddSection(builder, "固定宽度演示", "200px 宽度容器", "width: 200px; overflow: hidden; border: 1px dashed var(--sx-colorNeutralStroke2);",
            CommandBar(null, items =>
            {
                AddCommandItem(items, "floppy-disk", "保存");
                AddCommandItem(items, "copy", "复制");
                AddCommandItem(items, "paste", "粘贴");
            }));

        AddSection(builder, "禁用状态", null, null,
            CommandBar(bar => bar.AddComponentParameter(1, "Disabled", true), items =>
            {
                AddCommandItem(items, "floppy-disk", "保存");
                AddCommandItem(items, "copy", "复制");
                AddCommandItem(items, "paste", "粘贴");
            }));

        // These parameter sequence numbers (1 to 3) stay below the 10 that CommandBar uses for
        // ChildContent.
        AddSection(builder, "自动折行模式 (Wrap)", "使用 CSS Grid 自动计算列数，按钮等宽排列。调整容器宽度观察自动折行效果。", "max-width: 600px;",
            CommandBar(bar =>
            {
                bar.AddComponentParameter(1, "LayoutMode", CommandBarLayoutMode.Wrap);
                bar.AddComponentParameter(2, "WrapMinItemWidth", "120px");
                bar.AddComponentParameter(3, "Appearance", ButtonAppearance.Secondary);
            }, items =>
            {
                AddCommandItem(items, "users", "用户管理");
                AddCommandItem(items, "shield-halved", "角色管理");
                AddCommandItem(items, "users-rectangle", "群组管理");
                AddCommandItem(items, "window-restore", "客户端管理");
                AddCommandItem(items, "address-card", "个人资料");
                AddCommandItem(items, "clock-rotate-left", "会话管理");
            }));

        AddSection(builder, "Wrap 模式 - 不同最小宽度", "WrapMinItemWidth=\"180px\" - 更宽的按钮，更少的列", null,
            CommandBar(bar =>
            {
                bar.AddComponentParameter(1, "LayoutMode", CommandBarLayoutMode.Wrap);
                bar.AddComponentParameter(2, "WrapMinItemWidth", "180px");
                bar.AddComponentParameter(3, "Appearance", ButtonAppearance.Default);
            }, items =>
            {
                AddCommandItem(items, "house", "仪表盘");
                AddCommandItem(items, "chart-line", "数据分析");
                AddCommandItem(items, "gear", "系统设置");
                AddCommandItem(items, "bell", "通知中心");
            }));

        builder.CloseElement();
    };

    /// <summary>
    /// Marks every item clickable, so each one raises HandleClick with its own label.
    /// </summary>
    private void AddEditingItems(RenderTreeBuilder builder)
    {
        AddCommandItem(builder, "floppy-disk", "保存", clickable: true);
        AddCommandItem(builder, "copy", "复制", clickable: true);
        AddCommandItem(builder, "paste", "粘贴", clickable: true);
        AddCommandItem(builder, "trash", "删除", clickable: true);
        AddCommandItem(builder, "arrow-rotate-left", "撤销", clickable: true);
    }

    /// <summary>
    /// Each optional argument adds its parameter only when supplied, so the item's own default
    /// applies otherwise. Every parameter keeps a fixed sequence number from 0 to 6, whichever
    /// subset is emitted.
    /// </summary>
    private void AddCommandItem(RenderTreeBuilder builder, string icon, string? label = null, bool clickable = false,
        ButtonAppearance? appearance = null, int? priority = null, bool? collapsible = null)
    {
        builder.OpenComponent<SxCommandItem>(0);
        builder.AddComponentParameter(1, "Icon", icon);
        if (label != null)
        {
            builder.AddComponentParameter(2, "Label", label);
        }
        if (clickable)
        {
            // The closure captures label. Every caller in this page that passes clickable also
            // passes a label.
            builder.AddComponentParameter(3, "OnClick", EventCallback.Factory.Create(this, () => HandleClick(label!)));
        }
        if (appearance.HasValue)
        {
            builder.AddComponentParameter(4, "Appearance", appearance);
        }
        if (priority.HasValue)
        {
            builder.AddComponentParameter(5, "Priority", priority.Value);
        }
        if (collapsible.HasValue)
        {
            builder.AddComponentParameter(6, "Collapsible", collapsible.Value);
        }
        builder.CloseComponent();
    }

    /// <summary>
    /// Returns a fragment that opens the bar, lets the optional callback add parameters, then
    /// attaches the items as ChildContent at sequence 10. Callers keep their parameter sequences
    /// below 10, so they stay in ascending order before the content.
    /// </summary>
    private static RenderFragment CommandBar(Action<RenderTreeBuilder>? parameters, RenderFragment items) => builder =>
    {
        builder.OpenComponent<SxCommandBar>(0);
        parameters?.Invoke(builder);
        builder.AddAttribute(10, "ChildContent", items);
        builder.CloseComponent();
    };

    /// <summary>
    /// Sequences 2 and 5 are passed to AddTypography because it uses three numbers each (2 to 4, 5
    /// to 7). The demo box then continues at 8. The caption and the style attribute appear only
    /// when non-null.
    /// </summary>
    private static void AddSection(RenderTreeBuilder builder, string title, string? caption, string? demoStyle, RenderFragment demo)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "showcase-section");
        AddTypography(builder, 2, TypographyVariant.Body2Strong, title);
        if (caption != null)
        {
            AddTypography(builder, 5, TypographyVariant.Caption, caption);
        }
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "showcase-demo");
        if (demoStyle != null)
        {
            builder.AddAttribute(10, "style", demoStyle);
        }
        // Renders the demo fragment inline inside the styled demo box.
        builder.AddContent(11, demo);
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Uses sequence, sequence + 1 and sequence + 2, so callers must leave a gap of three. For
    /// example, sequence 5 uses 5, 6 and 7.
    /// </summary>
    private static void AddTypography(RenderTreeBuilder builder, int sequence, TypographyVariant variant, string text)
    {
        builder.OpenComponent<SxTypography>(sequence);
        builder.AddComponentParameter(sequence + 1, "Variant", variant);
        builder.AddAttribute(sequence + 2, "ChildContent", (RenderFragment)(content => content.AddContent(0, text)));
        builder.CloseComponent();
    }
}
