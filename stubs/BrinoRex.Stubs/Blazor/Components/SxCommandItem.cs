/*
 * Stand-in for the library's SxCommandItem component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxCommandItem.
/// </summary>
public partial class SxCommandItem : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-command-item";

    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public ButtonAppearance? Appearance { get; set; }
    /// <summary>The Collapsible that callers set.</summary>
    [Parameter] public object? Collapsible { get; set; }
    /// <summary>The Icon that callers set.</summary>
    [Parameter] public object? Icon { get; set; }
    /// <summary>The Label that callers set.</summary>
    [Parameter] public string? Label { get; set; }
    /// <summary>The OnClick that callers set.</summary>
    [Parameter] public EventCallback OnClick { get; set; }
    /// <summary>The Priority that callers set.</summary>
    [Parameter] public object? Priority { get; set; }
}
