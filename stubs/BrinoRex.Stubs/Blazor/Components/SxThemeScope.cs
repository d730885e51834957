/*
 * Stand-in for the library's SxThemeScope component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxThemeScope.
/// </summary>
public partial class SxThemeScope : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-theme-scope";

    /// <summary>The BackgroundSeedHex that callers set.</summary>
    [Parameter] public string BackgroundSeedHex { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The PrimarySeedHex that callers set.</summary>
    [Parameter] public string PrimarySeedHex { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
}
