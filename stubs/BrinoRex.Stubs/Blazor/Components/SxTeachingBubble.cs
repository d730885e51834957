/*
 * Stand-in for the library's SxTeachingBubble component: while Visible, a bubble with its
 * illustration, headline, content, a close button and its primary and secondary buttons. Each of
 * these buttons closes it, raising VisibleChanged with false and OnDismiss.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxTeachingBubble.
/// </summary>
public partial class SxTeachingBubble : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-teaching-bubble";

    /// <summary>The bubble's body.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>Extra classes.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>The bubble's heading.</summary>
    [Parameter] public string? Headline { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string? Id { get; set; }
    /// <summary>A picture shown above the heading.</summary>
    [Parameter] public RenderFragment? Illustration { get; set; }
    /// <summary>Raised when the bubble is closed.</summary>
    [Parameter] public EventCallback OnDismiss { get; set; }
    /// <summary>The primary button's text (no button without it).</summary>
    [Parameter] public string? PrimaryButtonText { get; set; }
    /// <summary>The secondary button's text (no button without it).</summary>
    [Parameter] public string? SecondaryButtonText { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>The title attribute.</summary>
    [Parameter] public string? Title { get; set; }
    /// <summary>Whether the bubble shows.</summary>
    [Parameter] public bool Visible { get; set; }
    /// <summary>Raised with false when the bubble is closed.</summary>
    [Parameter] public EventCallback<bool> VisibleChanged { get; set; }

    /// <summary>Whether the bubble shows now.</summary>
    private bool _shown;

    /// <inheritdoc />
    protected override void OnParametersSet() => _shown = Visible;

    /// <summary>Hides the bubble and tells the caller.</summary>
    private async Task DismissAsync()
    {
        _shown = false;
        await VisibleChanged.InvokeAsync(false);
        await OnDismiss.InvokeAsync();
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!_shown) return;
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder);
        builder.AddAttribute(4, "role", "dialog");
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(5, "title", Title);
        AddButton(builder, 6, "×", "sx-teaching-bubble-close");
        if (Illustration is not null)
        {
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "sx-teaching-bubble-illustration");
            builder.AddContent(9, Illustration);
            builder.CloseElement();
        }
        builder.OpenElement(10, "h3");
        builder.AddAttribute(11, "class", "sx-teaching-bubble-headline");
        builder.AddContent(12, Headline);
        builder.CloseElement();
        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "sx-teaching-bubble-body");
        builder.AddContent(15, ChildContent);
        builder.CloseElement();
        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "sx-teaching-bubble-actions");
        AddButton(builder, 18, SecondaryButtonText, "sx-teaching-bubble-secondary");
        AddButton(builder, 19, PrimaryButtonText, "sx-teaching-bubble-primary");
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>Adds a button that closes the bubble, when it has a text.</summary>
    private void AddButton(RenderTreeBuilder builder, int sequence, string? text, string cssClass)
    {
        if (!string.IsNullOrEmpty(text)) SxPlainMarkup.Button(builder, sequence, cssClass, text, EventCallback.Factory.Create(this, DismissAsync));
    }
}
