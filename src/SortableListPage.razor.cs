/*
 * Renders the gallery page for the sortable list: a header, then a playground holding a live demo,
 * a static showcase and an inspector with two toggles. Toggle changes reach HandleUpdate, which
 * sets _sort and _handle. The callback targets this page, so the page then re-renders and
 * RenderBlazor passes the new values to the demo list. Reorders in the demo replace _items, which
 * both the demo and the showcase read, so the showcase shows the demo's order after the next
 * render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;
using BrinoRex.App.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxSortableList")]
public class SortableListPage : ComponentBase
{
    /// <summary>
    /// Shared by the demo and the showcase; the demo's update handler assigns a new list here
    /// instead of editing this one.
    /// </summary>
    private List<string> _items = new() { "项目 A", "项目 B", "项目 C", "项目 D" };
    private bool _sort = true;
    private bool _handle = false;
    /// <summary>
    /// Filled in OnInitialized; the empty list only covers the time before that runs.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = new();

    /// <summary>
    /// Sequence numbers are constant literals so Blazor's diff can pair frames from one render with
    /// the next.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxSortableList (可排序列表)");
        __builder.AddComponentParameter(2, "Description", "支持通过拖拽调整项顺序的交互式列表。遵循 Fluent UI Blazor API 规格。");
        __builder.CloseComponent();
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
                __builder3.AddComponentParameter(14, "ComponentName", "SxSortableList");
                __builder3.AddComponentParameter(15, "Showcase", RenderShowcase);
                __builder3.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                __builder3.AddComponentParameter(17, "InspectorGroups", _inspectorGroups);
                // Created with this page as receiver, so after HandleUpdate returns the page
                // re-renders and the demo receives the changed Sort and Handle values.
                __builder3.AddComponentParameter(18, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Each Id must match a case in HandleUpdate. Initial Values come from the fields, so the
        // panel starts in step with the demo: sort on, handle off.
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new PropertyResultGroup
            {
                Title = "排序配置",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "sort", Label = "允许排序", Type = PropertyType.Toggle, Value = _sort },
                    new() { Id = "handle", Label = "使用拖拽柄", Type = PropertyType.Toggle, Value = _handle }
                }
            }
        };
    }

    private void HandleUpdate(PropertyUpdateArgs args)
    {
        // Ids other than sort and handle are ignored. A null Value falls back to that field's
        // starting default. A Value that is not a bool makes the cast throw.
        switch (args.Id)
        {
            case "sort": _sort = (bool)(args.Value ?? true); break;
            case "handle": _handle = (bool)(args.Value ?? false); break;
        }
    }

    /// <summary>
    /// The fragment reads _sort, _handle and _items when it runs, not when it is created, so every
    /// render of the playground uses their current values.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(19);
        __builder.AddComponentParameter(20, "ContentMode", ArtboardContentMode.Filled);
        __builder.AddAttribute(21, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxSortableList<string>>(0);
            __builder2.AddComponentParameter(1, "Items", _items);
            __builder2.AddAttribute(2, "Sort", _sort);
            __builder2.AddAttribute(3, "Handle", _handle);
            __builder2.AddAttribute(4, "OnUpdate", EventCallback.Factory.Create<SortableListEventArgs<string>>(this, (SortableListEventArgs<string> args) =>
            {
                // ToList copies the reported order into a new list. A null NewItems keeps the
                // current list, so a bad event cannot empty the demo.
                _items = args.NewItems?.ToList() ?? _items;
            }));
            __builder2.AddAttribute(5, "ItemTemplate", (RenderFragment<string>)(item => __itemBuilder =>
            {
                __itemBuilder.OpenElement(0, "div");
                __itemBuilder.AddAttribute(1, "style", "padding: 0.75rem; border: 1px solid var(--sx-colorNeutralStroke1); margin-bottom: 0.5rem; background: var(--sx-colorNeutralBackground1); border-radius: 4px; display: flex; align-items: center; gap: 1rem;");
                // When the handle option is off, the icon's frames are skipped. The span keeps
                // sequence 6 either way, so the diff treats it as the same element when the toggle
                // flips.
                if (_handle)
                {
                    __itemBuilder.OpenComponent<SxIcon>(2);
                    __itemBuilder.AddAttribute(3, "Name", "grip-vertical");
                    __itemBuilder.AddAttribute(4, "Class", "sx-sortable-handle");
                    __itemBuilder.AddAttribute(5, "Style", "cursor: grab;");
                    __itemBuilder.CloseComponent();
                }
                __itemBuilder.OpenElement(6, "span");
                __itemBuilder.AddContent(7, item);
                __itemBuilder.CloseElement();
                __itemBuilder.CloseElement();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// This list gets no Sort, Handle or OnUpdate, so it runs on the component's defaults. Only the
    /// demo list reassigns _items.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenElement(22, "div");
        __builder.AddAttribute(23, "style", "display: flex; flex-direction: column; gap: 2rem; width: 100%;");
        __builder.OpenElement(24, "div");
        __builder.OpenComponent<SxTypography>(25);
        __builder.AddComponentParameter(26, "Variant", TypographyVariant.Body1Strong);
        __builder.AddAttribute(27, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.AddMarkupContent(28, "基础拖拽列表");
        }));
        __builder.CloseComponent();
        __builder.AddMarkupContent(29, "\n                ");
        __builder.OpenElement(30, "div");
        __builder.AddAttribute(31, "style", "max-width: 400px; margin-top: 1rem;");
        __builder.OpenComponent<SxSortableList<string>>(32);
        __builder.AddComponentParameter(33, "Items", (IEnumerable<string>)_items);
        __builder.AddAttribute(34, "ItemTemplate", (RenderFragment<string>)(item => __builder2 =>
        {
            __builder2.OpenElement(35, "div");
            __builder2.AddAttribute(36, "style", "padding: 0.75rem; border: 1px solid var(--sx-colorNeutralStroke1); margin-bottom: 0.5rem; background: var(--sx-colorNeutralBackground1); border-radius: 4px;");
            __builder2.AddContent(37, item);
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
        // Closes, in order, the list's max-width wrapper, the titled block and the outer flex
        // column.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
    };
}
