/*
 * Stand-in for the library's SxFab component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxFab.
/// </summary>
public partial class SxFab : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-fab";

    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public ButtonAppearance Appearance { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Direction that callers set.</summary>
    [Parameter] public FabDirection Direction { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Icon that callers set.</summary>
    [Parameter] public string Icon { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The OpenIcon that callers set.</summary>
    [Parameter] public string OpenIcon { get; set; }
    /// <summary>The Position that callers set.</summary>
    [Parameter] public FabPosition Position { get; set; }
    /// <summary>The Size that callers set.</summary>
    [Parameter] public ControlSize Size { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Text that callers set.</summary>
    [Parameter] public string? Text { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
}
