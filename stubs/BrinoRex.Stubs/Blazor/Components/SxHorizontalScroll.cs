/*
 * Stand-in for the library's SxHorizontalScroll component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxHorizontalScroll.
/// </summary>
public partial class SxHorizontalScroll : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-horizontal-scroll";

    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Easing that callers set.</summary>
    [Parameter] public ScrollEasing Easing { get; set; }
    /// <summary>The FlippersHiddenFromAtia that callers set.</summary>
    [Parameter] public bool FlippersHiddenFromAtia { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Speed that callers set.</summary>
    [Parameter] public int Speed { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The View that callers set.</summary>
    [Parameter] public HorizontalScrollView View { get; set; }
}
