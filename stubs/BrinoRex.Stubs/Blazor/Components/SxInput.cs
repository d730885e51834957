/*
 * Stand-in for the library's SxInput component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxInput.
/// </summary>
public partial class SxInput : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-input";

    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public SxInputAppearance Appearance { get; set; }
    /// <summary>The Borderless that callers set.</summary>
    [Parameter] public bool Borderless { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Clearable that callers set.</summary>
    [Parameter] public bool Clearable { get; set; }
    /// <summary>The Compact that callers set.</summary>
    [Parameter] public bool Compact { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The FloatingLabel that callers set.</summary>
    [Parameter] public bool FloatingLabel { get; set; }
    /// <summary>The Fluid that callers set.</summary>
    [Parameter] public string Fluid { get; set; }
    /// <summary>The IconEnd that callers set.</summary>
    [Parameter] public string IconEnd { get; set; }
    /// <summary>The IconStart that callers set.</summary>
    [Parameter] public string IconStart { get; set; }
    /// <summary>The IconStartContent that callers set.</summary>
    [Parameter] public RenderFragment? IconStartContent { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Immediate that callers set.</summary>
    [Parameter] public bool Immediate { get; set; }
    /// <summary>The ImmediateDelay that callers set.</summary>
    [Parameter] public int ImmediateDelay { get; set; }
    /// <summary>The Label that callers set.</summary>
    [Parameter] public string? Label { get; set; }
    /// <summary>The Placeholder that callers set.</summary>
    [Parameter] public string Placeholder { get; set; }
    /// <summary>The ReadOnly that callers set.</summary>
    [Parameter] public bool ReadOnly { get; set; }
    /// <summary>The Required that callers set.</summary>
    [Parameter] public bool Required { get; set; }
    /// <summary>The Shape that callers set.</summary>
    [Parameter] public SxInputShape Shape { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Type that callers set.</summary>
    [Parameter] public TextFieldType Type { get; set; }
    /// <summary>The Value that callers set.</summary>
    [Parameter] public string Value { get; set; }
    /// <summary>The ValueChanged that callers set.</summary>
    [Parameter] public EventCallback<string> ValueChanged { get; set; }
}
