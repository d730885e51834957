/*
 * Stand-in for the library's SxPullToRefresh component: its content under a refresh bar. The bar's
 * refresh button stands in for pulling the content down past the threshold: it raises OnRefresh
 * and shows the refreshing state until the callback has finished (or while Refreshing is set).
 * Disabled, it raises nothing.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxPullToRefresh: content the user refreshes.
/// </summary>
public partial class SxPullToRefresh : SxStandIn
{
    /// <summary>Whether an OnRefresh call is still running.</summary>
    private bool _busy;

    /// <inheritdoc />
    protected override string CssName => "sx-pull-to-refresh";

    /// <summary>The content to refresh.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>Whether refreshing is turned off.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>Raised when the user asks for a refresh.</summary>
    [Parameter] public EventCallback OnRefresh { get; set; }
    /// <summary>Whether the caller is refreshing (the indicator shows).</summary>
    [Parameter] public bool Refreshing { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>How far, in pixels, the content must be pulled to refresh.</summary>
    [Parameter] public int Threshold { get; set; } = 60;
    /// <summary>The element's title (tooltip).</summary>
    [Parameter] public string Title { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var refreshing = Refreshing || _busy;
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, string.Join(" ", new[] { refreshing ? "sx-pull-to-refresh--refreshing" : null, Disabled ? "sx-pull-to-refresh--disabled" : null }.Where(s => s is not null)));
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(4, "title", Title);
        builder.AddAttribute(5, "data-threshold", Threshold);

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "sx-pull-to-refresh-bar");
        builder.OpenElement(8, "button");
        builder.AddAttribute(9, "type", "button");
        builder.AddAttribute(10, "class", "sx-pull-to-refresh-button");
        builder.AddAttribute(11, "disabled", Disabled || refreshing);
        builder.AddAttribute(12, "onclick", EventCallback.Factory.Create(this, RefreshAsync));
        builder.AddContent(13, refreshing ? "Refreshing…" : "↓ Refresh");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "sx-pull-to-refresh-content");
        builder.AddAttribute(16, "aria-busy", refreshing ? "true" : "false");
        builder.AddContent(17, ChildContent);
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>Raises OnRefresh, unless disabled or already refreshing, and shows the indicator meanwhile.</summary>
    private async Task RefreshAsync()
    {
        if (Disabled || Refreshing || _busy) return;
        _busy = true;
        try
        {
            StateHasChanged();
            await OnRefresh.InvokeAsync();
        }
        finally
        {
            _busy = false;
        }
    }
}
