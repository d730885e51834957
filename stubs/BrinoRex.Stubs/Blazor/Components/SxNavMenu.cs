/*
 * Stand-in for the library's SxNavMenu component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxNavMenu.
/// </summary>
public partial class SxNavMenu : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-nav-menu";

    /// <summary>The AccessKey that callers set.</summary>
    [Parameter] public string AccessKey { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Collapsed that callers set.</summary>
    [Parameter] public bool Collapsed { get; set; }
    /// <summary>The Collapsible that callers set.</summary>
    [Parameter] public bool Collapsible { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Expanded that callers set.</summary>
    [Parameter] public bool Expanded { get; set; }
    /// <summary>The ExpandedChanged that callers set.</summary>
    [Parameter] public EventCallback<bool> ExpandedChanged { get; set; }
    /// <summary>The ExpanderPosition that callers set.</summary>
    [Parameter] public NavMenuExpanderPosition ExpanderPosition { get; set; }
    /// <summary>The FilterPlaceholder that callers set.</summary>
    [Parameter] public string FilterPlaceholder { get; set; }
    /// <summary>The FilterPlaceholderZh that callers set.</summary>
    [Parameter] public string FilterPlaceholderZh { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The IndentWidth that callers set.</summary>
    [Parameter] public string IndentWidth { get; set; }
    /// <summary>The InitiallyExpanded that callers set.</summary>
    [Parameter] public bool InitiallyExpanded { get; set; }
    /// <summary>The Loading that callers set.</summary>
    [Parameter] public bool Loading { get; set; }
    /// <summary>The MaxTextLines that callers set.</summary>
    [Parameter] public int MaxTextLines { get; set; }
    /// <summary>The Orientation that callers set.</summary>
    [Parameter] public Orientation Orientation { get; set; }
    /// <summary>The ReNavigate that callers set.</summary>
    [Parameter] public bool ReNavigate { get; set; }
    /// <summary>The ShowFilter that callers set.</summary>
    [Parameter] public bool ShowFilter { get; set; }
    /// <summary>The ShowIndentLine that callers set.</summary>
    [Parameter] public bool ShowIndentLine { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The TabIndex that callers set.</summary>
    [Parameter] public int? TabIndex { get; set; }
    /// <summary>The TextOverflow that callers set.</summary>
    [Parameter] public NavMenuTextOverflow TextOverflow { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Width that callers set.</summary>
    [Parameter] public int? Width { get; set; }
}
