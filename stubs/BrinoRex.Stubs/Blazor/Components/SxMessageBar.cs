/*
 * Stand-in for the library's SxMessageBar component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxMessageBar.
/// </summary>
public partial class SxMessageBar : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-message-bar";

    /// <summary>The AllowHtml that callers set.</summary>
    [Parameter] public bool AllowHtml { get; set; }
    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public string Appearance { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Intent that callers set.</summary>
    [Parameter] public MessageIntent Intent { get; set; }
    /// <summary>The IsDismissable that callers set.</summary>
    [Parameter] public bool IsDismissable { get; set; }
    /// <summary>The Message that callers set.</summary>
    [Parameter] public string Message { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Type that callers set.</summary>
    [Parameter] public string Type { get; set; }
}
