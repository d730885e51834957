/*
 * Stand-in for the library's SxPaginator: first/previous/next/last buttons (with the caller's
 * button contents), optional page-number buttons and an items-per-page choice, moving the
 * SxPaginationState it shares with a data grid.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxPaginator.
/// </summary>
public class SxPaginator : ComponentBase, IDisposable
{
    private SxPaginationState? _subscribed;

    /// <summary>Content of the first-page button.</summary>
    [Parameter] public RenderFragment? FirstButtonContent { get; set; }
    /// <summary>The page sizes offered.</summary>
    [Parameter] public IReadOnlyList<int>? ItemsPerPageOptions { get; set; }
    /// <summary>Content of the last-page button.</summary>
    [Parameter] public RenderFragment? LastButtonContent { get; set; }
    /// <summary>Content of the next-page button.</summary>
    [Parameter] public RenderFragment? NextButtonContent { get; set; }
    /// <summary>Content of the previous-page button.</summary>
    [Parameter] public RenderFragment? PreviousButtonContent { get; set; }
    /// <summary>Whether first/last buttons show.</summary>
    [Parameter] public bool ShowFirstLastButtons { get; set; }
    /// <summary>Whether the page-size choice shows.</summary>
    [Parameter] public bool ShowItemsPerPage { get; set; }
    /// <summary>Whether a button per page shows.</summary>
    [Parameter] public bool ShowPageNumbers { get; set; }
    /// <summary>The state moved.</summary>
    [Parameter] public SxPaginationState State { get; set; }

    /// <inheritdoc />
    protected override void OnParametersSet()
    {
        if (ReferenceEquals(_subscribed, State)) return;
        Unsubscribe();
        _subscribed = State;
        if (State is null) return;
        State.CurrentPageChanged += OnStateChanged;
        State.TotalItemCountChanged += OnStateChanged;
    }

    private void OnStateChanged(object? sender, EventArgs e) => _ = InvokeAsync(StateHasChanged);

    private void Unsubscribe()
    {
        if (_subscribed is null) return;
        _subscribed.CurrentPageChanged -= OnStateChanged;
        _subscribed.TotalItemCountChanged -= OnStateChanged;
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (State is null) return;
        var page = State.CurrentPageIndex;
        var last = State.LastPageIndex ?? 0;
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-paginator");
        if (ShowItemsPerPage)
        {
            builder.OpenElement(2, "select");
            builder.AddAttribute(3, "class", "sx-paginator-size");
            builder.AddAttribute(4, "value", State.ItemsPerPage.ToString());
            builder.AddAttribute(5, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e =>
                int.TryParse(e.Value?.ToString(), out var size) ? State.SetItemsPerPageAsync(size) : Task.CompletedTask));
            foreach (var size in (ItemsPerPageOptions ?? [State.ItemsPerPage]).Append(State.ItemsPerPage).Distinct())
            {
                builder.OpenElement(6, "option");
                builder.AddAttribute(7, "value", size.ToString());
                builder.AddContent(8, size);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        if (ShowFirstLastButtons) Button(builder, 10, "sx-paginator-first", FirstButtonContent, "«", 0, page > 0);
        Button(builder, 11, "sx-paginator-previous", PreviousButtonContent, "‹", page - 1, page > 0);
        builder.OpenElement(12, "span");
        builder.AddAttribute(13, "class", "sx-paginator-summary");
        builder.AddContent(14, $"{page + 1} / {last + 1}");
        builder.CloseElement();
        if (ShowPageNumbers)
        {
            for (var i = 0; i <= last; i++)
                Button(builder, 15, i == page ? "sx-paginator-page sx-paginator-page--current" : "sx-paginator-page", null, (i + 1).ToString(), i, i != page);
        }
        Button(builder, 16, "sx-paginator-next", NextButtonContent, "›", page + 1, page < last);
        if (ShowFirstLastButtons) Button(builder, 17, "sx-paginator-last", LastButtonContent, "»", last, page < last);
        builder.CloseElement();
    }

    private void Button(RenderTreeBuilder builder, int sequence, string css, RenderFragment? content, string text, int target, bool enabled)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", css);
        builder.AddAttribute(3, "disabled", !enabled);
        if (enabled) builder.AddAttribute(4, "onclick", EventCallback.Factory.Create(this, () => State.SetCurrentPageIndexAsync(target)));
        if (content is not null) builder.AddContent(5, content);
        else builder.AddContent(6, text);
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <inheritdoc />
    public void Dispose() => Unsubscribe();
}
