/*
 * Stand-in for the library's SxCommandBar component: a role="toolbar" row (or column) of its
 * SxCommandItem children. A plain stand-in measures nothing, so every item stays in the bar: once
 * rendered it reports that through OnOverflowChanged. A disabled bar disables its items.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxCommandBar.
/// </summary>
public partial class SxCommandBar : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-command-bar";

    /// <summary>The items' button look.</summary>
    [Parameter] public ButtonAppearance Appearance { get; set; }
    /// <summary>The SxCommandItem children.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>Extra classes.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>Whether every item is disabled.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string? Id { get; set; }
    /// <summary>How the items line up along the bar.</summary>
    [Parameter] public CommandBarJustify Justify { get; set; }
    /// <summary>When the items show their labels.</summary>
    [Parameter] public LabelMode LabelMode { get; set; }
    /// <summary>Whether items overflow into a menu or wrap.</summary>
    [Parameter] public CommandBarLayoutMode LayoutMode { get; set; }
    /// <summary>How many items always stay in the bar.</summary>
    [Parameter] public int MinVisibleItems { get; set; }
    /// <summary>The overflow button's icon name.</summary>
    [Parameter] public string? MoreIcon { get; set; }
    /// <summary>Raised with the split of items between the bar and the overflow menu.</summary>
    [Parameter] public EventCallback<CommandBarOverflowState> OnOverflowChanged { get; set; }
    /// <summary>Row or column.</summary>
    [Parameter] public Orientation Orientation { get; set; }
    /// <summary>What collapses first when space runs out.</summary>
    [Parameter] public OverflowBehavior OverflowBehavior { get; set; }
    /// <summary>The items' size.</summary>
    [Parameter] public ControlSize Size { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>The title attribute.</summary>
    [Parameter] public string? Title { get; set; }
    /// <summary>The narrowest an item gets when wrapping.</summary>
    [Parameter] public string? WrapMinItemWidth { get; set; }

    /// <summary>The items inside the bar.</summary>
    private readonly List<SxCommandItem> _items = new();

    /// <summary>Adds an item to the bar's count.</summary>
    internal void Register(SxCommandItem item) => _items.Add(item);

    /// <summary>Drops an item that left.</summary>
    internal void Unregister(SxCommandItem item) => _items.Remove(item);

    /// <inheritdoc />
    protected override Task OnAfterRenderAsync(bool firstRender) =>
        firstRender ? OnOverflowChanged.InvokeAsync(new CommandBarOverflowState(_items.Count, 0)) : Task.CompletedTask;

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, $"sx-{Orientation.ToString().ToLowerInvariant()} sx-layout-{LayoutMode.ToString().ToLowerInvariant()}");
        builder.AddAttribute(4, "role", "toolbar");
        builder.AddAttribute(5, "aria-orientation", Orientation.ToString().ToLowerInvariant());
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(6, "title", Title);
        builder.OpenComponent<CascadingValue<SxCommandBar>>(7);
        builder.AddComponentParameter(8, "Value", this);
        builder.AddComponentParameter(9, "IsFixed", true);
        builder.AddComponentParameter(10, "ChildContent", ChildContent);
        builder.CloseComponent();
        builder.CloseElement();
    }
}
