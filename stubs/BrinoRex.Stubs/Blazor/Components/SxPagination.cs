/*
 * Stand-in for the library's SxPagination component: previous and next buttons around a button for
 * each page of TotalItems at ItemsPerPage (a window around the current page when there are many).
 * Choosing a page marks it current and raises SelectedPageIndexChanged with its zero-based index;
 * a disabled pagination raises nothing.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxPagination.
/// </summary>
public partial class SxPagination : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-pagination";

    /// <summary>Extra classes.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>Whether the buttons can't be used.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string? Id { get; set; }
    /// <summary>How many items one page holds.</summary>
    [Parameter] public int ItemsPerPage { get; set; } = 10;
    /// <summary>The zero-based index of the current page.</summary>
    [Parameter] public int SelectedPageIndex { get; set; }
    /// <summary>Raised with the index of the page chosen.</summary>
    [Parameter] public EventCallback<int> SelectedPageIndexChanged { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>The title attribute.</summary>
    [Parameter] public string? Title { get; set; }
    /// <summary>How many items there are in all.</summary>
    [Parameter] public int TotalItems { get; set; }

    /// <summary>The current page now.</summary>
    private int _current;

    /// <summary>How many pages there are (at least one).</summary>
    private int PageCount => Math.Max(1, (TotalItems + Math.Max(1, ItemsPerPage) - 1) / Math.Max(1, ItemsPerPage));

    /// <inheritdoc />
    protected override void OnParametersSet() => _current = Math.Clamp(SelectedPageIndex, 0, PageCount - 1);

    /// <summary>Goes to a page and tells the caller.</summary>
    private async Task GoToAsync(int index)
    {
        if (Disabled || index < 0 || index >= PageCount || index == _current) return;
        _current = index;
        await SelectedPageIndexChanged.InvokeAsync(index);
    }

    /// <summary>The pages to show a button for; null stands for a gap.</summary>
    private IEnumerable<int?> VisiblePages()
    {
        var count = PageCount;
        int? last = null;
        for (var i = 0; i < count; i++)
        {
            if (count <= 9 || i == 0 || i == count - 1 || Math.Abs(i - _current) <= 2)
            {
                if (last is int l && i - l > 1) yield return null;
                yield return i;
                last = i;
            }
        }
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "nav");
        AddCommonAttributes(builder, Disabled ? "sx-disabled" : null);
        builder.AddAttribute(4, "aria-label", "pagination");
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(5, "title", Title);
        AddButton(builder, 6, "‹", _current - 1, Disabled || _current == 0, "sx-pagination-previous", "Previous");
        foreach (var page in VisiblePages())
        {
            if (page is int index)
                AddButton(builder, 7, (index + 1).ToString(), index, Disabled, index == _current ? "sx-pagination-page sx-current" : "sx-pagination-page", null);
            else
                builder.AddMarkupContent(8, "<span class=\"sx-pagination-gap\">…</span>");
        }
        AddButton(builder, 9, "›", _current + 1, Disabled || _current >= PageCount - 1, "sx-pagination-next", "Next");
        builder.CloseElement();
    }

    /// <summary>Adds a button that goes to <paramref name="target"/>.</summary>
    private void AddButton(RenderTreeBuilder builder, int sequence, string text, int target, bool disabled, string cssClass, string? label)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", cssClass);
        builder.AddAttribute(3, "disabled", disabled);
        if (label is not null) builder.AddAttribute(4, "aria-label", label);
        if (target == _current && label is null) builder.AddAttribute(5, "aria-current", "page");
        builder.AddAttribute(6, "onclick", EventCallback.Factory.Create(this, () => GoToAsync(target)));
        builder.AddContent(7, text);
        builder.CloseElement();
        builder.CloseRegion();
    }
}
