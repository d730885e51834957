/*
 * Stand-in for the library's SxUserBar component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxUserBar.
/// </summary>
public partial class SxUserBar : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-user-bar";

    /// <summary>The AvatarSize that callers set.</summary>
    [Parameter] public ControlSize AvatarSize { get; set; }
    /// <summary>The MenuContent that callers set.</summary>
    [Parameter] public RenderFragment MenuContent { get; set; }
    /// <summary>The OnLogout that callers set.</summary>
    [Parameter] public EventCallback OnLogout { get; set; }
    /// <summary>The OnSettings that callers set.</summary>
    [Parameter] public EventCallback OnSettings { get; set; }
    /// <summary>The OnUserClick that callers set.</summary>
    [Parameter] public EventCallback OnUserClick { get; set; }
    /// <summary>The ShowLogout that callers set.</summary>
    [Parameter] public bool ShowLogout { get; set; }
    /// <summary>The ShowQuickSettings that callers set.</summary>
    [Parameter] public bool ShowQuickSettings { get; set; }
    /// <summary>The ShowSettings that callers set.</summary>
    [Parameter] public bool ShowSettings { get; set; }
    /// <summary>The UseGlassEffect that callers set.</summary>
    [Parameter] public bool UseGlassEffect { get; set; }
    /// <summary>The UserAvatarUrl that callers set.</summary>
    [Parameter] public string? UserAvatarUrl { get; set; }
    /// <summary>The UserName that callers set.</summary>
    [Parameter] public string UserName { get; set; }
    /// <summary>The UserPresence that callers set.</summary>
    [Parameter] public AvatarPresence UserPresence { get; set; }
    /// <summary>The UserSubtitle that callers set.</summary>
    [Parameter] public string UserSubtitle { get; set; }
}
