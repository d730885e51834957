/*
 * Stand-in for the library's SxSecurityCode component: Length one-character cells filled from
 * Value. Typing in a cell keeps its character; once every cell is filled the component shows itself
 * complete. A disabled code takes nothing.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxSecurityCode.
/// </summary>
public partial class SxSecurityCode : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <summary>The character of each cell, empty where none is typed.</summary>
    private string[] _cells = [];

    /// <summary>The Value and Length the cells were last filled from.</summary>
    private (string? Value, int Length)? _filledFrom;

    /// <inheritdoc />
    protected override string CssName => "sx-security-code";

    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Length that callers set: the number of cells.</summary>
    [Parameter] public int Length { get; set; } = 6;
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Value that callers set: the code shown in the cells.</summary>
    [Parameter] public string Value { get; set; }

    /// <summary>Whether every cell holds a character.</summary>
    private bool IsComplete => _cells.Length > 0 && _cells.All(c => c.Length == 1);

    /// <inheritdoc />
    protected override void OnParametersSet()
    {
        if (_filledFrom == (Value, Length)) return;
        _filledFrom = (Value, Length);
        var code = Value ?? "";
        _cells = Enumerable.Range(0, Math.Max(Length, 0)).Select(i => i < code.Length ? code[i].ToString() : "").ToArray();
    }

    /// <summary>Keeps the character typed in a cell.</summary>
    private void TypeIn(int index, string? text)
    {
        if (Disabled) return;
        _cells[index] = string.IsNullOrEmpty(text) ? "" : text[^1].ToString();
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, (IsComplete ? "sx-complete " : "") + (Disabled ? "sx-disabled" : ""));
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(4, "title", Title);
        for (var i = 0; i < _cells.Length; i++)
        {
            var index = i;
            builder.OpenElement(5, "input");
            builder.AddAttribute(6, "class", "sx-security-code-cell");
            builder.AddAttribute(7, "maxlength", 1);
            builder.AddAttribute(8, "inputmode", "numeric");
            builder.AddAttribute(9, "value", _cells[index]);
            builder.AddAttribute(10, "disabled", Disabled);
            builder.AddAttribute(11, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, e => TypeIn(index, e.Value as string)));
            builder.CloseElement();
        }
        if (IsComplete)
        {
            builder.OpenElement(12, "span");
            builder.AddAttribute(13, "class", "sx-security-code-complete");
            builder.AddAttribute(14, "role", "status");
            builder.AddContent(15, "✓");
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
