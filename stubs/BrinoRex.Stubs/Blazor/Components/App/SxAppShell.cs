/*
 * Stand-in for the library's SxAppShell: the application frame. It shows its title, the
 * Navigation slot (with a navigation filter shared through SxNavMenuContext), the routed page and
 * the BottomBar slot, and cascades an SxAppShellNavigationContext for pages to navigate through.
 * It routes the current address over RouteAppAssembly and RouteAdditionalAssemblies, rendering
 * RouteFound for a match and RouteNotFound otherwise, and sends the bare root address to
 * InitialRoute. A shell nested inside another shell (a page whose layout is itself a shell)
 * shows only the matched page, without its layout, so the page does not wrap itself again.
 */
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components.App;

/// <summary>
/// Stand-in for SxAppShell.
/// </summary>
public class SxAppShell : ComponentBase, IDisposable
{
    private readonly SxNavMenuContext _navContext = new();

    /// <summary>The navigation context cascaded to the pages inside the shell.</summary>
    private SxAppShellNavigationContext _shellNavigation = default!;

    [Inject] private NavigationManager Nav { get; set; } = default!;

    /// <summary>The shell around this one, if any.</summary>
    [CascadingParameter] private SxAppShell? OuterShell { get; set; }

    /// <summary>The title shown in the shell's header.</summary>
    [Parameter] public string? Title { get; set; }
    /// <summary>Keeps content clear of device safe areas.</summary>
    [Parameter] public bool EnableSafeArea { get; set; }
    /// <summary>Whether the shell keeps its state between visits.</summary>
    [Parameter] public bool PersistState { get; set; }
    /// <summary>The key the kept state is stored under.</summary>
    [Parameter] public string? PersistenceKey { get; set; }
    /// <summary>Whether the collapse toggle shows.</summary>
    [Parameter] public bool ShowCollapseToggle { get; set; } = true;
    /// <summary>Where the bare root address leads.</summary>
    [Parameter] public string? InitialRoute { get; set; }
    /// <summary>The assembly whose pages are routed.</summary>
    [Parameter] public Assembly? RouteAppAssembly { get; set; }
    /// <summary>More assemblies whose pages are routed.</summary>
    [Parameter] public Assembly[]? RouteAdditionalAssemblies { get; set; }
    /// <summary>Renders a matched route.</summary>
    [Parameter] public RenderFragment<RouteData>? RouteFound { get; set; }
    /// <summary>Renders an unmatched address.</summary>
    [Parameter] public RenderFragment? RouteNotFound { get; set; }
    /// <summary>The navigation slot.</summary>
    [Parameter] public RenderFragment? Navigation { get; set; }
    /// <summary>The bar at the bottom of the navigation.</summary>
    [Parameter] public RenderFragment? BottomBar { get; set; }
    /// <summary>Content shown in the body when nothing is routed.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }

    /// <inheritdoc />
    protected override void OnInitialized()
    {
        _navContext.Changed += OnNavContextChanged;
        _shellNavigation = new SxAppShellNavigationContext(Nav);
        if (OuterShell is null && !string.IsNullOrEmpty(InitialRoute)
            && Nav.ToBaseRelativePath(Nav.Uri).Split('?', '#')[0].Length == 0)
        {
            Nav.NavigateTo(InitialRoute, replace: true);
        }
    }

    private void OnNavContextChanged() => InvokeAsync(StateHasChanged);

    /// <inheritdoc />
    public void Dispose() => _navContext.Changed -= OnNavContextChanged;

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (OuterShell is not null)
        {
            builder.AddContent(0, RenderRouter(routeData => b =>
            {
                b.OpenComponent(0, routeData.PageType);
                foreach (var (name, value) in routeData.RouteValues) b.AddComponentParameter(1, name, value);
                b.CloseComponent();
            }));
            return;
        }
        builder.OpenComponent<CascadingValue<SxAppShell>>(1);
        builder.AddComponentParameter(2, "Value", this);
        builder.AddComponentParameter(3, "IsFixed", true);
        builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(b =>
        {
            b.OpenComponent<CascadingValue<SxNavMenuContext>>(0);
            b.AddComponentParameter(1, "Value", _navContext);
            b.AddComponentParameter(2, "ChildContent", (RenderFragment)(c =>
            {
                c.OpenComponent<CascadingValue<SxAppShellNavigationContext>>(0);
                c.AddComponentParameter(1, "Value", _shellNavigation);
                c.AddComponentParameter(2, "IsFixed", true);
                c.AddComponentParameter(3, "ChildContent", (RenderFragment)RenderFrame);
                c.CloseComponent();
            }));
            b.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void RenderFrame(RenderTreeBuilder b)
    {
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "sx-app-shell");
        b.OpenElement(2, "aside");
        b.AddAttribute(3, "class", "sx-app-shell-navigation");
        b.OpenElement(4, "div");
        b.AddAttribute(5, "class", "sx-app-shell-title");
        b.AddContent(6, Title);
        b.CloseElement();
        b.OpenElement(7, "div");
        b.AddAttribute(8, "class", "sx-app-shell-nav");
        b.AddContent(9, Navigation);
        b.CloseElement();
        b.OpenElement(10, "div");
        b.AddAttribute(11, "class", "sx-app-shell-bottombar");
        b.AddContent(12, BottomBar);
        b.CloseElement();
        b.CloseElement();
        b.OpenElement(13, "main");
        b.AddAttribute(14, "class", "sx-app-shell-main");
        b.AddContent(15, RouteAppAssembly is null ? ChildContent : RenderRouter(RouteFound));
        b.CloseElement();
        b.CloseElement();
    }

    private RenderFragment RenderRouter(RenderFragment<RouteData>? found) => b =>
    {
        if (RouteAppAssembly is null) return;
        b.OpenComponent<Router>(0);
        b.AddComponentParameter(1, nameof(Router.AppAssembly), RouteAppAssembly);
        b.AddComponentParameter(2, nameof(Router.AdditionalAssemblies), RouteAdditionalAssemblies ?? []);
        b.AddComponentParameter(3, nameof(Router.Found), found ?? (RenderFragment<RouteData>)(_ => _ => { }));
        b.AddComponentParameter(4, nameof(Router.NotFound), RouteNotFound ?? (_ => { }));
        b.CloseComponent();
    };
}
