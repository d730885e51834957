/*
 * Stand-in for the library's SxListItem component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxListItem.
/// </summary>
public partial class SxListItem : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-list-item";

    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Icon that callers set.</summary>
    [Parameter] public string Icon { get; set; }
    /// <summary>The OnClick that callers set.</summary>
    [Parameter] public EventCallback OnClick { get; set; }
    /// <summary>The SecondaryText that callers set.</summary>
    [Parameter] public string SecondaryText { get; set; }
    /// <summary>The Text that callers set.</summary>
    [Parameter] public string Text { get; set; }
}
