/*
 * Stand-in for the library's SxAnimate component: a wrapper around its content that plays one CSS
 * entrance animation (fade, slide, zoom) for Duration milliseconds after Delay milliseconds.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxAnimate: content with an entrance animation.
/// </summary>
public class SxAnimate : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-animate";

    /// <summary>The animation played.</summary>
    [Parameter] public AnimationType Animation { get; set; }
    /// <summary>The animated content.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>Wait before the animation, in milliseconds.</summary>
    [Parameter] public int Delay { get; set; }
    /// <summary>Length of the animation, in milliseconds.</summary>
    [Parameter] public int Duration { get; set; } = 400;
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>Inline CSS.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>Tooltip text.</summary>
    [Parameter] public string Title { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", CssClass(SxDisplayParts.Modifier(CssName, Animation)));
        builder.AddAttribute(2, "style", SxDisplayParts.Style($"animation-duration: {Duration}ms", $"animation-delay: {Delay}ms", Style));
        if (!string.IsNullOrEmpty(Id)) builder.AddAttribute(3, "id", Id);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(10, "title", Title);
        builder.AddContent(11, ChildContent);
        builder.CloseElement();
    }
}
