/*
 * Stand-in for the library's SxMultiSplitterPanel component: one panel of an SxMultiSplitter, sized
 * by its Size (or its share of the splitter's Positions) and kept above its MinSize, with a gutter
 * before it when it is not the first panel.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxMultiSplitterPanel: one panel of a multi splitter.
/// </summary>
public partial class SxMultiSplitterPanel : SxStandIn, IDisposable
{
    /// <inheritdoc />
    protected override string CssName => "sx-multi-splitter-panel";

    /// <summary>The splitter holding this panel.</summary>
    [CascadingParameter] public SxMultiSplitter? Splitter { get; set; }

    /// <summary>The panel's content.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The smallest CSS size the panel may take.</summary>
    [Parameter] public string MinSize { get; set; }
    /// <summary>The panel's CSS size along the splitter (for example 220px).</summary>
    [Parameter] public string Size { get; set; }

    /// <inheritdoc />
    protected override void OnInitialized() => Splitter?.Register(this);

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var index = Splitter?.IndexOf(this) ?? 0;
        var horizontal = Splitter?.IsHorizontal ?? true;
        var share = Splitter?.ShareFromPositions(index);
        var basis = !string.IsNullOrEmpty(Size) ? $"flex: 0 0 {Size};"
            : share is double percent ? $"flex: 0 0 {percent.ToString(System.Globalization.CultureInfo.InvariantCulture)}%;"
            : "flex: 1 1 0;";
        var min = string.IsNullOrEmpty(MinSize) ? "" : $" min-{(horizontal ? "width" : "height")}: {MinSize};";
        if (index > 0)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "sx-multi-splitter-gutter");
            builder.AddAttribute(2, "role", "separator");
            builder.CloseElement();
        }
        builder.OpenElement(3, "div");
        AddCommonAttributes(builder);
        builder.AddAttribute(4, "style", basis + min + " overflow: auto;");
        builder.AddContent(5, ChildContent);
        builder.CloseElement();
    }

    /// <inheritdoc />
    public void Dispose() => Splitter?.Unregister(this);
}
