/*
 * Stand-in for the library's SxTextArea component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxTextArea.
/// </summary>
public partial class SxTextArea : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-text-area";

    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public SxInputAppearance Appearance { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Cols that callers set.</summary>
    [Parameter] public int? Cols { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Immediate that callers set.</summary>
    [Parameter] public bool Immediate { get; set; }
    /// <summary>The ImmediateDelay that callers set.</summary>
    [Parameter] public int ImmediateDelay { get; set; }
    /// <summary>The Label that callers set.</summary>
    [Parameter] public string Label { get; set; }
    /// <summary>The Placeholder that callers set.</summary>
    [Parameter] public string Placeholder { get; set; }
    /// <summary>The ReadOnly that callers set.</summary>
    [Parameter] public bool ReadOnly { get; set; }
    /// <summary>The Resize that callers set.</summary>
    [Parameter] public TextAreaResize Resize { get; set; }
    /// <summary>The Rows that callers set.</summary>
    [Parameter] public int? Rows { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Value that callers set.</summary>
    [Parameter] public string Value { get; set; }
    /// <summary>The ValueChanged that callers set.</summary>
    [Parameter] public EventCallback<string> ValueChanged { get; set; }
}
