/*
 * Stand-in for the library's SxTabPanel component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxTabPanel.
/// </summary>
public partial class SxTabPanel : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-tab-panel";

    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The ContentPadding that callers set.</summary>
    [Parameter] public string ContentPadding { get; set; }
    /// <summary>The Icon that callers set.</summary>
    [Parameter] public object? Icon { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Label that callers set.</summary>
    [Parameter] public string Label { get; set; }
    /// <summary>The MinContentHeight that callers set.</summary>
    [Parameter] public string MinContentHeight { get; set; }
}
