/*
 * Stand-in for the library's SxOption component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxOption.
/// </summary>
public partial class SxOption : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-option";

    /// <summary>The Value that callers set.</summary>
    [Parameter] public object? Value { get; set; }
}
