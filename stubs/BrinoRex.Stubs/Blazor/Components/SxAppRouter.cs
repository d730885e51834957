/*
 * Stand-in for the library's SxAppRouter component: shows the view it is given for the current
 * route, or its not-found content where it is given no view.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxAppRouter: the outlet of the current route's view.
/// </summary>
public partial class SxAppRouter : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-app-router";

    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The view of the current route.</summary>
    [Parameter] public RenderFragment? CurrentView { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>Shown where there is no current view.</summary>
    [Parameter] public RenderFragment? NotFoundContent { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The element's title (tooltip).</summary>
    [Parameter] public string Title { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, CurrentView is null ? "sx-app-router--not-found" : null);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(4, "title", Title);
        builder.AddContent(5, CurrentView ?? NotFoundContent);
        builder.CloseElement();
    }
}
