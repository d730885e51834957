/*
 * Stand-in for the library's SxSection: a <section> band with its background and gutter around
 * its content; with an Orientation it lays its children out in a row or a column.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxSection.
/// </summary>
public class SxSection : ComponentBase
{
    /// <summary>Background of the band.</summary>
    [Parameter] public string? Background { get; set; }
    /// <summary>Whether the content runs to the band's edges.</summary>
    [Parameter] public bool Bleed { get; set; }
    /// <summary>The section's content.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>Extra class.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>Whether the section fills its container's height.</summary>
    [Parameter] public bool Fill { get; set; }
    /// <summary>Space around the content.</summary>
    [Parameter] public ControlSize GutterSize { get; set; }
    /// <summary>Lays the children out in a row or a column.</summary>
    [Parameter] public Orientation? Orientation { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var style = string.Concat(
            string.IsNullOrEmpty(Background) ? "" : $"background: {Background}; ",
            $"padding: {(Bleed ? "0" : SxCss.Spacing(GutterSize))};",
            Fill ? " flex: 1 1 auto; min-height: 100%;" : "",
            Orientation is { } o ? $" display: flex; flex-direction: {(o == Components.Orientation.Vertical ? "column" : "row")};" : "");
        builder.OpenElement(0, "section");
        builder.AddAttribute(1, "class", SxCss.Join("sx-section",
            Orientation is { } orientation ? $"sx-section--{orientation.ToString().ToLowerInvariant()}" : null,
            Fill ? "sx-section--fill" : null, Bleed ? "sx-section--bleed" : null, Class));
        builder.AddAttribute(2, "style", style);
        builder.AddContent(3, ChildContent);
        builder.CloseElement();
    }
}
