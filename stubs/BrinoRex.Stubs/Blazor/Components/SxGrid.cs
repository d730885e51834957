/*
 * Stand-in for the library's SxGrid: a CSS grid of Columns columns (12 when not given) with its
 * gap (a ControlSize, or Spacing in steps of 0.25rem), justification and item alignment.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxGrid.
/// </summary>
public class SxGrid : ComponentBase
{
    /// <summary>Vertical alignment of the items.</summary>
    [Parameter] public GridAlignItems AlignItems { get; set; }
    /// <summary>The grid's items.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>Extra class.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>The number of columns.</summary>
    [Parameter] public string? Columns { get; set; }
    /// <summary>Space between the items; wins over Spacing.</summary>
    [Parameter] public ControlSize? Gap { get; set; }
    /// <summary>Element id.</summary>
    [Parameter] public string? Id { get; set; }
    /// <summary>Horizontal distribution of the items.</summary>
    [Parameter] public GridJustify Justify { get; set; }
    /// <summary>Space between the items in steps of 0.25rem.</summary>
    [Parameter] public int Spacing { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>Tooltip text.</summary>
    [Parameter] public string? Title { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var columns = int.TryParse(Columns, out var n) && n > 0 ? n : 12;
        var justify = Justify switch
        {
            GridJustify.Center => "center", GridJustify.End => "end",
            GridJustify.SpaceBetween => "space-between", GridJustify.SpaceAround => "space-around", _ => "start",
        };
        var align = AlignItems switch
        {
            GridAlignItems.Start => "start", GridAlignItems.Center => "center", GridAlignItems.End => "end", _ => "stretch",
        };
        var gap = Gap is { } size ? SxCss.Spacing(size) : (Spacing * 0.25).ToString(System.Globalization.CultureInfo.InvariantCulture) + "rem";
        var style = $"display: grid; grid-template-columns: repeat({columns}, minmax(0, 1fr)); gap: {gap}; justify-items: {(justify.StartsWith("space") ? "stretch" : justify)}; justify-content: {justify}; align-items: {align};"
            + (string.IsNullOrEmpty(Style) ? "" : " " + Style);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", SxCss.Join("sx-grid", Class));
        builder.AddAttribute(2, "style", style);
        if (!string.IsNullOrEmpty(Id)) builder.AddAttribute(3, "id", Id);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(4, "title", Title);
        builder.AddContent(5, ChildContent);
        builder.CloseElement();
    }
}
