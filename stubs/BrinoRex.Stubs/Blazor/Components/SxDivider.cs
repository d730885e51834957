/*
 * Stand-in for the library's SxDivider: a horizontal or vertical separator line, with its title
 * as a label in the line when given.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxDivider.
/// </summary>
public class SxDivider : ComponentBase
{
    /// <summary>Extra class.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>Element id.</summary>
    [Parameter] public string? Id { get; set; }
    /// <summary>Across or down.</summary>
    [Parameter] public Orientation Orientation { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>A label shown in the line.</summary>
    [Parameter] public string? Title { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var vertical = Orientation == Orientation.Vertical;
        var style = string.Concat(vertical ? "display: inline-block; align-self: stretch; border-left: 1px solid var(--sx-colorNeutralStroke1); margin: 0 0.5rem;"
            : "border-top: 1px solid var(--sx-colorNeutralStroke1); margin: 0.5rem 0; text-align: center;",
            string.IsNullOrEmpty(Style) ? "" : " " + Style);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", SxCss.Join("sx-divider", vertical ? "sx-divider--vertical" : "sx-divider--horizontal", Class));
        builder.AddAttribute(2, "role", "separator");
        builder.AddAttribute(3, "aria-orientation", vertical ? "vertical" : "horizontal");
        builder.AddAttribute(4, "style", style);
        if (!string.IsNullOrEmpty(Id)) builder.AddAttribute(5, "id", Id);
        if (!string.IsNullOrEmpty(Title))
        {
            builder.OpenElement(6, "span");
            builder.AddAttribute(7, "class", "sx-divider-title");
            builder.AddContent(8, Title);
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
