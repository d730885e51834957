/*
 * Stand-in for the library's SxLoginButton component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxLoginButton.
/// </summary>
public partial class SxLoginButton : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-login-button";

    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public object? Appearance { get; set; }
    /// <summary>The Icon that callers set.</summary>
    [Parameter] public string? Icon { get; set; }
    /// <summary>The Size that callers set.</summary>
    [Parameter] public object? Size { get; set; }
    /// <summary>The Text that callers set.</summary>
    [Parameter] public string Text { get; set; }
}
