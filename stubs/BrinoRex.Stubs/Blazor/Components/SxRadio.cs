/*
 * Stand-in for the library's SxRadio component: a labelled <input type="radio"> of its enclosing
 * SxRadioGroup, checked when the group's value is its value; choosing it hands its value to the
 * group. A disabled radio (or group) raises nothing.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxRadio.
/// </summary>
public partial class SxRadio<TValue> : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-radio";

    /// <summary>The enclosing group.</summary>
    [CascadingParameter] private SxRadioGroup<TValue>? Group { get; set; }

    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Label that callers set.</summary>
    [Parameter] public string? Label { get; set; }
    /// <summary>The Value that callers set.</summary>
    [Parameter] public TValue Value { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var disabled = Disabled || Group?.Disabled == true;
        var isChecked = Group != null && EqualityComparer<TValue>.Default.Equals(Group.Value, Value);
        builder.OpenElement(0, "label");
        AddCommonAttributes(builder, disabled ? "sx-disabled" : null);
        builder.OpenElement(4, "input");
        builder.AddAttribute(5, "type", "radio");
        builder.AddAttribute(6, "name", Group?.GroupName);
        builder.AddAttribute(7, "value", SxFieldText.Format(Value));
        builder.AddAttribute(8, "checked", isChecked);
        builder.AddAttribute(9, "disabled", disabled);
        builder.AddAttribute(10, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
            () => Disabled || Group == null ? Task.CompletedTask : Group.ChooseAsync(Value)));
        builder.CloseElement();
        builder.OpenElement(11, "span");
        builder.AddAttribute(12, "class", "sx-radio-label");
        builder.AddContent(13, Label);
        builder.CloseElement();
        builder.CloseElement();
    }
}
