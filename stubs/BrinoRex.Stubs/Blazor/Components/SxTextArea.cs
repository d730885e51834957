/*
 * Stand-in for the library's SxTextArea component: a labelled <textarea> showing Value and raising
 * ValueChanged with the typed text (on change, and on every input when Immediate). Disabled or
 * read-only text areas raise nothing.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxTextArea.
/// </summary>
public partial class SxTextArea : global::BrinoRex.Blazor.Components.SxFieldStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-text-area";

    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public SxInputAppearance Appearance { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Cols that callers set.</summary>
    [Parameter] public int? Cols { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Immediate that callers set: raise ValueChanged while typing.</summary>
    [Parameter] public bool Immediate { get; set; }
    /// <summary>The ImmediateDelay that callers set.</summary>
    [Parameter] public int ImmediateDelay { get; set; }
    /// <summary>The Label that callers set.</summary>
    [Parameter] public string Label { get; set; }
    /// <summary>The Placeholder that callers set.</summary>
    [Parameter] public string Placeholder { get; set; }
    /// <summary>The ReadOnly that callers set.</summary>
    [Parameter] public bool ReadOnly { get; set; }
    /// <summary>The Resize that callers set.</summary>
    [Parameter] public TextAreaResize Resize { get; set; }
    /// <summary>The Rows that callers set.</summary>
    [Parameter] public int? Rows { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Value that callers set.</summary>
    [Parameter] public string Value { get; set; }
    /// <summary>The ValueChanged that callers set.</summary>
    [Parameter] public EventCallback<string> ValueChanged { get; set; }

    /// <summary>Reports new text unless the text area is disabled or read-only.</summary>
    private Task SetAsync(string? text)
    {
        if (Disabled || ReadOnly) return Task.CompletedTask;
        Value = text ?? "";
        return ValueChanged.InvokeAsync(Value);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        OpenField(builder, Disabled, Title, Label);
        builder.OpenElement(8, "textarea");
        builder.AddAttribute(9, "value", Value);
        builder.AddAttribute(10, "rows", Rows);
        builder.AddAttribute(11, "cols", Cols);
        builder.AddAttribute(12, "placeholder", Placeholder);
        builder.AddAttribute(13, "disabled", Disabled);
        builder.AddAttribute(14, "readonly", ReadOnly);
        builder.AddAttribute(15, "style", $"resize: {Resize.ToString().ToLowerInvariant()}");
        if (Immediate) builder.AddAttribute(16, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, e => SetAsync(e.Value as string)));
        builder.AddAttribute(17, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => SetAsync(e.Value as string)));
        builder.CloseElement();
        builder.CloseElement();
    }
}
