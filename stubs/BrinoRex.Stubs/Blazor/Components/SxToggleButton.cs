/*
 * Stand-in for the library's SxToggleButton component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxToggleButton.
/// </summary>
public partial class SxToggleButton : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-toggle-button";

    /// <summary>The AccessKey that callers set.</summary>
    [Parameter] public string AccessKey { get; set; }
    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public ButtonAppearance Appearance { get; set; }
    /// <summary>The AriaLabel that callers set.</summary>
    [Parameter] public string AriaLabel { get; set; }
    /// <summary>The Autofocus that callers set.</summary>
    [Parameter] public bool Autofocus { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Fluid that callers set.</summary>
    [Parameter] public bool Fluid { get; set; }
    /// <summary>The IconEnd that callers set.</summary>
    [Parameter] public string IconEnd { get; set; }
    /// <summary>The IconOnly that callers set.</summary>
    [Parameter] public bool IconOnly { get; set; }
    /// <summary>The IconStart that callers set.</summary>
    [Parameter] public string IconStart { get; set; }
    /// <summary>The IconStyle that callers set.</summary>
    [Parameter] public IconStyle IconStyle { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Label that callers set.</summary>
    [Parameter] public string Label { get; set; }
    /// <summary>The Shape that callers set.</summary>
    [Parameter] public ButtonShape Shape { get; set; }
    /// <summary>The Size that callers set.</summary>
    [Parameter] public ControlSize Size { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The TabIndex that callers set.</summary>
    [Parameter] public int? TabIndex { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Value that callers set.</summary>
    [Parameter] public bool Value { get; set; }
    /// <summary>The ValueChanged that callers set.</summary>
    [Parameter] public EventCallback<bool> ValueChanged { get; set; }
}
