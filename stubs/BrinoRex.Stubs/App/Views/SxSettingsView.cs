/*
 * Stand-in for the library's SxSettingsView component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.App.Views;

/// <summary>
/// Stand-in for SxSettingsView.
/// </summary>
public partial class SxSettingsView : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-settings-view";

    /// <summary>The L that callers set.</summary>
    [Parameter] public IBrinoRexLocalizer L { get; set; }
}
