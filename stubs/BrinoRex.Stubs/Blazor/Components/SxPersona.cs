/*
 * Stand-in for the library's SxPersona component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxPersona.
/// </summary>
public partial class SxPersona : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-persona";

    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Color that callers set.</summary>
    [Parameter] public string Color { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Image that callers set.</summary>
    [Parameter] public string Image { get; set; }
    /// <summary>The ImageAlt that callers set.</summary>
    [Parameter] public string ImageAlt { get; set; }
    /// <summary>The ImageSize that callers set.</summary>
    [Parameter] public string ImageSize { get; set; }
    /// <summary>The Name that callers set.</summary>
    [Parameter] public string Name { get; set; }
    /// <summary>The SecondaryText that callers set.</summary>
    [Parameter] public string SecondaryText { get; set; }
    /// <summary>The Status that callers set.</summary>
    [Parameter] public PresenceStatus Status { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The TertiaryText that callers set.</summary>
    [Parameter] public string TertiaryText { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
}
