/*
 * Stand-in for the library's SxBadge component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxBadge.
/// </summary>
public partial class SxBadge : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-badge";

    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public BadgeAppearance Appearance { get; set; }
    /// <summary>The BackgroundColor that callers set.</summary>
    [Parameter] public string BackgroundColor { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Circular that callers set.</summary>
    [Parameter] public bool Circular { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Color that callers set.</summary>
    [Parameter] public string Color { get; set; }
    /// <summary>The Content that callers set.</summary>
    [Parameter] public string Content { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The DismissIcon that callers set.</summary>
    [Parameter] public string DismissIcon { get; set; }
    /// <summary>The DismissTitle that callers set.</summary>
    [Parameter] public string DismissTitle { get; set; }
    /// <summary>The Fill that callers set.</summary>
    [Parameter] public string Fill { get; set; }
    /// <summary>The Height that callers set.</summary>
    [Parameter] public string Height { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Loading that callers set.</summary>
    [Parameter] public bool Loading { get; set; }
    /// <summary>The Show that callers set.</summary>
    [Parameter] public bool Show { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Width that callers set.</summary>
    [Parameter] public string Width { get; set; }
}
