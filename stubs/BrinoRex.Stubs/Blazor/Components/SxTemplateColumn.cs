/*
 * Stand-in for the library's SxTemplateColumn: a data grid column whose cell is the caller's
 * template, rendered per item.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// A data grid column rendering a template per item.
/// </summary>
public class SxTemplateColumn<TGridItem> : SxGridColumn<TGridItem>
{
    /// <summary>The cell template, given the row's item.</summary>
    [Parameter] public RenderFragment<TGridItem>? ChildContent { get; set; }
    /// <summary>Extra class of the cells.</summary>
    [Parameter] public string? CellClass { get; set; }

    internal override string? CellClassName => CellClass;

    internal override void RenderCell(RenderTreeBuilder builder, TGridItem item)
    {
        if (ChildContent is not null) builder.AddContent(0, ChildContent(item));
    }
}
