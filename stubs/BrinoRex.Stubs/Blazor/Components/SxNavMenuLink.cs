/*
 * Stand-in for the library's SxNavMenuLink component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxNavMenuLink.
/// </summary>
public partial class SxNavMenuLink : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-nav-menu-link";

    /// <summary>The AccessKey that callers set.</summary>
    [Parameter] public string AccessKey { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Href that callers set.</summary>
    [Parameter] public string Href { get; set; }
    /// <summary>The IconName that callers set.</summary>
    [Parameter] public string IconName { get; set; }
    /// <summary>The IconStyle that callers set.</summary>
    [Parameter] public IconStyle IconStyle { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Loading that callers set.</summary>
    [Parameter] public bool Loading { get; set; }
    /// <summary>The Match that callers set.</summary>
    [Parameter] public NavLinkMatch Match { get; set; }
    /// <summary>The Selected that callers set.</summary>
    [Parameter] public bool Selected { get; set; }
    /// <summary>The SelectedChanged that callers set.</summary>
    [Parameter] public EventCallback<bool> SelectedChanged { get; set; }
    /// <summary>The ShowIndentLine that callers set.</summary>
    [Parameter] public bool ShowIndentLine { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The TabIndex that callers set.</summary>
    [Parameter] public int? TabIndex { get; set; }
    /// <summary>The Text that callers set.</summary>
    [Parameter] public string Text { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Value that callers set.</summary>
    [Parameter] public string Value { get; set; }
    /// <summary>The Width that callers set.</summary>
    [Parameter] public int? Width { get; set; }
}
