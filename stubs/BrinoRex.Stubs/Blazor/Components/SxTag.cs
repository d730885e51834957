/*
 * Stand-in for the library's SxTag component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxTag.
/// </summary>
public partial class SxTag : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-tag";

    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public TagAppearance Appearance { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Icon that callers set.</summary>
    [Parameter] public string? Icon { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Shape that callers set.</summary>
    [Parameter] public TagShape Shape { get; set; }
    /// <summary>The ShowHole that callers set.</summary>
    [Parameter] public object? ShowHole { get; set; }
    /// <summary>The Size that callers set.</summary>
    [Parameter] public string Size { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Text that callers set.</summary>
    [Parameter] public string? Text { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
}
