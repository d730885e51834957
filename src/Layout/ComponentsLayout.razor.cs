/*
 * Builds the workbench layout for browsing components: an app shell with routing, a sidebar and a
 * user bar, plus a right-side settings drawer rendered next to the shell. One field holds whether
 * the drawer is open. The user bar's settings callback sets it to true, and the drawer's
 * IsOpenChanged callback writes back whatever state the drawer reports. Localized text is read
 * from the injected localizer on every render. The component subscribes to the localizer's Changed
 * event on initialization and unsubscribes on disposal, so labels re-render when the locale
 * changes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using BrinoRex.Core;
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Components.App;
using BrinoRex.Blazor.Components.Identity;

namespace BrinoRex.Workbench.Layout;

public class ComponentsLayout : LayoutComponentBase, IDisposable
{
    /// <summary>
    /// Injection fills this before OnInitialized runs, so the event subscription there can use it;
    /// the null! initializer only quiets the nullable warning until then.
    /// </summary>
    [Inject]
    private IBrinoRexLocalizer L { get; set; } = null!;

    /// <summary>
    /// True while the settings drawer is shown; passed to SxDrawer as IsOpen on every render,
    /// starting as false so the drawer begins closed.
    /// </summary>
    private bool _settingsOpen;

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxAppRoot>(0);
        __builder.AddAttribute(1, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.OpenComponent<SxAppShell>(2);
            __builder2.AddComponentParameter(3, "Title", L["App.Title"]);
            __builder2.AddComponentParameter(4, "EnableSafeArea", true);
            __builder2.AddComponentParameter(5, "PersistState", true);
            __builder2.AddComponentParameter(6, "PersistenceKey", "components-shell");
            __builder2.AddComponentParameter(7, "InitialRoute", "/components");
            // Routes are looked up in this layout's own assembly and in the assembly holding
            // ShowcaseServiceCollectionExtensions, so pages from either assembly can match.
            __builder2.AddComponentParameter(8, "RouteAppAssembly", typeof(ComponentsLayout).Assembly);
            __builder2.AddComponentParameter(8, "RouteAdditionalAssemblies", new[] { typeof(BrinoRex.Showcase.ShowcaseServiceCollectionExtensions).Assembly });
            __builder2.AddComponentParameter(9, "RouteFound", (RenderFragment<RouteData>)(RenderRouteContent));
            __builder2.AddComponentParameter(10, "RouteNotFound", (RenderFragment)(RenderNotFound));
            __builder2.AddAttribute(11, "Navigation", (RenderFragment)((__builder3) => {
                __builder3.OpenComponent<ComponentsSidebar>(12);
                __builder3.CloseComponent();
            }));
            __builder2.AddAttribute(13, "BottomBar", (RenderFragment)((__builder3) => {
                __builder3.OpenComponent<SxIdentityUserBar>(14);
                __builder3.AddComponentParameter(15, "Placement", MenuPlacement.Top);
                __builder3.AddComponentParameter(16, "ShowSwitchUser", true);
                __builder3.AddComponentParameter(17, "LoginText", L["Identity.Login"]);
                __builder3.AddComponentParameter(18, "LoginButtonAppearance", ButtonAppearance.Outline);
                __builder3.AddComponentParameter(19, "SwitchUserText", L["Identity.SwitchUser"]);
                // Creating the callback with this as receiver makes the layout re-render after
                // OpenSettings runs, so the drawer receives IsOpen true on that pass.
                __builder3.AddComponentParameter(20, "OnSettings", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, OpenSettings));
                __builder3.AddAttribute(21, "MenuContent", (RenderFragment)((__builder4) => {
                    __builder4.OpenComponent<SxIdentityAdminMenuItems>(22);
                    __builder4.AddComponentParameter(23, "ProfileAdminText", L["Admin.ProfileAdmin"]);
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.AddMarkupContent(24, "\n\n");
        __builder.OpenComponent<SxDrawer>(25);
        __builder.AddComponentParameter(26, "HeaderText", L["Identity.Settings"]);
        __builder.AddComponentParameter(27, "Position", DrawerPlacement.Right);
        __builder.AddComponentParameter(28, "Width", "400px");
        __builder.AddComponentParameter(29, "IsOpen", _settingsOpen);
        // Two-way binding of the drawer state: when the drawer reports a new value, for example
        // false after being closed, the lambda stores it in _settingsOpen and the layout
        // re-renders with that value.
        __builder.AddComponentParameter(30, "IsOpenChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, (__value) => _settingsOpen = __value, _settingsOpen)));
        __builder.AddAttribute(31, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.OpenComponent<BrinoRex.App.Views.SxSettingsView>(32);
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Paired with the removal in Dispose; without it the localizer's event would keep a
        // reference to this layout after it is gone.
        L.Changed += OnLocaleChanged;
    }

    public void Dispose()
    {
        L.Changed -= OnLocaleChanged;
    }

    private void OnLocaleChanged()
    {
        // Changed may be raised outside the renderer's synchronization context, so InvokeAsync
        // moves StateHasChanged onto it; the returned task is not awaited.
        InvokeAsync(StateHasChanged);
    }

    private void OpenSettings()
    {
        // No StateHasChanged call is needed here because the EventCallback created with this
        // re-renders the layout after the handler returns.
        _settingsOpen = true;
    }

    /// <summary>
    /// Each matched route is rendered by RouteView inside a div carrying the sx-workbench-body
    /// class.
    /// </summary>
    private RenderFragment<RouteData> RenderRouteContent =>
        routeData => __builder => {
        __builder.OpenElement(33, "div");
        __builder.AddAttribute(34, "class", "sx-workbench-body");
        __builder.OpenComponent<RouteView>(35);
        __builder.AddComponentParameter(36, "RouteData", routeData);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Uses the same body class plus sx-workbench-not-found, showing an H2 heading and body text
    /// from the localizer, so both follow locale changes on the next render.
    /// </summary>
    private RenderFragment RenderNotFound =>
        __builder => {
        __builder.OpenElement(37, "div");
        __builder.AddAttribute(38, "class", "sx-workbench-body sx-workbench-not-found");
        __builder.OpenComponent<SxTypography>(39);
        __builder.AddComponentParameter(40, "Variant", TypographyVariant.H2);
        __builder.AddAttribute(41, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.AddContent(42, L["Error.PageNotFound"]);
        }));
        __builder.CloseComponent();
        __builder.AddMarkupContent(43, "\n            ");
        __builder.OpenComponent<SxTypography>(44);
        __builder.AddComponentParameter(45, "Variant", TypographyVariant.Body);
        __builder.AddAttribute(46, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.AddContent(47, L["Error.PageNotFoundDescription"]);
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };
}
