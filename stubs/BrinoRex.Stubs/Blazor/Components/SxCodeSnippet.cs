/*
 * Stand-in for the library's SxCodeSnippet component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxCodeSnippet.
/// </summary>
public partial class SxCodeSnippet : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-code-snippet";

    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Code that callers set.</summary>
    [Parameter] public string Code { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Language that callers set.</summary>
    [Parameter] public string Language { get; set; }
    /// <summary>The MaxHeight that callers set.</summary>
    [Parameter] public string MaxHeight { get; set; }
    /// <summary>The MinHeight that callers set.</summary>
    [Parameter] public string MinHeight { get; set; }
    /// <summary>The Scrollable that callers set.</summary>
    [Parameter] public bool Scrollable { get; set; }
    /// <summary>The ShowLineNumbers that callers set.</summary>
    [Parameter] public bool ShowLineNumbers { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
}
