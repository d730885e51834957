/*
 * Stand-in for the library's SxSplitButton component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxSplitButton.
/// </summary>
public partial class SxSplitButton : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-split-button";

    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public ButtonAppearance Appearance { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Fluid that callers set.</summary>
    [Parameter] public bool Fluid { get; set; }
    /// <summary>The IconStart that callers set.</summary>
    [Parameter] public string? IconStart { get; set; }
    /// <summary>The MenuContent that callers set.</summary>
    [Parameter] public object? MenuContent { get; set; }
    /// <summary>The Open that callers set.</summary>
    [Parameter] public bool Open { get; set; }
    /// <summary>The Shape that callers set.</summary>
    [Parameter] public ButtonShape Shape { get; set; }
    /// <summary>The Size that callers set.</summary>
    [Parameter] public ControlSize Size { get; set; }
    /// <summary>The Text that callers set.</summary>
    [Parameter] public string Text { get; set; }
}
