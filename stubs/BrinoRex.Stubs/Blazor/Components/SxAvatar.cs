/*
 * Stand-in for the library's SxAvatar component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxAvatar.
/// </summary>
public partial class SxAvatar : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-avatar";

    /// <summary>The CustomSize that callers set.</summary>
    [Parameter] public int CustomSize { get; set; }
    /// <summary>The Name that callers set.</summary>
    [Parameter] public string Name { get; set; }
    /// <summary>The Shape that callers set.</summary>
    [Parameter] public object? Shape { get; set; }
    /// <summary>The Size that callers set.</summary>
    [Parameter] public ControlSize Size { get; set; }
    /// <summary>The Src that callers set.</summary>
    [Parameter] public string Src { get; set; }
}
