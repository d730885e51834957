/*
 * Stand-in for the library's SxCard component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxCard.
/// </summary>
public partial class SxCard : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-card";

    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Flat that callers set.</summary>
    [Parameter] public bool Flat { get; set; }
    /// <summary>The Footer that callers set.</summary>
    [Parameter] public RenderFragment Footer { get; set; }
    /// <summary>The Header that callers set.</summary>
    [Parameter] public RenderFragment Header { get; set; }
    /// <summary>The HeaderText that callers set.</summary>
    [Parameter] public string HeaderText { get; set; }
    /// <summary>The Height that callers set.</summary>
    [Parameter] public string Height { get; set; }
    /// <summary>The Hoverable that callers set.</summary>
    [Parameter] public bool Hoverable { get; set; }
    /// <summary>The Icon that callers set.</summary>
    [Parameter] public string Icon { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The NoPadding that callers set.</summary>
    [Parameter] public bool NoPadding { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Width that callers set.</summary>
    [Parameter] public string Width { get; set; }
    /// <summary>The onclick that callers set.</summary>
    [Parameter] public EventCallback<MouseEventArgs> onclick { get; set; }
}
