/*
 * Stand-in for the library's SxRadioGroup component: a labelled group (role="radiogroup") that
 * hands itself to its SxRadio children; choosing a radio raises ValueChanged with that radio's
 * value. A disabled group raises nothing.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxRadioGroup.
/// </summary>
public partial class SxRadioGroup<TValue> : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <summary>The name the group's radio inputs share.</summary>
    internal string GroupName { get; } = "sx-radio-group-" + Guid.NewGuid().ToString("N")[..8];

    /// <inheritdoc />
    protected override string CssName => "sx-radio-group";

    /// <summary>The radios of the group.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Label that callers set.</summary>
    [Parameter] public string Label { get; set; }
    /// <summary>The Orientation that callers set.</summary>
    [Parameter] public Orientation Orientation { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Value that callers set: the chosen radio's value.</summary>
    [Parameter] public TValue Value { get; set; }
    /// <summary>The ValueChanged that callers set.</summary>
    [Parameter] public EventCallback<TValue> ValueChanged { get; set; }

    /// <summary>Chooses a radio's value unless the group is disabled.</summary>
    internal Task ChooseAsync(TValue value)
    {
        if (Disabled) return Task.CompletedTask;
        Value = value;
        StateHasChanged();
        return ValueChanged.InvokeAsync(value);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, $"sx-{Orientation.ToString().ToLowerInvariant()}" + (Disabled ? " sx-disabled" : ""));
        builder.AddAttribute(4, "role", "radiogroup");
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(5, "title", Title);
        if (!string.IsNullOrEmpty(Label))
        {
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "sx-radio-group-label");
            builder.AddContent(8, Label);
            builder.CloseElement();
        }
        builder.OpenComponent<CascadingValue<SxRadioGroup<TValue>>>(9);
        builder.AddComponentParameter(10, "Value", this);
        builder.AddComponentParameter(11, "IsFixed", false);
        builder.AddComponentParameter(12, "ChildContent", ChildContent);
        builder.CloseComponent();
        builder.CloseElement();
    }
}
