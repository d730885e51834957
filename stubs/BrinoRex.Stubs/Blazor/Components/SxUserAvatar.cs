/*
 * Stand-in for the library's SxUserAvatar component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxUserAvatar.
/// </summary>
public partial class SxUserAvatar : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-user-avatar";

    /// <summary>The Presence that callers set.</summary>
    [Parameter] public object? Presence { get; set; }
    /// <summary>The Shape that callers set.</summary>
    [Parameter] public object? Shape { get; set; }
    /// <summary>The Size that callers set.</summary>
    [Parameter] public object? Size { get; set; }
}
