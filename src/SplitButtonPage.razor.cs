/*
 * Renders a documentation page for SxSplitButton. The page has a header, then a playground that
 * pairs a live preview and property inspector with a fixed gallery of variants. OnInitialized
 * builds the inspector groups from the current field values. When a property changes, the
 * playground calls HandleUpdate, which writes the matching field so the next run of RenderBlazor
 * picks it up. RenderShowcase ignores those fields and builds its rows through AddShowcaseSection,
 * AddSplitButton and MenuItems, which use render-tree regions so each helper can number its frames
 * from zero.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// All markup comes from BuildRenderTree and the fragment properties below, not from a markup
/// template.
/// </summary>
[Route("/components/SxSplitButton")]
public class SplitButtonPage : ComponentBase
{
    /// <summary>
    /// Each of these fields mirrors one inspector property: HandleUpdate writes them and
    /// RenderBlazor reads them on every render.
    /// </summary>
    private string _text = "主操作";
    /// <summary>
    /// _appearance and _shape start at their enum's zero value, while _size is set to Medium
    /// explicitly.
    /// </summary>
    private ButtonAppearance _appearance;
    private ButtonShape _shape;
    private ControlSize _size = ControlSize.Medium;
    /// <summary>
    /// Empty means no icon, and RenderBlazor then passes null rather than an empty string to
    /// IconStart.
    /// </summary>
    private string _iconStart = "";
    private bool _fluid;
    private bool _disabled;
    private bool _open;

    /// <summary>
    /// This stays empty until OnInitialized replaces it. That runs before the first
    /// BuildRenderTree, so the playground never receives the empty list.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxSplitButton (拆分按钮)");
        builder.AddComponentParameter(2, "Description", "由一个主操作按钮和一个触发下拉菜单的次按钮组成的复合组件。支持 Shape/Size/Icon/Fluid 等 SxButton 能力，使用 SxMenu 智能定位。");
        builder.CloseComponent();

        // The section and page box set Fill and turn off gutter, padding and safe area, so the
        // playground takes the whole space under the header.
        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(5, "Fill", true);
        builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "Fill", true);
            section.AddComponentParameter(2, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(3, "EnableSafeArea", false);
            section.AddComponentParameter(4, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(0);
                box.AddComponentParameter(1, "ComponentName", "SxSplitButton");
                // Showcase and BlazorPreview are handed over as fragments, not rendered here. The
                // playground decides when to invoke them, and each invocation reads the fields as
                // they are at that moment.
                box.AddComponentParameter(2, "Showcase", RenderShowcase);
                box.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(4, "InspectorGroups", _inspectorGroups);
                // Using this as the receiver makes the callback re-render the page after
                // HandleUpdate, which is how inspector edits reach the preview.
                box.AddComponentParameter(5, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Each item's Value is copied from its field once, here, and HandleUpdate changes only the
        // fields, not these items. The ComboBox options come from Enum.GetNames, so every choice
        // the inspector offers is a name that Enum.Parse in HandleUpdate accepts.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                Title = "外观配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "text", Label = "按钮文字", Type = SxPropertyInspector.PropertyType.TextBox, Value = _text },
                    new() { Id = "appearance", Label = "风格 (Appearance)", Type = SxPropertyInspector.PropertyType.ComboBox, Value = _appearance.ToString(), Options = Enum.GetNames<ButtonAppearance>().ToList() },
                    new() { Id = "shape", Label = "形状 (Shape)", Type = SxPropertyInspector.PropertyType.ComboBox, Value = _shape.ToString(), Options = Enum.GetNames<ButtonShape>().ToList() },
                    new() { Id = "size", Label = "尺寸 (Size)", Type = SxPropertyInspector.PropertyType.ComboBox, Value = _size.ToString(), Options = Enum.GetNames<ControlSize>().ToList() },
                    new() { Id = "iconStart", Label = "前置图标 (IconStart)", Type = SxPropertyInspector.PropertyType.TextBox, Value = _iconStart },
                    new() { Id = "fluid", Label = "撑满宽度 (Fluid)", Type = SxPropertyInspector.PropertyType.Checkbox, Value = _fluid },
                }
            },
            new()
            {
                Title = "状态控制",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Checkbox, Value = _disabled },
                    new() { Id = "open", Label = "菜单展开 (Open)", Type = SxPropertyInspector.PropertyType.Checkbox, Value = _open },
                }
            }
        };
    }

    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // The Id strings must match those set in OnInitialized; an unknown Id falls through and
        // changes nothing. A null value falls back to empty text, a named enum member or false.
        // Enum.Parse throws on a name that is not a member, and the bool cast throws if Value is
        // not a boxed bool.
        switch (args.Id)
        {
            case "text": _text = args.Value?.ToString() ?? ""; break;
            case "appearance": _appearance = Enum.Parse<ButtonAppearance>(args.Value?.ToString() ?? "Neutral"); break;
            case "shape": _shape = Enum.Parse<ButtonShape>(args.Value?.ToString() ?? "Rounded"); break;
            case "size": _size = Enum.Parse<ControlSize>(args.Value?.ToString() ?? "Medium"); break;
            case "iconStart": _iconStart = args.Value?.ToString() ?? ""; break;
            case "fluid": _fluid = (bool)(args.Value ?? false); break;
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "open": _open = (bool)(args.Value ?? false); break;
        }
    }

    /// <summary>
    /// Each access returns a new delegate, but it closes over this, so it always shows the current
    /// fields. For example, after size is set to Large and fluid is checked, the next render passes
    /// Size=Large and Fluid=true.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Transparent);
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenComponent<SxSplitButton>(0);
            artboard.AddComponentParameter(1, "Text", _text);
            artboard.AddComponentParameter(2, "Appearance", _appearance);
            artboard.AddComponentParameter(3, "Shape", _shape);
            artboard.AddComponentParameter(4, "Size", _size);
            artboard.AddComponentParameter(5, "IconStart", string.IsNullOrEmpty(_iconStart) ? null : _iconStart);
            artboard.AddComponentParameter(6, "Fluid", _fluid);
            artboard.AddComponentParameter(7, "Disabled", _disabled);
            artboard.AddComponentParameter(8, "Open", _open);
            // The preview always uses this fixed three-item menu; only the Open field decides
            // whether it is shown expanded.
            artboard.AddComponentParameter(9, "MenuContent", MenuItems(
                ("菜单项 1", "content_copy"),
                ("菜单项 2", "content_paste"),
                ("菜单项 3", "delete")));
            artboard.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Each section takes its own outer sequence, 2 to 7, and its rows are fixed, so this gallery
    /// never depends on inspector state.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "style", "display: flex; flex-direction: column; gap: 2rem; width: 100%;");

        AddShowcaseSection(builder, 2, "各种风格 (Appearance)", "display: flex; gap: 1rem; margin-top: 1rem; flex-wrap: wrap;", row =>
        {
            AddSplitButton(row, 0, "Neutral", ButtonAppearance.Neutral, MenuItems(("操作 A", "edit"), ("操作 B", "delete")));
            AddSplitButton(row, 1, "Accent", ButtonAppearance.Accent, MenuItems(("操作 A", "edit"), ("操作 B", "delete")));
            AddSplitButton(row, 2, "Outline", ButtonAppearance.Outline, MenuItems(("操作 A", "edit"), ("操作 B", "delete")));
            AddSplitButton(row, 3, "Stealth", ButtonAppearance.Stealth, MenuItems(("操作 A", "edit"), ("操作 B", "delete")));
        });

        AddShowcaseSection(builder, 3, "形状变体 (Shape)", "display: flex; gap: 1rem; margin-top: 1rem; flex-wrap: wrap;", row =>
        {
            AddSplitButton(row, 0, "Rounded", ButtonAppearance.Accent, MenuItems(("选项 1", null), ("选项 2", null)), shape: ButtonShape.Rounded);
            AddSplitButton(row, 1, "Square", ButtonAppearance.Accent, MenuItems(("选项 1", null), ("选项 2", null)), shape: ButtonShape.Square);
            AddSplitButton(row, 2, "Circular", ButtonAppearance.Accent, MenuItems(("选项 1", null), ("选项 2", null)), shape: ButtonShape.Circular);
        });

        // Centering on the cross axis lines up the three button sizes, whose heights differ.
        AddShowcaseSection(builder, 4, "尺寸变体 (Size)", "display: flex; gap: 1rem; margin-top: 1rem; flex-wrap: wrap; align-items: center;", row =>
        {
            AddSplitButton(row, 0, "Small", ButtonAppearance.Outline, MenuItems(("选项 1", null)), size: ControlSize.Small);
            AddSplitButton(row, 1, "Medium", ButtonAppearance.Outline, MenuItems(("选项 1", null)), size: ControlSize.Medium);
            AddSplitButton(row, 2, "Large", ButtonAppearance.Outline, MenuItems(("选项 1", null)), size: ControlSize.Large);
        });

        AddShowcaseSection(builder, 5, "带图标 (IconStart)", "display: flex; gap: 1rem; margin-top: 1rem; flex-wrap: wrap;", row =>
        {
            AddSplitButton(row, 0, "保存", ButtonAppearance.Accent, MenuItems(("另存为", "save_as"), ("导出", "download")), iconStart: "save");
            AddSplitButton(row, 1, "发送", ButtonAppearance.Outline, MenuItems(("定时发送", "schedule_send"), ("保存草稿", "drafts")), iconStart: "send");
        });

        // The max-width bounds the row, so the Fluid button visibly stretches to a limited width
        // rather than the whole page.
        AddShowcaseSection(builder, 6, "撑满宽度 (Fluid)", "margin-top: 1rem; max-width: 24rem;", row =>
        {
            AddSplitButton(row, 0, "Fluid 撑满", ButtonAppearance.Accent, MenuItems(("操作 A", null), ("操作 B", null)), iconStart: "save", fluid: true);
        });

        AddShowcaseSection(builder, 7, "状态演示", "display: flex; gap: 1rem; margin-top: 1rem;", row =>
        {
            AddSplitButton(row, 0, "禁用状态", ButtonAppearance.Accent, MenuItems(("你看不到我", null)), disabled: true);
        });

        builder.CloseElement();
    };

    /// <summary>
    /// Opening a region on the caller's sequence gives the helper its own numbering space, so its
    /// fixed frame numbers 0 to 6 never clash across the sections that reuse it. The title goes
    /// into an H5 SxTypography, and the row fragment is emitted inside a div styled with rowStyle.
    /// </summary>
    private static void AddShowcaseSection(RenderTreeBuilder builder, int sequence, string title, string rowStyle, RenderFragment row)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.OpenComponent<SxTypography>(1);
        builder.AddComponentParameter(2, "Variant", TypographyVariant.H5);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(content => content.AddContent(0, title)));
        builder.CloseComponent();
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "style", rowStyle);
        builder.AddContent(6, row);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Optional settings are added only when given, so any left out fall back to SxSplitButton's
    /// own defaults. Each keeps the same sequence number whether or not it is emitted, which lets
    /// the diff match parameters between renders. The region lets several buttons in one row reuse
    /// numbers 0 to 8.
    /// </summary>
    private static void AddSplitButton(RenderTreeBuilder builder, int sequence, string text, ButtonAppearance appearance, RenderFragment menu,
        ButtonShape? shape = null, ControlSize? size = null, string? iconStart = null, bool fluid = false, bool disabled = false)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxSplitButton>(0);
        builder.AddComponentParameter(1, "Text", text);
        if (shape.HasValue)
        {
            builder.AddComponentParameter(2, "Shape", shape.Value);
        }
        if (size.HasValue)
        {
            builder.AddComponentParameter(3, "Size", size.Value);
        }
        if (iconStart != null)
        {
            builder.AddComponentParameter(4, "IconStart", iconStart);
        }
        // Fluid and Disabled are never passed as false; omitting them leaves the component default
        // in place.
        if (fluid)
        {
            builder.AddComponentParameter(5, "Fluid", true);
        }
        if (disabled)
        {
            builder.AddComponentParameter(6, "Disabled", true);
        }
        // Appearance and MenuContent are always passed, unlike the optional settings above.
        builder.AddComponentParameter(7, "Appearance", appearance);
        builder.AddComponentParameter(8, "MenuContent", menu);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Builds a deferred fragment over the given tuples, so nothing renders until the fragment
    /// runs. Every item reuses sequence 0, the usual pattern for frames produced in a loop, so
    /// items are matched by position. An item with a null icon leaves out Icon entirely, and a call
    /// with no tuples yields an empty menu.
    /// </summary>
    private static RenderFragment MenuItems(params (string Text, string? Icon)[] items) => builder =>
    {
        foreach (var (text, icon) in items)
        {
            builder.OpenComponent<SxMenuItem>(0);
            builder.AddComponentParameter(1, "Text", text);
            if (icon != null)
            {
                builder.AddComponentParameter(2, "Icon", icon);
            }
            builder.CloseComponent();
        }
    };
}
