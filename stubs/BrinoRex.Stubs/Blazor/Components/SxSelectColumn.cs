/*
 * Stand-in for the library's SxSelectColumn: a data grid column of checkboxes selecting rows
 * (one row in Single mode; many, with a select-all box, in Multiple mode), optionally by a click
 * anywhere on the row. Each change raises SelectedItemsChanged with the new selection.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// A data grid column selecting rows.
/// </summary>
public class SxSelectColumn<TGridItem> : SxGridColumn<TGridItem>
{
    private List<TGridItem> _selected = [];

    /// <summary>Whether a click on the row toggles it.</summary>
    [Parameter] public bool SelectFromEntireRow { get; set; }
    /// <summary>Single or multiple selection.</summary>
    [Parameter] public DataGridSelectMode SelectMode { get; set; }
    /// <summary>The selected items.</summary>
    [Parameter] public IEnumerable<TGridItem>? SelectedItems { get; set; }
    /// <summary>Raised with the new selection after each change.</summary>
    [Parameter] public EventCallback<IEnumerable<TGridItem>> SelectedItemsChanged { get; set; }

    /// <inheritdoc />
    protected override void OnParametersSet()
    {
        if (SelectedItems is not null && !ReferenceEquals(SelectedItems, _selected)) _selected = SelectedItems.ToList();
        base.OnParametersSet();
    }

    internal override bool IsSelected(TGridItem item) => _selected.Contains(item);

    internal override Task OnRowClickAsync(TGridItem item) => SelectFromEntireRow ? ToggleAsync(item) : Task.CompletedTask;

    private Task ToggleAsync(TGridItem item)
    {
        if (_selected.Contains(item)) _selected = _selected.Where(i => !EqualityComparer<TGridItem>.Default.Equals(i, item)).ToList();
        else _selected = SelectMode == DataGridSelectMode.Single ? [item] : [.. _selected, item];
        return ChangedAsync();
    }

    private Task ToggleAllAsync(IReadOnlyList<TGridItem> rows)
    {
        _selected = rows.All(_selected.Contains) ? _selected.Except(rows).ToList() : _selected.Union(rows).ToList();
        return ChangedAsync();
    }

    private async Task ChangedAsync()
    {
        await SelectedItemsChanged.InvokeAsync(_selected);
        Grid?.Refresh();
    }

    internal override void RenderHeader(RenderTreeBuilder builder, IReadOnlyList<TGridItem> rows)
    {
        if (SelectMode != DataGridSelectMode.Multiple) return;
        builder.OpenElement(0, "input");
        builder.AddAttribute(1, "type", "checkbox");
        builder.AddAttribute(2, "class", "sx-datagrid-select-all");
        builder.AddAttribute(3, "checked", rows.Count > 0 && rows.All(_selected.Contains));
        builder.AddAttribute(4, "onclick", EventCallback.Factory.Create(this, () => ToggleAllAsync(rows)));
        builder.CloseElement();
    }

    internal override void RenderCell(RenderTreeBuilder builder, TGridItem item)
    {
        builder.OpenElement(0, "input");
        builder.AddAttribute(1, "type", SelectMode == DataGridSelectMode.Single ? "radio" : "checkbox");
        builder.AddAttribute(2, "class", "sx-datagrid-select");
        builder.AddAttribute(3, "checked", _selected.Contains(item));
        builder.AddAttribute(4, "onclick", EventCallback.Factory.Create(this, () => ToggleAsync(item)));
        builder.AddEventStopPropagationAttribute(5, "onclick", true);
        builder.CloseElement();
    }
}
