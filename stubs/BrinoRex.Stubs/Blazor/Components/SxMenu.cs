/*
 * Stand-in for the library's SxMenu component: a plain role="menu" list of its SxMenuItem children,
 * shown while open. Open(), Close() and Toggle() change the state from code and raise
 * IsOpenChanged; choosing an item raises OnMenuChanged and closes the menu, as do Escape and a
 * click on the (transparent) mask around an open menu.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxMenu.
/// </summary>
/// <remarks>Items reach the menu through a cascading value.</remarks>
public partial class SxMenu : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-menu";

    /// <summary>The Alignment that callers set.</summary>
    [Parameter] public MenuAlignment Alignment { get; set; }
    /// <summary>The AnchorElement that callers set.</summary>
    [Parameter] public ElementReference AnchorElement { get; set; }
    /// <summary>The AnchorId that callers set.</summary>
    [Parameter] public string AnchorId { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The IsOpen that callers set.</summary>
    [Parameter] public bool IsOpen { get; set; }
    /// <summary>The IsOpenChanged that callers set.</summary>
    [Parameter] public EventCallback<bool> IsOpenChanged { get; set; }
    /// <summary>The OnMenuChanged that callers set.</summary>
    [Parameter] public EventCallback<MenuChangeEventArgs> OnMenuChanged { get; set; }
    /// <summary>The Placement that callers set.</summary>
    [Parameter] public MenuPlacement Placement { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The UseMenuService that callers set.</summary>
    [Parameter] public bool UseMenuService { get; set; }

    /// <summary>Whether the menu is shown now (IsOpen, or what code or a choice made it since).</summary>
    private bool _open;

    /// <inheritdoc />
    protected override void OnParametersSet() => _open = IsOpen;

    /// <summary>Opens the menu.</summary>
    public Task Open() => SetOpenAsync(true);

    /// <summary>Closes the menu.</summary>
    public Task Close() => SetOpenAsync(false);

    /// <summary>Opens a closed menu and closes an open one.</summary>
    public Task Toggle() => SetOpenAsync(!_open);

    /// <summary>Raises OnMenuChanged for the chosen item, then closes the menu.</summary>
    internal async Task ItemChosenAsync(SxMenuItem item)
    {
        await OnMenuChanged.InvokeAsync(new MenuChangeEventArgs
        {
            Id = item.Value?.ToString() ?? item.Text,
            Text = item.Text,
            Value = item.Value
        });
        await Close();
    }

    /// <summary>Changes the open state and tells the caller.</summary>
    private async Task SetOpenAsync(bool open)
    {
        if (_open == open) return;
        _open = open;
        await IsOpenChanged.InvokeAsync(open);
        StateHasChanged();
    }

    /// <summary>Closes the menu on Escape.</summary>
    private Task KeyDownAsync(KeyboardEventArgs e) => e.Key == "Escape" ? Close() : Task.CompletedTask;

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (_open)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "sx-menu-mask");
            builder.AddAttribute(2, "onclick", EventCallback.Factory.Create(this, Close));
            builder.CloseElement();
        }
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", CssClass(_open ? "sx-menu-open" : null));
        if (!string.IsNullOrEmpty(Style)) builder.AddAttribute(5, "style", Style);
        if (!string.IsNullOrEmpty(Id)) builder.AddAttribute(6, "id", Id);
        builder.AddAttribute(7, "role", "menu");
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(8, "title", Title);
        if (!string.IsNullOrEmpty(AnchorId)) builder.AddAttribute(9, "data-anchor", AnchorId);
        builder.AddAttribute(10, "data-placement", Placement.ToString());
        builder.AddAttribute(11, "hidden", !_open);
        builder.AddAttribute(12, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, KeyDownAsync));
        if (_open)
        {
            builder.OpenComponent<CascadingValue<SxMenu>>(13);
            builder.AddComponentParameter(14, "Value", this);
            builder.AddComponentParameter(15, "IsFixed", true);
            builder.AddComponentParameter(16, "ChildContent", ChildContent);
            builder.CloseComponent();
        }
        builder.CloseElement();
    }
}
