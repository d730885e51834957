/*
 * Stand-in for the library's SxOption component: one <option> of an SxSelect, its Value chosen
 * when picked and its content shown.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxOption.
/// </summary>
public partial class SxOption : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-option";

    /// <summary>The text shown for the option.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>The Value that callers set.</summary>
    [Parameter] public string? Value { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "option");
        builder.AddAttribute(1, "class", CssName);
        builder.AddAttribute(2, "value", Value);
        builder.AddContent(3, ChildContent ?? (b => b.AddContent(0, Value)));
        builder.CloseElement();
    }
}
