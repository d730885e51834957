/*
 * Stand-in for the library's SxCombobox component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxCombobox.
/// </summary>
public partial class SxCombobox<TOption> : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-combobox";

    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public SxInputAppearance Appearance { get; set; }
    /// <summary>The AriaLabel that callers set.</summary>
    [Parameter] public TOption AriaLabel { get; set; }
    /// <summary>The Autofocus that callers set.</summary>
    [Parameter] public bool Autofocus { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public TOption Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Height that callers set.</summary>
    [Parameter] public TOption Height { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public TOption Id { get; set; }
    /// <summary>The Items that callers set.</summary>
    [Parameter] public IEnumerable<TOption> Items { get; set; }
    /// <summary>The Label that callers set.</summary>
    [Parameter] public TOption Label { get; set; }
    /// <summary>The LabelSelector that callers set.</summary>
    [Parameter] public object? LabelSelector { get; set; }
    /// <summary>The Open that callers set.</summary>
    [Parameter] public bool Open { get; set; }
    /// <summary>The OpenChanged that callers set.</summary>
    [Parameter] public EventCallback<bool> OpenChanged { get; set; }
    /// <summary>The OptionTemplate that callers set.</summary>
    [Parameter] public RenderFragment<TOption> OptionTemplate { get; set; }
    /// <summary>The Placeholder that callers set.</summary>
    [Parameter] public TOption Placeholder { get; set; }
    /// <summary>The ReadOnly that callers set.</summary>
    [Parameter] public bool ReadOnly { get; set; }
    /// <summary>The Required that callers set.</summary>
    [Parameter] public bool Required { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public TOption Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public TOption Title { get; set; }
    /// <summary>The Value that callers set.</summary>
    [Parameter] public TOption Value { get; set; }
    /// <summary>The ValueChanged that callers set.</summary>
    [Parameter] public EventCallback<TOption> ValueChanged { get; set; }
    /// <summary>The Width that callers set.</summary>
    [Parameter] public TOption Width { get; set; }
}
