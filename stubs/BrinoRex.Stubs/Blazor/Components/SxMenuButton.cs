/*
 * Stand-in for the library's SxMenuButton component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxMenuButton.
/// </summary>
public partial class SxMenuButton : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-menu-button";

    /// <summary>The Alignment that callers set.</summary>
    [Parameter] public MenuAlignment Alignment { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The OnMenuChanged that callers set.</summary>
    [Parameter] public EventCallback<MenuChangeEventArgs> OnMenuChanged { get; set; }
    /// <summary>The Placement that callers set.</summary>
    [Parameter] public MenuPlacement Placement { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Trigger that callers set.</summary>
    [Parameter] public RenderFragment Trigger { get; set; }
    /// <summary>The TriggerAppearance that callers set.</summary>
    [Parameter] public ButtonAppearance TriggerAppearance { get; set; }
    /// <summary>The TriggerIcon that callers set.</summary>
    [Parameter] public string? TriggerIcon { get; set; }
    /// <summary>The TriggerShape that callers set.</summary>
    [Parameter] public ButtonShape TriggerShape { get; set; }
    /// <summary>The TriggerSize that callers set.</summary>
    [Parameter] public ControlSize TriggerSize { get; set; }
    /// <summary>The TriggerText that callers set.</summary>
    [Parameter] public string TriggerText { get; set; }
    /// <summary>The UseMenuService that callers set.</summary>
    [Parameter] public bool UseMenuService { get; set; }
}
