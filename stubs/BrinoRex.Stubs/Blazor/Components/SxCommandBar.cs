/*
 * Stand-in for the library's SxCommandBar component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxCommandBar.
/// </summary>
public partial class SxCommandBar : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-command-bar";

    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public ButtonAppearance Appearance { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Justify that callers set.</summary>
    [Parameter] public CommandBarJustify Justify { get; set; }
    /// <summary>The LabelMode that callers set.</summary>
    [Parameter] public LabelMode LabelMode { get; set; }
    /// <summary>The LayoutMode that callers set.</summary>
    [Parameter] public CommandBarLayoutMode LayoutMode { get; set; }
    /// <summary>The MinVisibleItems that callers set.</summary>
    [Parameter] public int MinVisibleItems { get; set; }
    /// <summary>The MoreIcon that callers set.</summary>
    [Parameter] public string MoreIcon { get; set; }
    /// <summary>The OnOverflowChanged that callers set.</summary>
    [Parameter] public EventCallback<CommandBarOverflowState> OnOverflowChanged { get; set; }
    /// <summary>The Orientation that callers set.</summary>
    [Parameter] public Orientation Orientation { get; set; }
    /// <summary>The OverflowBehavior that callers set.</summary>
    [Parameter] public OverflowBehavior OverflowBehavior { get; set; }
    /// <summary>The Size that callers set.</summary>
    [Parameter] public ControlSize Size { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The WrapMinItemWidth that callers set.</summary>
    [Parameter] public string WrapMinItemWidth { get; set; }
}
