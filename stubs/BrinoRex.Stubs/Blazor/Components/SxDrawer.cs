/*
 * Stand-in for the library's SxDrawer component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxDrawer.
/// </summary>
public partial class SxDrawer : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-drawer";

    /// <summary>The BodyPadding that callers set.</summary>
    [Parameter] public string? BodyPadding { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Footer that callers set.</summary>
    [Parameter] public RenderFragment Footer { get; set; }
    /// <summary>The HeaderText that callers set.</summary>
    [Parameter] public string HeaderText { get; set; }
    /// <summary>The Height that callers set.</summary>
    [Parameter] public string? Height { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The IsOpen that callers set.</summary>
    [Parameter] public bool IsOpen { get; set; }
    /// <summary>The IsOpenChanged that callers set.</summary>
    [Parameter] public EventCallback<bool> IsOpenChanged { get; set; }
    /// <summary>The OverlayMode that callers set.</summary>
    [Parameter] public SxDrawerOverlayMode OverlayMode { get; set; }
    /// <summary>The Position that callers set.</summary>
    [Parameter] public DrawerPlacement Position { get; set; }
    /// <summary>The PositioningMode that callers set.</summary>
    [Parameter] public SxDrawerPositioningMode PositioningMode { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Width that callers set.</summary>
    [Parameter] public string? Width { get; set; }
}
