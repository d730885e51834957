/*
 * Stand-in for the library's SxIdentityUserBar component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components.Identity;

/// <summary>
/// Stand-in for SxIdentityUserBar.
/// </summary>
public partial class SxIdentityUserBar : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-identity-user-bar";

    /// <summary>The Compact that callers set.</summary>
    [Parameter] public bool Compact { get; set; }
    /// <summary>The LoginButtonAppearance that callers set.</summary>
    [Parameter] public ButtonAppearance LoginButtonAppearance { get; set; }
    /// <summary>The LoginText that callers set.</summary>
    [Parameter] public string LoginText { get; set; }
    /// <summary>The MenuContent that callers set.</summary>
    [Parameter] public RenderFragment? MenuContent { get; set; }
    /// <summary>The OnSettings that callers set.</summary>
    [Parameter] public EventCallback OnSettings { get; set; }
    /// <summary>The Placement that callers set.</summary>
    [Parameter] public MenuPlacement Placement { get; set; }
    /// <summary>The ShowEmail that callers set.</summary>
    [Parameter] public bool ShowEmail { get; set; }
    /// <summary>The ShowQuickSettings that callers set.</summary>
    [Parameter] public bool ShowQuickSettings { get; set; }
    /// <summary>The ShowSwitchUser that callers set.</summary>
    [Parameter] public bool ShowSwitchUser { get; set; }
    /// <summary>The SwitchUserText that callers set.</summary>
    [Parameter] public string SwitchUserText { get; set; }
}
