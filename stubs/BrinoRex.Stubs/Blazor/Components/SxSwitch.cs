/*
 * Stand-in for the library's SxSwitch component: a labelled switch (<input type="checkbox"
 * role="switch">) showing LabelOn or LabelOff by its state; a change raises ValueChanged with the
 * new state. Disabled or read-only switches raise nothing.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxSwitch.
/// </summary>
public partial class SxSwitch : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-switch";

    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Label that callers set.</summary>
    [Parameter] public string Label { get; set; }
    /// <summary>The LabelOff that callers set: shown while off.</summary>
    [Parameter] public string LabelOff { get; set; }
    /// <summary>The LabelOn that callers set: shown while on.</summary>
    [Parameter] public string LabelOn { get; set; }
    /// <summary>The ReadOnly that callers set.</summary>
    [Parameter] public bool ReadOnly { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Value that callers set.</summary>
    [Parameter] public bool Value { get; set; }
    /// <summary>The ValueChanged that callers set.</summary>
    [Parameter] public EventCallback<bool> ValueChanged { get; set; }

    /// <summary>Raises the new state unless the switch is disabled or read-only.</summary>
    private Task SetAsync(bool state)
    {
        if (Disabled || ReadOnly) return Task.CompletedTask;
        Value = state;
        return ValueChanged.InvokeAsync(state);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "label");
        AddCommonAttributes(builder, (Value ? "sx-on " : "sx-off ") + (Disabled ? "sx-disabled" : ""));
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(4, "title", Title);
        if (!string.IsNullOrEmpty(Label))
        {
            builder.OpenElement(5, "span");
            builder.AddAttribute(6, "class", "sx-switch-label");
            builder.AddContent(7, Label);
            builder.CloseElement();
        }
        builder.OpenElement(8, "input");
        builder.AddAttribute(9, "type", "checkbox");
        builder.AddAttribute(10, "role", "switch");
        builder.AddAttribute(11, "checked", Value);
        builder.AddAttribute(12, "disabled", Disabled);
        builder.AddAttribute(13, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => SetAsync(e.Value is true or "true" or "on")));
        builder.AddEventPreventDefaultAttribute(14, "onclick", ReadOnly);
        builder.CloseElement();
        var stateText = Value ? LabelOn : LabelOff;
        if (!string.IsNullOrEmpty(stateText))
        {
            builder.OpenElement(15, "span");
            builder.AddAttribute(16, "class", "sx-switch-state");
            builder.AddContent(17, stateText);
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
