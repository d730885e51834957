/*
 * Stand-in for the library's SxLabel component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxLabel.
/// </summary>
public partial class SxLabel : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-label";

    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>The For that callers set.</summary>
    [Parameter] public string For { get; set; }
    /// <summary>The Icon that callers set.</summary>
    [Parameter] public string Icon { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Position that callers set.</summary>
    [Parameter] public LabelPosition Position { get; set; }
    /// <summary>The Required that callers set.</summary>
    [Parameter] public bool Required { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>The Text that callers set.</summary>
    [Parameter] public string Text { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string? Title { get; set; }
    /// <summary>The Weight that callers set.</summary>
    [Parameter] public FontWeight Weight { get; set; }
}
