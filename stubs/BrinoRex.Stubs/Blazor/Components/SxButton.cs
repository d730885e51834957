/*
 * Stand-in for the library's SxButton component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxButton.
/// </summary>
public partial class SxButton : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-button";

    /// <summary>The AccessKey that callers set.</summary>
    [Parameter] public string AccessKey { get; set; }
    /// <summary>The Action that callers set.</summary>
    [Parameter] public string Action { get; set; }
    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public ButtonAppearance Appearance { get; set; }
    /// <summary>The AriaLabel that callers set.</summary>
    [Parameter] public string AriaLabel { get; set; }
    /// <summary>The Autofocus that callers set.</summary>
    [Parameter] public bool Autofocus { get; set; }
    /// <summary>The BackgroundColor that callers set.</summary>
    [Parameter] public string BackgroundColor { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Color that callers set.</summary>
    [Parameter] public string Color { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Fluid that callers set.</summary>
    [Parameter] public bool Fluid { get; set; }
    /// <summary>The Href that callers set.</summary>
    [Parameter] public string Href { get; set; }
    /// <summary>The IconEnd that callers set.</summary>
    [Parameter] public string? IconEnd { get; set; }
    /// <summary>The IconStart that callers set.</summary>
    [Parameter] public string? IconStart { get; set; }
    /// <summary>The IconStyle that callers set.</summary>
    [Parameter] public object? IconStyle { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Loading that callers set.</summary>
    [Parameter] public bool Loading { get; set; }
    /// <summary>The LoadingText that callers set.</summary>
    [Parameter] public string LoadingText { get; set; }
    /// <summary>The OnClick that callers set.</summary>
    [Parameter] public EventCallback<MouseEventArgs> OnClick { get; set; }
    /// <summary>The Required that callers set.</summary>
    [Parameter] public bool Required { get; set; }
    /// <summary>The Shape that callers set.</summary>
    [Parameter] public ButtonShape Shape { get; set; }
    /// <summary>The Size that callers set.</summary>
    [Parameter] public ControlSize Size { get; set; }
    /// <summary>The StopPropagation that callers set.</summary>
    [Parameter] public bool StopPropagation { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>The TabIndex that callers set.</summary>
    [Parameter] public object? TabIndex { get; set; }
    /// <summary>The Target that callers set.</summary>
    [Parameter] public string Target { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Type that callers set.</summary>
    [Parameter] public object? Type { get; set; }
    /// <summary>The Value that callers set.</summary>
    [Parameter] public string Value { get; set; }
    /// <summary>The Variant that callers set.</summary>
    [Parameter] public object? Variant { get; set; }
}
