/*
 * Stand-in for the library's SxGridItem: a grid cell spanning its columns out of 12 (the large
 * span where given, else the medium, else the small, else all 12).
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxGridItem.
/// </summary>
public class SxGridItem : ComponentBase
{
    /// <summary>The cell's content.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>Columns spanned on large screens.</summary>
    [Parameter] public int Lg { get; set; }
    /// <summary>Columns spanned on medium screens.</summary>
    [Parameter] public int Md { get; set; }
    /// <summary>Columns spanned on small screens.</summary>
    [Parameter] public int Xs { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var span = new[] { Lg, Md, Xs }.FirstOrDefault(s => s > 0);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-grid-item");
        builder.AddAttribute(2, "style", $"grid-column: span {(span > 0 ? Math.Min(span, 12) : 12)};");
        builder.AddContent(3, ChildContent);
        builder.CloseElement();
    }
}
