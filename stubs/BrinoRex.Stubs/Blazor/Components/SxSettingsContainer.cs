/*
 * Stand-in for the library's SxSettingsContainer component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxSettingsContainer.
/// </summary>
public partial class SxSettingsContainer : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-settings-container";

    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Heading that callers set.</summary>
    [Parameter] public string Heading { get; set; }
}
