/*
 * Stand-in for the library's SxLayout component: a flex container of layout parts. It stacks its
 * header, nested layouts, content and footer; where an SxSider is among its children it places
 * them side by side instead.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxLayout: arranges SxHeader, SxSider, SxContent, SxFooter and nested layouts.
/// </summary>
public partial class SxLayout : SxStandIn
{
    /// <summary>Whether an SxSider sits directly in this layout.</summary>
    private bool _hasSider;

    /// <inheritdoc />
    protected override string CssName => "sx-layout";

    /// <summary>The layout parts.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }

    /// <summary>Called by a sider placed directly in this layout: the layout turns into a row.</summary>
    internal void AddSider()
    {
        if (_hasSider) return;
        _hasSider = true;
        StateHasChanged();
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<CascadingValue<SxLayout>>(0);
        builder.AddComponentParameter(1, "Value", this);
        builder.AddComponentParameter(2, "IsFixed", true);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(inner =>
            LayoutMarkup.Element(inner, "section", CssClass(_hasSider ? "sx-layout--has-sider" : null), null, null, ChildContent,
                $"display: flex; flex: 1 1 auto; min-width: 0; min-height: 0; flex-direction: {(_hasSider ? "row" : "column")}")));
        builder.CloseComponent();
    }
}
