/*
 * Stand-in for the library's SxAnchor component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxAnchor.
/// </summary>
public partial class SxAnchor : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-anchor";

    /// <summary>The AccessKey that callers set.</summary>
    [Parameter] public string AccessKey { get; set; }
    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public ButtonAppearance Appearance { get; set; }
    /// <summary>The AriaLabel that callers set.</summary>
    [Parameter] public string AriaLabel { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Download that callers set.</summary>
    [Parameter] public string Download { get; set; }
    /// <summary>The Href that callers set.</summary>
    [Parameter] public string Href { get; set; }
    /// <summary>The Hreflang that callers set.</summary>
    [Parameter] public string Hreflang { get; set; }
    /// <summary>The IconEnd that callers set.</summary>
    [Parameter] public string IconEnd { get; set; }
    /// <summary>The IconStart that callers set.</summary>
    [Parameter] public string IconStart { get; set; }
    /// <summary>The IconStyle that callers set.</summary>
    [Parameter] public IconStyle IconStyle { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Loading that callers set.</summary>
    [Parameter] public bool Loading { get; set; }
    /// <summary>The Ping that callers set.</summary>
    [Parameter] public string Ping { get; set; }
    /// <summary>The ReferrerPolicy that callers set.</summary>
    [Parameter] public string ReferrerPolicy { get; set; }
    /// <summary>The Rel that callers set.</summary>
    [Parameter] public string Rel { get; set; }
    /// <summary>The StopPropagation that callers set.</summary>
    [Parameter] public bool StopPropagation { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The TabIndex that callers set.</summary>
    [Parameter] public int? TabIndex { get; set; }
    /// <summary>The Target that callers set.</summary>
    [Parameter] public string? Target { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Type that callers set.</summary>
    [Parameter] public string Type { get; set; }
}
