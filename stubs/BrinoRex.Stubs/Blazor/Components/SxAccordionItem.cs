/*
 * Stand-in for the library's SxAccordionItem component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxAccordionItem.
/// </summary>
public partial class SxAccordionItem : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-accordion-item";

    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Heading that callers set.</summary>
    [Parameter] public string Heading { get; set; }
    /// <summary>The HeadingTemplate that callers set.</summary>
    [Parameter] public RenderFragment HeadingTemplate { get; set; }
    /// <summary>The HeadingTooltip that callers set.</summary>
    [Parameter] public string HeadingTooltip { get; set; }
    /// <summary>The Icon that callers set.</summary>
    [Parameter] public string? Icon { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
}
