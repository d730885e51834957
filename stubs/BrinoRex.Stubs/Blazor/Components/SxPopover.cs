/*
 * Stand-in for the library's SxPopover component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxPopover.
/// </summary>
public partial class SxPopover : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-popover";

    /// <summary>The AutoSize that callers set.</summary>
    [Parameter] public bool AutoSize { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public String? Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public String? Id { get; set; }
    /// <summary>The Open that callers set.</summary>
    [Parameter] public bool Open { get; set; }
    /// <summary>The OpenChanged that callers set.</summary>
    [Parameter] public Microsoft.AspNetCore.Components.EventCallback<Boolean> OpenChanged { get; set; }
    /// <summary>The Position that callers set.</summary>
    [Parameter] public TooltipPosition Position { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public String? Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public String? Title { get; set; }
    /// <summary>The TriggerContent that callers set.</summary>
    [Parameter] public ButtonAppearance TriggerContent { get; set; }
    /// <summary>The WithArrow that callers set.</summary>
    [Parameter] public bool WithArrow { get; set; }
}
