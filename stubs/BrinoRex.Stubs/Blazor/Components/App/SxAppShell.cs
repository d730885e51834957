/*
 * Stand-in for the library's SxAppShell component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components.App;

/// <summary>
/// Stand-in for SxAppShell.
/// </summary>
public partial class SxAppShell : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-app-shell";

    /// <summary>The BottomBar that callers set.</summary>
    [Parameter] public MenuPlacement BottomBar { get; set; }
    /// <summary>The EnableSafeArea that callers set.</summary>
    [Parameter] public bool EnableSafeArea { get; set; }
    /// <summary>The InitialRoute that callers set.</summary>
    [Parameter] public string InitialRoute { get; set; }
    /// <summary>The Navigation that callers set.</summary>
    [Parameter] public RenderFragment Navigation { get; set; }
    /// <summary>The PersistState that callers set.</summary>
    [Parameter] public bool PersistState { get; set; }
    /// <summary>The PersistenceKey that callers set.</summary>
    [Parameter] public string PersistenceKey { get; set; }
    /// <summary>The RouteAdditionalAssemblies that callers set.</summary>
    [Parameter] public Assembly[] RouteAdditionalAssemblies { get; set; }
    /// <summary>The RouteAppAssembly that callers set.</summary>
    [Parameter] public Assembly RouteAppAssembly { get; set; }
    /// <summary>The RouteFound that callers set.</summary>
    [Parameter] public RenderFragment<RouteData> RouteFound { get; set; }
    /// <summary>The RouteNotFound that callers set.</summary>
    [Parameter] public RenderFragment RouteNotFound { get; set; }
    /// <summary>The ShowCollapseToggle that callers set.</summary>
    [Parameter] public bool ShowCollapseToggle { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
}
