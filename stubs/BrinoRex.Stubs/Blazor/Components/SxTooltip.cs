/*
 * Stand-in for the library's SxTooltip component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxTooltip.
/// </summary>
public partial class SxTooltip : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-tooltip";

    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public TooltipAppearance Appearance { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Content that callers set.</summary>
    [Parameter] public string Content { get; set; }
    /// <summary>The Delay that callers set.</summary>
    [Parameter] public int Delay { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The MaxWidth that callers set.</summary>
    [Parameter] public string? MaxWidth { get; set; }
    /// <summary>The OnTooltipOpened that callers set.</summary>
    [Parameter] public EventCallback OnTooltipOpened { get; set; }
    /// <summary>The Position that callers set.</summary>
    [Parameter] public TooltipPosition Position { get; set; }
    /// <summary>The Text that callers set.</summary>
    [Parameter] public string Text { get; set; }
    /// <summary>The WithArrow that callers set.</summary>
    [Parameter] public bool WithArrow { get; set; }
}
