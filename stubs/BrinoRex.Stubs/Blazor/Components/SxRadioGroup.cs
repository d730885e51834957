/*
 * Stand-in for the library's SxRadioGroup component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxRadioGroup.
/// </summary>
public partial class SxRadioGroup<TValue> : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-radio-group";

    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public TValue Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public TValue Id { get; set; }
    /// <summary>The Label that callers set.</summary>
    [Parameter] public TValue Label { get; set; }
    /// <summary>The Orientation that callers set.</summary>
    [Parameter] public Orientation Orientation { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public TValue Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public TValue Title { get; set; }
    /// <summary>The Value that callers set.</summary>
    [Parameter] public TValue Value { get; set; }
    /// <summary>The ValueChanged that callers set.</summary>
    [Parameter] public EventCallback<TValue> ValueChanged { get; set; }
}
