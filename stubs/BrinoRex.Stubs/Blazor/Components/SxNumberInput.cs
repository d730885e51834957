/*
 * Stand-in for the library's SxNumberInput component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxNumberInput.
/// </summary>
public partial class SxNumberInput<TValue> : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-number-input";

    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public SxInputAppearance Appearance { get; set; }
    /// <summary>The Borderless that callers set.</summary>
    [Parameter] public bool Borderless { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Compact that callers set.</summary>
    [Parameter] public bool Compact { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The HideStep that callers set.</summary>
    [Parameter] public bool HideStep { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Label that callers set.</summary>
    [Parameter] public string Label { get; set; }
    /// <summary>The Max that callers set.</summary>
    [Parameter] public string Max { get; set; }
    /// <summary>The Min that callers set.</summary>
    [Parameter] public string Min { get; set; }
    /// <summary>The Placeholder that callers set.</summary>
    [Parameter] public string Placeholder { get; set; }
    /// <summary>The ReadOnly that callers set.</summary>
    [Parameter] public bool ReadOnly { get; set; }
    /// <summary>The Shape that callers set.</summary>
    [Parameter] public SxInputShape Shape { get; set; }
    /// <summary>The Size that callers set.</summary>
    [Parameter] public int? Size { get; set; }
    /// <summary>The Step that callers set.</summary>
    [Parameter] public string Step { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Value that callers set.</summary>
    [Parameter] public TValue Value { get; set; }
    /// <summary>The ValueChanged that callers set.</summary>
    [Parameter] public EventCallback<TValue> ValueChanged { get; set; }
}
