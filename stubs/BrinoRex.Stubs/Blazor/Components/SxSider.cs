/*
 * Stand-in for the library's SxSider component: the side column of an SxLayout, narrowed to an icon
 * strip while Collapsed.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxSider: a layout's side column.
/// </summary>
public partial class SxSider : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-sider";

    /// <summary>The layout this sider sits in.</summary>
    [CascadingParameter] public SxLayout? Layout { get; set; }

    /// <summary>The sider's content.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>Whether the sider is narrowed (its content hidden).</summary>
    [Parameter] public bool Collapsed { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string Style { get; set; }

    /// <inheritdoc />
    protected override void OnInitialized() => Layout?.AddSider();

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder) =>
        LayoutMarkup.Element(builder, "aside", CssClass(Collapsed ? "sx-sider--collapsed" : null), null, null,
            Collapsed ? null : ChildContent,
            Collapsed ? "flex: 0 0 3rem; overflow: hidden" : "flex: 0 0 200px", Style);
}
