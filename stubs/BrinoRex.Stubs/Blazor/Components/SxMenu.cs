/*
 * Stand-in for the library's SxMenu component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxMenu.
/// </summary>
public partial class SxMenu : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-menu";

    /// <summary>The Alignment that callers set.</summary>
    [Parameter] public MenuAlignment Alignment { get; set; }
    /// <summary>The AnchorElement that callers set.</summary>
    [Parameter] public ElementReference AnchorElement { get; set; }
    /// <summary>The AnchorId that callers set.</summary>
    [Parameter] public string AnchorId { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The IsOpen that callers set.</summary>
    [Parameter] public bool IsOpen { get; set; }
    /// <summary>The IsOpenChanged that callers set.</summary>
    [Parameter] public EventCallback<bool> IsOpenChanged { get; set; }
    /// <summary>The OnMenuChanged that callers set.</summary>
    [Parameter] public EventCallback<MenuChangeEventArgs> OnMenuChanged { get; set; }
    /// <summary>The Placement that callers set.</summary>
    [Parameter] public MenuPlacement Placement { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The UseMenuService that callers set.</summary>
    [Parameter] public bool UseMenuService { get; set; }
}
