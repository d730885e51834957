/*
 * Stand-in for the library's SxSelect component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxSelect.
/// </summary>
public partial class SxSelect<TValue> : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-select";

    /// <summary>The AllowClear that callers set.</summary>
    [Parameter] public bool AllowClear { get; set; }
    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public SxInputAppearance Appearance { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public TValue Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Height that callers set.</summary>
    [Parameter] public TValue Height { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public TValue Id { get; set; }
    /// <summary>The Items that callers set.</summary>
    [Parameter] public List<TValue> Items { get; set; }
    /// <summary>The Label that callers set.</summary>
    [Parameter] public TValue Label { get; set; }
    /// <summary>The LabelSelector that callers set.</summary>
    [Parameter] public object? LabelSelector { get; set; }
    /// <summary>The Loading that callers set.</summary>
    [Parameter] public bool Loading { get; set; }
    /// <summary>The Multiple that callers set.</summary>
    [Parameter] public bool Multiple { get; set; }
    /// <summary>The Options that callers set.</summary>
    [Parameter] public object? Options { get; set; }
    /// <summary>The Placeholder that callers set.</summary>
    [Parameter] public TValue Placeholder { get; set; }
    /// <summary>The ReadOnly that callers set.</summary>
    [Parameter] public bool ReadOnly { get; set; }
    /// <summary>The SelectedValues that callers set.</summary>
    [Parameter] public object? SelectedValues { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public TValue Title { get; set; }
    /// <summary>The Value that callers set.</summary>
    [Parameter] public TValue Value { get; set; }
    /// <summary>The ValueChanged that callers set.</summary>
    [Parameter] public EventCallback<TValue> ValueChanged { get; set; }
    /// <summary>The Width that callers set.</summary>
    [Parameter] public TValue Width { get; set; }
}
