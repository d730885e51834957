/*
 * Stand-in for the library's SxMessageBar component: a role="status" bar of its intent with its
 * title, message (as markup when AllowHtml) and content, and, when IsDismissable, a dismiss button
 * that hides it.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxMessageBar.
/// </summary>
public partial class SxMessageBar : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-message-bar";

    /// <summary>The AllowHtml that callers set.</summary>
    [Parameter] public bool AllowHtml { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Intent that callers set.</summary>
    [Parameter] public MessageIntent Intent { get; set; } = MessageIntent.Info;
    /// <summary>The IsDismissable that callers set.</summary>
    [Parameter] public bool IsDismissable { get; set; } = true;
    /// <summary>The Message that callers set.</summary>
    [Parameter] public string Message { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }

    /// <summary>Whether the user dismissed the bar.</summary>
    private bool _dismissed;

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (_dismissed) return;
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, $"sx-intent-{Intent.ToString().ToLowerInvariant()}" + (Disabled ? " sx-disabled" : ""));
        builder.AddAttribute(4, "role", Intent == MessageIntent.Error ? "alert" : "status");
        if (!string.IsNullOrEmpty(Title))
        {
            builder.OpenElement(6, "strong");
            builder.AddAttribute(7, "class", "sx-message-bar-title");
            builder.AddContent(8, Title);
            builder.CloseElement();
        }
        if (!string.IsNullOrEmpty(Message))
        {
            builder.OpenElement(9, "span");
            builder.AddAttribute(10, "class", "sx-message-bar-message");
            if (AllowHtml) builder.AddMarkupContent(11, Message);
            else builder.AddContent(12, Message);
            builder.CloseElement();
        }
        builder.AddContent(13, ChildContent);
        if (IsDismissable)
        {
            builder.OpenElement(14, "button");
            builder.AddAttribute(15, "type", "button");
            builder.AddAttribute(16, "class", "sx-message-bar-dismiss");
            builder.AddAttribute(17, "aria-label", "Dismiss");
            builder.AddAttribute(18, "disabled", Disabled);
            builder.AddAttribute(19, "onclick", EventCallback.Factory.Create(this, () => _dismissed = true));
            builder.AddContent(20, "×");
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
