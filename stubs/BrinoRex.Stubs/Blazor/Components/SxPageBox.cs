/*
 * Stand-in for the library's SxPageBox: a page's content box with its padding, an optional title
 * and a width constraint.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxPageBox.
/// </summary>
public class SxPageBox : ComponentBase
{
    /// <summary>The box's content.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>Extra class.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>Whether the box keeps to a readable width.</summary>
    [Parameter] public bool Constrained { get; set; }
    /// <summary>Whether the box pads for the device's safe area.</summary>
    [Parameter] public bool EnableSafeArea { get; set; }
    /// <summary>Whether the box fills its container.</summary>
    [Parameter] public bool Fill { get; set; }
    /// <summary>Element id.</summary>
    [Parameter] public string? Id { get; set; }
    /// <summary>Padding inside the box.</summary>
    [Parameter] public ControlSize PaddingSize { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>A title shown above the content.</summary>
    [Parameter] public string? Title { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var style = string.Concat(
            $"padding: {SxCss.Spacing(PaddingSize)};",
            Constrained ? " max-width: 1200px; margin: 0 auto;" : "",
            Fill ? " flex: 1 1 auto; width: 100%;" : "",
            EnableSafeArea ? " padding-bottom: env(safe-area-inset-bottom);" : "",
            string.IsNullOrEmpty(Style) ? "" : " " + Style);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", SxCss.Join("sx-page-box", Constrained ? "sx-page-box--constrained" : null, Fill ? "sx-page-box--fill" : null, Class));
        builder.AddAttribute(2, "style", style);
        if (!string.IsNullOrEmpty(Id)) builder.AddAttribute(3, "id", Id);
        if (!string.IsNullOrEmpty(Title))
        {
            builder.OpenElement(4, "h2");
            builder.AddAttribute(5, "class", "sx-page-box-title");
            builder.AddContent(6, Title);
            builder.CloseElement();
        }
        builder.AddContent(7, ChildContent);
        builder.CloseElement();
    }
}
