/*
 * Stand-in for the library's SxTabPanel: registers itself with the SxTabs around it (through the
 * cascading value) and shows its content only while it is the active panel.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxTabPanel.
/// </summary>
public class SxTabPanel : ComponentBase, IDisposable
{
    /// <summary>The panel's content.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>Padding around the content.</summary>
    [Parameter] public string? ContentPadding { get; set; }
    /// <summary>Icon name shown on the tab.</summary>
    [Parameter] public string? Icon { get; set; }
    /// <summary>The panel's id, reported when its tab is chosen.</summary>
    [Parameter] public string Id { get; set; } = "";
    /// <summary>The tab's text.</summary>
    [Parameter] public string? Label { get; set; }
    /// <summary>The content's least height.</summary>
    [Parameter] public string? MinContentHeight { get; set; }

    /// <summary>The tab set the panel belongs to.</summary>
    [CascadingParameter] private SxTabs? Tabs { get; set; }

    /// <inheritdoc />
    protected override void OnInitialized() => Tabs?.AddPanel(this);

    /// <summary>Re-renders the panel after the active tab changed.</summary>
    internal void Refresh() => StateHasChanged();

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (Tabs is not null && Tabs.ActiveId != Id) return;
        var style = string.Join(" ", new[]
        {
            string.IsNullOrEmpty(ContentPadding) ? null : $"padding: {ContentPadding};",
            string.IsNullOrEmpty(MinContentHeight) ? null : $"min-height: {MinContentHeight};",
        }.Where(s => s is not null));
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-tab-panel");
        builder.AddAttribute(2, "role", "tabpanel");
        builder.AddAttribute(3, "data-tab-id", Id);
        if (style.Length > 0) builder.AddAttribute(4, "style", style);
        builder.AddContent(5, ChildContent);
        builder.CloseElement();
    }

    /// <inheritdoc />
    public void Dispose() => Tabs?.RemovePanel(this);
}
