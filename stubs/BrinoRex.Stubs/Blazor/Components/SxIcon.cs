/*
 * Stand-in for the library's SxIcon component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxIcon.
/// </summary>
public partial class SxIcon : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-icon";

    /// <summary>The Animation that callers set.</summary>
    [Parameter] public IconAnimation Animation { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Color that callers set.</summary>
    [Parameter] public string Color { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Flip that callers set.</summary>
    [Parameter] public IconFlip Flip { get; set; }
    /// <summary>The IconStyle that callers set.</summary>
    [Parameter] public IconStyle IconStyle { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Name that callers set.</summary>
    [Parameter] public string Name { get; set; }
    /// <summary>The Rotation that callers set.</summary>
    [Parameter] public IconRotation Rotation { get; set; }
    /// <summary>The Set that callers set.</summary>
    [Parameter] public string Set { get; set; }
    /// <summary>The Size that callers set.</summary>
    [Parameter] public IconSize Size { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
}
