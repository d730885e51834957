/*
 * Stand-in for the library's SxImage component: an img element with its source, alternative text
 * and object-fit; a disabled image is dimmed.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxImage: a picture.
/// </summary>
public class SxImage : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-image";

    /// <summary>Alternative text.</summary>
    [Parameter] public string Alt { get; set; }
    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>Whether the image is dimmed as disabled.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>How the picture fills its box.</summary>
    [Parameter] public ObjectFit Fit { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>Address of the picture.</summary>
    [Parameter] public string Src { get; set; }
    /// <summary>Inline CSS.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>Tooltip text.</summary>
    [Parameter] public string Title { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var fit = Fit == ObjectFit.ScaleDown ? "scale-down" : Fit.ToString().ToLowerInvariant();
        builder.OpenElement(0, "img");
        builder.AddAttribute(1, "class", CssClass(Disabled ? "sx-disabled" : null));
        builder.AddAttribute(2, "style", SxDisplayParts.Style($"object-fit: {fit}", Disabled ? "opacity: 0.5" : null, Style));
        if (!string.IsNullOrEmpty(Id)) builder.AddAttribute(3, "id", Id);
        builder.AddAttribute(10, "src", Src);
        builder.AddAttribute(11, "alt", Alt);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(12, "title", Title);
        builder.CloseElement();
    }
}
