/*
 * Stand-in for the library's SxRadio component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxRadio.
/// </summary>
public partial class SxRadio<TValue> : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-radio";

    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Label that callers set.</summary>
    [Parameter] public TValue? Label { get; set; }
    /// <summary>The Value that callers set.</summary>
    [Parameter] public TValue Value { get; set; }
}
