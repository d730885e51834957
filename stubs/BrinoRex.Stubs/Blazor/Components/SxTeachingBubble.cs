/*
 * Stand-in for the library's SxTeachingBubble component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxTeachingBubble.
/// </summary>
public partial class SxTeachingBubble : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-teaching-bubble";

    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Headline that callers set.</summary>
    [Parameter] public string Headline { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Illustration that callers set.</summary>
    [Parameter] public RenderFragment Illustration { get; set; }
    /// <summary>The OnDismiss that callers set.</summary>
    [Parameter] public EventCallback OnDismiss { get; set; }
    /// <summary>The PrimaryButtonText that callers set.</summary>
    [Parameter] public string PrimaryButtonText { get; set; }
    /// <summary>The SecondaryButtonText that callers set.</summary>
    [Parameter] public string SecondaryButtonText { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Visible that callers set.</summary>
    [Parameter] public bool Visible { get; set; }
    /// <summary>The VisibleChanged that callers set.</summary>
    [Parameter] public EventCallback<bool> VisibleChanged { get; set; }
}
