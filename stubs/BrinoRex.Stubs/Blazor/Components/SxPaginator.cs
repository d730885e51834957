/*
 * Stand-in for the library's SxPaginator component: the paging controls of an SxPaginationState
 * (a data grid's). First, previous, next and last buttons (with the caller's contents when given),
 * page number buttons, a page-size choice and "page x of y"; each moves the state, which tells the
 * grid. It re-renders when the state's page or total changes.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxPaginator.
/// </summary>
public partial class SxPaginator : SxStandIn, IDisposable
{
    /// <inheritdoc />
    protected override string CssName => "sx-paginator";

    /// <summary>Content of the first-page button.</summary>
    [Parameter] public RenderFragment? FirstButtonContent { get; set; }
    /// <summary>The page sizes offered.</summary>
    [Parameter] public IEnumerable<int>? ItemsPerPageOptions { get; set; }
    /// <summary>Content of the last-page button.</summary>
    [Parameter] public RenderFragment? LastButtonContent { get; set; }
    /// <summary>Content of the next-page button.</summary>
    [Parameter] public RenderFragment? NextButtonContent { get; set; }
    /// <summary>Content of the previous-page button.</summary>
    [Parameter] public RenderFragment? PreviousButtonContent { get; set; }
    /// <summary>Whether first and last buttons are shown.</summary>
    [Parameter] public bool ShowFirstLastButtons { get; set; }
    /// <summary>Whether the page-size choice is shown.</summary>
    [Parameter] public bool ShowItemsPerPage { get; set; }
    /// <summary>Whether a button for each page is shown.</summary>
    [Parameter] public bool ShowPageNumbers { get; set; }
    /// <summary>The paging state it moves.</summary>
    [Parameter] public SxPaginationState? State { get; set; }

    /// <summary>The state subscribed to.</summary>
    private SxPaginationState? _subscribed;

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

    /// <summary>Re-renders on the renderer's thread after the state changed.</summary>
    private void OnStateChanged(object? sender, EventArgs e) => _ = InvokeAsync(StateHasChanged);

    /// <summary>Stops listening to the old state.</summary>
    private void Unsubscribe()
    {
        if (_subscribed is null) return;
        _subscribed.CurrentPageChanged -= OnStateChanged;
        _subscribed.TotalItemCountChanged -= OnStateChanged;
        _subscribed = null;
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var state = State ?? new SxPaginationState();
        var current = state.CurrentPageIndex;
        var last = state.LastPageIndex ?? 0;
        builder.OpenElement(0, "nav");
        builder.AddAttribute(1, "class", CssName);
        builder.AddAttribute(2, "aria-label", "pagination");
        if (ShowItemsPerPage)
        {
            builder.OpenElement(3, "label");
            builder.AddAttribute(4, "class", "sx-paginator-size");
            builder.AddContent(5, "Items per page ");
            builder.OpenElement(6, "select");
            builder.AddAttribute(7, "value", state.ItemsPerPage.ToString());
            builder.AddAttribute(8, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
                e => int.TryParse(e.Value?.ToString(), out var size) ? state.SetItemsPerPageAsync(size) : Task.CompletedTask));
            foreach (var option in (ItemsPerPageOptions ?? new[] { 10, 20, 50 }).Append(state.ItemsPerPage).Distinct().Order())
            {
                builder.OpenElement(9, "option");
                builder.AddAttribute(10, "value", option.ToString());
                builder.AddAttribute(11, "selected", option == state.ItemsPerPage);
                builder.AddContent(12, option);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.OpenElement(13, "span");
        builder.AddAttribute(14, "class", "sx-paginator-summary");
        builder.AddContent(15, $"Page {current + 1} of {last + 1}");
        if (state.TotalItemCount is int total) builder.AddContent(16, $" ({total} items)");
        builder.CloseElement();
        if (ShowFirstLastButtons) AddButton(builder, 17, state, 0, current == 0, "sx-paginator-first", "First", FirstButtonContent, "«");
        AddButton(builder, 18, state, current - 1, current == 0, "sx-paginator-previous", "Previous", PreviousButtonContent, "‹");
        if (ShowPageNumbers)
            for (var i = 0; i <= last; i++)
                AddButton(builder, 19, state, i, false, i == current ? "sx-paginator-page sx-current" : "sx-paginator-page", null, null, (i + 1).ToString());
        AddButton(builder, 20, state, current + 1, current >= last, "sx-paginator-next", "Next", NextButtonContent, "›");
        if (ShowFirstLastButtons) AddButton(builder, 21, state, last, current >= last, "sx-paginator-last", "Last", LastButtonContent, "»");
        builder.CloseElement();
    }

    /// <summary>Adds a button that moves the state to page <paramref name="target"/>.</summary>
    private void AddButton(RenderTreeBuilder builder, int sequence, SxPaginationState state, int target, bool disabled,
        string cssClass, string? label, RenderFragment? content, string text)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", cssClass);
        builder.AddAttribute(3, "disabled", disabled);
        if (label is not null) builder.AddAttribute(4, "aria-label", label);
        builder.AddAttribute(5, "onclick", EventCallback.Factory.Create(this, () => state.SetCurrentPageIndexAsync(target)));
        if (content is not null) builder.AddContent(6, content);
        else builder.AddContent(7, text);
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <inheritdoc />
    public void Dispose() => Unsubscribe();
}
