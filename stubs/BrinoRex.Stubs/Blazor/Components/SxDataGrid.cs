/*
 * Stand-in for the library's SxDataGrid: a plain <table> of the items (Items, or pages fetched
 * from ItemsProvider) with a header cell per registered column and a row per item. A sortable
 * header sorts on click and reverses on a second click; Pagination shows one page at a time;
 * column filters (typed in a column's menu) narrow the rows; row clicks reach select columns.
 * Virtualization is not rebuilt: all rows of the window render plainly.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxDataGrid.
/// </summary>
public class SxDataGrid<TGridItem> : SxStandIn, IDisposable
{
    private readonly List<SxGridColumn<TGridItem>> _columns = [];
    private readonly SxFilterState _ownFilterState = new();
    private SxGridColumn<TGridItem>? _lastTouched;
    private SxGridColumn<TGridItem>? _sortColumn;
    private bool _sortAscending = true;
    private bool _defaultSortApplied;
    private bool _rendered;
    private SxGridColumn<TGridItem>? _openMenu;
    private bool _filterStateGiven;
    private SxPaginationState? _subscribed;
    private SxGridItemsProvider<TGridItem>? _lastProvider;
    private CancellationTokenSource? _loadCts;
    private IReadOnlyList<TGridItem> _providerItems = [];
    private bool _loading;
    private Exception? _error;

    /// <inheritdoc />
    protected override string CssName => "sx-datagrid";

    /// <summary>The columns.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>Extra CSS class.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>Shown when there are no rows.</summary>
    [Parameter] public RenderFragment? EmptyContent { get; set; }
    /// <summary>Shown when the provider failed.</summary>
    [Parameter] public RenderFragment<Exception>? ErrorContent { get; set; }
    /// <summary>Where the column filters are kept (the grid keeps its own when not given).</summary>
    [Parameter] public SxFilterState? FilterState { get; set; }
    /// <summary>Whether and how the header row is rendered.</summary>
    [Parameter] public GenerateHeaderOption GenerateHeader { get; set; }
    /// <summary>The CSS grid-template-columns of the column widths.</summary>
    [Parameter] public string? GridTemplateColumns { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string? Id { get; set; }
    /// <summary>The items, when all are at hand.</summary>
    [Parameter] public IQueryable<TGridItem>? Items { get; set; }
    /// <summary>Fetches windows of items, when they are remote.</summary>
    [Parameter] public SxGridItemsProvider<TGridItem>? ItemsProvider { get; set; }
    /// <summary>Shown while the provider loads.</summary>
    [Parameter] public RenderFragment? LoadingContent { get; set; }
    /// <summary>Rows rendered beyond the visible ones when virtualizing (not used by the stand-in).</summary>
    [Parameter] public int OverscanCount { get; set; }
    /// <summary>Shows one page at a time.</summary>
    [Parameter] public SxPaginationState? Pagination { get; set; }
    /// <summary>Whether columns can be resized.</summary>
    [Parameter] public bool ResizableColumns { get; set; }
    /// <summary>Whether resize handles show on all rows.</summary>
    [Parameter] public bool ResizeOnAllRows { get; set; }
    /// <summary>How columns are resized.</summary>
    [Parameter] public DataGridResizeType ResizeType { get; set; }
    /// <summary>The row height.</summary>
    [Parameter] public DataGridRowSize RowSize { get; set; }
    /// <summary>Whether column menus are offered (the stand-in offers one wherever a column has a filter or options).</summary>
    [Parameter] public bool ShowColumnOptions { get; set; }
    /// <summary>Whether rows highlight on hover.</summary>
    [Parameter] public bool ShowHover { get; set; }
    /// <summary>The sizing mode.</summary>
    [Parameter] public DataGridSizing? Sizing { get; set; }
    /// <summary>Whether rows alternate in shade.</summary>
    [Parameter] public bool Striped { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>The title attribute.</summary>
    [Parameter] public string? Title { get; set; }
    /// <summary>Whether rows are virtualized (the stand-in renders all rows).</summary>
    [Parameter] public bool Virtualize { get; set; }

    private SxFilterState Filters => FilterState ?? _ownFilterState;

    /// <inheritdoc />
    public override Task SetParametersAsync(ParameterView parameters)
    {
        _filterStateGiven = parameters.TryGetValue<SxFilterState?>(nameof(FilterState), out _);
        return base.SetParametersAsync(parameters);
    }

    /// <inheritdoc />
    protected override async Task OnParametersSetAsync()
    {
        if (!ReferenceEquals(_subscribed, Pagination))
        {
            if (_subscribed is not null) _subscribed.CurrentPageChanged -= OnPageChanged;
            if (Pagination is not null) Pagination.CurrentPageChanged += OnPageChanged;
            _subscribed = Pagination;
        }
        if (ItemsProvider is null) _lastProvider = null;
        else if (_rendered && !Equals(ItemsProvider, _lastProvider)) await LoadAsync();
    }

    /// <inheritdoc />
    protected override Task OnAfterRenderAsync(bool firstRender)
    {
        if (!firstRender) return Task.CompletedTask;
        _rendered = true;
        return ItemsProvider is not null ? LoadAsync() : Task.CompletedTask;
    }

    /// <summary>Registers a column (in the order the columns render) as its parameters are set.</summary>
    internal void TouchColumn(SxGridColumn<TGridItem> column)
    {
        if (!_columns.Contains(column))
            _columns.Insert(_lastTouched is null ? 0 : _columns.IndexOf(_lastTouched) + 1, column);
        _lastTouched = column;
    }

    /// <summary>Forgets a removed column.</summary>
    internal void RemoveColumn(SxGridColumn<TGridItem> column)
    {
        _columns.Remove(column);
        if (ReferenceEquals(_sortColumn, column)) _sortColumn = null;
        StateHasChanged();
    }

    /// <summary>Re-renders the grid (after a selection change).</summary>
    internal void Refresh() => StateHasChanged();

    /// <summary>Reloads the rows: fetches the current window again, or recomputes them from Items.</summary>
    public Task RefreshDataAsync() => InvokeAsync(Reload);

    private void OnPageChanged(object? sender, EventArgs e) => _ = InvokeAsync(Reload);

    private Task Reload()
    {
        if (ItemsProvider is not null) return LoadAsync();
        StateHasChanged();
        return Task.CompletedTask;
    }

    private Task SortByColumnAsync(SxGridColumn<TGridItem> column)
    {
        _sortAscending = ReferenceEquals(_sortColumn, column) ? !_sortAscending : column.FirstSortDirection == SortDirection.Ascending;
        _sortColumn = column;
        return Reload();
    }

    private async Task FilterAsync(SxGridColumn<TGridItem> column, string? text)
    {
        Filters.SetFilter(column.FilterKey, text);
        if (Pagination is not null) await Pagination.SetCurrentPageIndexAsync(0);
        await Reload();
    }

    private bool IsFilterable(SxGridColumn<TGridItem> column) => column.FilterableSetting ?? !_filterStateGiven;

    private IQueryable<TGridItem> ApplyFilters(IQueryable<TGridItem> source)
    {
        var active = _columns.Where(c => IsFilterable(c) && Filters.GetFilter(c.FilterKey).Length > 0)
            .Select(c => (Column: c, Text: Filters.GetFilter(c.FilterKey))).ToList();
        if (active.Count == 0) return source;
        Func<TGridItem, bool> keep = item => active.All(f => SxFilterState.Matches(f.Column.FilterValue(item), f.Text));
        return source.Where(item => keep(item));
    }

    private IQueryable<TGridItem> ApplySort(IQueryable<TGridItem> source) =>
        _sortColumn is null ? source : _sortColumn.ApplySort(source, _sortAscending);

    private async Task LoadAsync()
    {
        _lastProvider = ItemsProvider;
        if (ItemsProvider is null) return;
        _loadCts?.Cancel();
        var cts = _loadCts = new CancellationTokenSource();
        var request = new SxGridItemsProviderRequest<TGridItem>(
            Pagination is null ? 0 : Pagination.CurrentPageIndex * Pagination.ItemsPerPage,
            Pagination?.ItemsPerPage, _sortColumn, _sortAscending, ApplySort, ApplyFilters, cts.Token);
        _loading = true;
        _error = null;
        StateHasChanged();
        try
        {
            var result = await ItemsProvider(request);
            if (cts.IsCancellationRequested) return;
            _providerItems = result.Items ?? [];
            if (Pagination is not null) await Pagination.SetTotalItemCountAsync(result.TotalItemCount);
        }
        catch (OperationCanceledException) when (cts.IsCancellationRequested)
        {
            return;
        }
        catch (Exception ex)
        {
            _error = ex;
        }
        _loading = false;
        StateHasChanged();
    }

    /// <summary>The rows of the current view: computed from Items, or the provider's last window.</summary>
    private IReadOnlyList<TGridItem> CurrentRows()
    {
        if (!_defaultSortApplied && _columns.Count > 0)
        {
            _defaultSortApplied = true;
            if (_sortColumn is null && _columns.FirstOrDefault(c => c.IsDefaultSort) is { } first)
                (_sortColumn, _sortAscending) = (first, first.FirstSortDirection == SortDirection.Ascending);
        }
        if (Items is null) return _providerItems;
        var query = ApplyFilters(Items);
        if (Pagination is not null)
        {
            _ = Pagination.SetTotalItemCountAsync(query.Count());
            return ApplySort(query).Skip(Pagination.CurrentPageIndex * Pagination.ItemsPerPage).Take(Pagination.ItemsPerPage).ToList();
        }
        return ApplySort(query).ToList();
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        _lastTouched = null;
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, string.Join(" ", new[]
        {
            Striped ? "sx-datagrid--striped" : null, ShowHover ? "sx-datagrid--hover" : null,
            Enum.IsDefined(RowSize) ? $"sx-datagrid--{RowSize.ToString().ToLowerInvariant()}" : null,
        }.Where(c => c is not null)));
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(4, "title", Title);
        builder.OpenComponent<CascadingValue<SxDataGrid<TGridItem>>>(5);
        builder.AddComponentParameter(6, "Value", this);
        builder.AddComponentParameter(7, "IsFixed", true);
        builder.AddComponentParameter(8, "ChildContent", (RenderFragment)(inner =>
        {
            inner.AddContent(0, ChildContent);
            // The table renders after the columns have received their parameters.
            inner.OpenComponent<SxGridDefer>(1);
            inner.AddComponentParameter(2, "ChildContent", (RenderFragment)RenderTable);
            inner.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    }

    private void RenderTable(RenderTreeBuilder builder)
    {
        var rows = CurrentRows();
        var columns = _columns.ToList();
        builder.OpenElement(0, "table");
        builder.AddAttribute(1, "class", "sx-datagrid-table");
        // With GridTemplateColumns the table lays its cells out as a CSS grid of those tracks.
        var templated = !string.IsNullOrEmpty(GridTemplateColumns);
        var contents = templated ? "display: contents;" : null;
        if (templated) builder.AddAttribute(2, "style", $"display: grid; grid-template-columns: {GridTemplateColumns};");
        if (GenerateHeader != GenerateHeaderOption.None)
        {
            builder.OpenElement(3, "thead");
            if (GenerateHeader == GenerateHeaderOption.Sticky) builder.AddAttribute(4, "class", "sx-datagrid-header--sticky");
            builder.AddAttribute(5, "style", contents);
            builder.OpenElement(6, "tr");
            builder.AddAttribute(7, "class", "sx-datagrid-header-row");
            builder.AddAttribute(8, "style", contents);
            foreach (var column in columns)
            {
                builder.OpenElement(9, "th");
                builder.SetKey(column);
                builder.AddAttribute(10, "class", "sx-datagrid-header-cell" + (ReferenceEquals(column, _sortColumn) ? (_sortAscending ? " sx-datagrid-sorted-asc" : " sx-datagrid-sorted-desc") : ""));
                builder.AddAttribute(11, "style", CellStyle(column, true));
                RenderHeaderCell(builder, column, rows);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.OpenElement(20, "tbody");
        builder.AddAttribute(21, "style", contents);
        if (_error is not null || (_loading && LoadingContent is not null) || rows.Count == 0)
        {
            builder.OpenElement(22, "tr");
            builder.AddAttribute(23, "style", contents);
            builder.OpenElement(24, "td");
            builder.AddAttribute(25, "colspan", Math.Max(1, columns.Count));
            builder.AddAttribute(26, "class", "sx-datagrid-message");
            if (templated) builder.AddAttribute(27, "style", "grid-column: 1 / -1;");
            if (_error is not null) builder.AddContent(28, ErrorContent?.Invoke(_error) ?? (RenderFragment)(b => b.AddContent(0, _error.Message)));
            else if (_loading) builder.AddContent(29, LoadingContent);
            else builder.AddContent(30, EmptyContent);
            builder.CloseElement();
            builder.CloseElement();
        }
        else
        {
            foreach (var item in rows)
            {
                builder.OpenElement(31, "tr");
                var selected = columns.Any(c => c.IsSelected(item));
                builder.AddAttribute(32, "class", selected ? "sx-datagrid-row sx-datagrid-row--selected" : "sx-datagrid-row");
                builder.AddAttribute(33, "style", contents ?? (Enum.IsDefined(RowSize) ? $"height: {(int)RowSize}px" : null));
                builder.AddAttribute(34, "onclick", EventCallback.Factory.Create(this, () => OnRowClickAsync(columns, item)));
                foreach (var column in columns)
                {
                    builder.OpenElement(35, "td");
                    builder.AddAttribute(36, "class", string.IsNullOrEmpty(column.CellClassName) ? "sx-datagrid-cell" : "sx-datagrid-cell " + column.CellClassName);
                    builder.AddAttribute(37, "style", CellStyle(column, false));
                    builder.OpenRegion(38);
                    column.RenderCell(builder, item);
                    builder.CloseRegion();
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
        }
        builder.CloseElement();
        builder.CloseElement();
    }

    private void RenderHeaderCell(RenderTreeBuilder builder, SxGridColumn<TGridItem> column, IReadOnlyList<TGridItem> rows)
    {
        builder.OpenRegion(12);
        if (column.IsSortable)
        {
            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "type", "button");
            builder.AddAttribute(2, "class", "sx-datagrid-sort-button");
            builder.AddAttribute(3, "onclick", EventCallback.Factory.Create(this, () => SortByColumnAsync(column)));
            builder.AddContent(4, column.Title);
            if (ReferenceEquals(column, _sortColumn)) builder.AddContent(5, _sortAscending ? " ▲" : " ▼");
            builder.CloseElement();
        }
        else
        {
            builder.OpenRegion(6);
            column.RenderHeader(builder, rows);
            builder.CloseRegion();
        }
        var filterable = IsFilterable(column);
        if (filterable || column.ColumnOptions is not null)
        {
            builder.OpenElement(7, "button");
            builder.AddAttribute(8, "type", "button");
            builder.AddAttribute(9, "class", "sx-datagrid-menu-trigger");
            builder.AddAttribute(10, "onclick", EventCallback.Factory.Create(this, () => _openMenu = ReferenceEquals(_openMenu, column) ? null : column));
            builder.AddContent(11, "⋮");
            builder.CloseElement();
            if (ReferenceEquals(_openMenu, column))
            {
                builder.OpenElement(12, "div");
                builder.AddAttribute(13, "class", "sx-datagrid-column-menu");
                if (filterable)
                {
                    builder.OpenElement(14, "input");
                    builder.AddAttribute(15, "type", "text");
                    builder.AddAttribute(16, "class", "sx-datagrid-filter-input");
                    builder.AddAttribute(17, "value", Filters.GetFilter(column.FilterKey));
                    builder.AddAttribute(18, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, e => FilterAsync(column, e.Value?.ToString())));
                    builder.CloseElement();
                }
                builder.AddContent(19, column.ColumnOptions);
                builder.CloseElement();
            }
        }
        builder.CloseRegion();
    }

    private static string? CellStyle(SxGridColumn<TGridItem> column, bool header)
    {
        var align = column.Align switch
        {
            DataGridAlign.Center => "center",
            DataGridAlign.End or DataGridAlign.Right => "right",
            DataGridAlign.Start => "left",
            _ => null,
        };
        var style = string.Concat(
            header && column.Width is not null ? $"width: {column.Width}; " : "",
            align is not null ? $"text-align: {align};" : "").Trim();
        return style.Length > 0 ? style : null;
    }

    private async Task OnRowClickAsync(IReadOnlyList<SxGridColumn<TGridItem>> columns, TGridItem item)
    {
        foreach (var column in columns) await column.OnRowClickAsync(item);
    }

    /// <inheritdoc />
    public void Dispose()
    {
        if (_subscribed is not null) _subscribed.CurrentPageChanged -= OnPageChanged;
        _loadCts?.Cancel();
    }
}
