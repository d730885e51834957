/*
 * Stand-in for the library's SxTileButton component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxTileButton.
/// </summary>
public partial class SxTileButton : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-tile-button";

    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public TileButtonAppearance Appearance { get; set; }
    /// <summary>The AriaLabel that callers set.</summary>
    [Parameter] public string AriaLabel { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Href that callers set.</summary>
    [Parameter] public string Href { get; set; }
    /// <summary>The Icon that callers set.</summary>
    [Parameter] public string Icon { get; set; }
    /// <summary>The IconContainerStyle that callers set.</summary>
    [Parameter] public string IconContainerStyle { get; set; }
    /// <summary>The IconStyle that callers set.</summary>
    [Parameter] public string IconStyle { get; set; }
    /// <summary>The Label that callers set.</summary>
    [Parameter] public string Label { get; set; }
    /// <summary>The LabelLines that callers set.</summary>
    [Parameter] public int LabelLines { get; set; }
    /// <summary>The LabelStyle that callers set.</summary>
    [Parameter] public string LabelStyle { get; set; }
    /// <summary>The Loading that callers set.</summary>
    [Parameter] public bool Loading { get; set; }
    /// <summary>The Shape that callers set.</summary>
    [Parameter] public TileButtonShape Shape { get; set; }
    /// <summary>The Size that callers set.</summary>
    [Parameter] public TileButtonSize Size { get; set; }
    /// <summary>The Variant that callers set.</summary>
    [Parameter] public TileButtonVariant Variant { get; set; }
}
