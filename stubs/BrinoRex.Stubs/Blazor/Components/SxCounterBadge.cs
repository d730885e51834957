/*
 * Stand-in for the library's SxCounterBadge component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxCounterBadge.
/// </summary>
public partial class SxCounterBadge : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-counter-badge";

    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public BadgeAppearance Appearance { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Count that callers set.</summary>
    [Parameter] public int Count { get; set; }
    /// <summary>The Dot that callers set.</summary>
    [Parameter] public bool Dot { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Max that callers set.</summary>
    [Parameter] public int Max { get; set; }
    /// <summary>The ShowZero that callers set.</summary>
    [Parameter] public bool ShowZero { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
}
