/*
 * Stand-in for the library's SxGrid component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxGrid.
/// </summary>
public partial class SxGrid : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-grid";

    /// <summary>The AlignItems that callers set.</summary>
    [Parameter] public GridAlignItems AlignItems { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Columns that callers set.</summary>
    [Parameter] public string Columns { get; set; }
    /// <summary>The Gap that callers set.</summary>
    [Parameter] public ControlSize? Gap { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Justify that callers set.</summary>
    [Parameter] public GridJustify Justify { get; set; }
    /// <summary>The Spacing that callers set.</summary>
    [Parameter] public int Spacing { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
}
