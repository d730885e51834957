/*
 * Stand-in for the library's SxHighlighter component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxHighlighter.
/// </summary>
public partial class SxHighlighter : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-highlighter";

    /// <summary>The CaseSensitive that callers set.</summary>
    [Parameter] public bool CaseSensitive { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Delimiters that callers set.</summary>
    [Parameter] public string Delimiters { get; set; }
    /// <summary>The HighlightStyle that callers set.</summary>
    [Parameter] public string HighlightStyle { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The SearchText that callers set.</summary>
    [Parameter] public string SearchText { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Text that callers set.</summary>
    [Parameter] public string Text { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The UntilFound that callers set.</summary>
    [Parameter] public bool UntilFound { get; set; }
}
