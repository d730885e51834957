/*
 * Stand-in for the library's SxMultiSplitterPanel component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxMultiSplitterPanel.
/// </summary>
public partial class SxMultiSplitterPanel : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-multi-splitter-panel";

    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The MinSize that callers set.</summary>
    [Parameter] public string MinSize { get; set; }
    /// <summary>The Size that callers set.</summary>
    [Parameter] public string Size { get; set; }
}
