/*
 * Supplies the routing pieces the main layout hands to its app shell: an extra assembly whose
 * routable pages join the workbench's own, and two hand-built render fragments, one for a matched
 * route and one for an unmatched one.
 */
using System.Reflection;
using Microsoft.AspNetCore.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Components.App;
using BrinoRex.Showcase;

namespace BrinoRex.Workbench.Layout;

public partial class MainLayout : LayoutComponentBase
{
    /// <summary>
    /// Adds the Showcase assembly so that pages declared there are routed alongside this app's
    /// pages. It is static because it never differs between layout instances.
    /// </summary>
    private static readonly Assembly[] _sharedRouteAssemblies = [typeof(ShowcaseServiceCollectionExtensions).Assembly];

    /// <summary>
    /// Wraps the shell's RouteView in the workbench body div, and the matched route's data passes
    /// straight through.
    /// </summary>
    private RenderFragment<RouteData> RenderRouteContent => routeData => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-workbench-body");
        builder.OpenComponent<Microsoft.AspNetCore.Components.RouteView>(2);
        builder.AddComponentParameter(3, "RouteData", routeData);
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Shows two headings inside the same body class with an extra not-found class.
    /// </summary>
    private RenderFragment RenderNotFound => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-workbench-body sx-workbench-not-found");
        builder.OpenComponent<SxTypography>(2);
        builder.AddComponentParameter(3, "Variant", TypographyVariant.H2);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(b => b.AddContent(0, "Page Not Found")));
        builder.CloseComponent();
        builder.AddMarkupContent(5, "\n            ");
        builder.OpenComponent<SxTypography>(6);
        builder.AddComponentParameter(7, "Variant", TypographyVariant.Body);
        builder.AddAttribute(8, "ChildContent", (RenderFragment)(b => b.AddContent(0, "The requested page could not be found.")));
        builder.CloseComponent();
        builder.CloseElement();
    };
}
