/*
 * Stand-in for the library's SxMenuItem component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxMenuItem.
/// </summary>
public partial class SxMenuItem : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-menu-item";

    /// <summary>The Checked that callers set.</summary>
    [Parameter] public object? Checked { get; set; }
    /// <summary>The CheckedChanged that callers set.</summary>
    [Parameter] public EventCallback<bool?> CheckedChanged { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Icon that callers set.</summary>
    [Parameter] public string? Icon { get; set; }
    /// <summary>The OnClick that callers set.</summary>
    [Parameter] public EventCallback OnClick { get; set; }
    /// <summary>The Shortcut that callers set.</summary>
    [Parameter] public string? Shortcut { get; set; }
    /// <summary>The Text that callers set.</summary>
    [Parameter] public string? Text { get; set; }
    /// <summary>The Value that callers set.</summary>
    [Parameter] public object? Value { get; set; }
}
