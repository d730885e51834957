/*
 * Stand-in for the library's SxSearch component: a labelled search <input> with a search icon and
 * a clear button. ValueChanged carries the typed text (on input when Immediate is set,
 * otherwise on change) and OnSearch the text when Enter is pressed. Disabled searches raise nothing.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxSearch.
/// </summary>
public partial class SxSearch : global::BrinoRex.Blazor.Components.SxFieldStandIn
{
    /// <summary>The text typed so far, ahead of the next ValueChanged.</summary>
    private string? _text;

    /// <inheritdoc />
    protected override string CssName => "sx-search";

    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public SxInputAppearance Appearance { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Clearable that callers set.</summary>
    [Parameter] public bool Clearable { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The HideIcon that callers set.</summary>
    [Parameter] public bool HideIcon { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>Whether ValueChanged is raised while typing.</summary>
    [Parameter] public bool Immediate { get; set; }
    /// <summary>The Label that callers set.</summary>
    [Parameter] public string Label { get; set; }
    /// <summary>Raised with the text when Enter is pressed.</summary>
    [Parameter] public EventCallback<string> OnSearch { get; set; }
    /// <summary>The Placeholder that callers set.</summary>
    [Parameter] public string Placeholder { get; set; }
    /// <summary>The Shape that callers set.</summary>
    [Parameter] public SxInputShape Shape { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Value that callers set.</summary>
    [Parameter] public string Value { get; set; }
    /// <summary>The ValueChanged that callers set.</summary>
    [Parameter] public EventCallback<string> ValueChanged { get; set; }

    /// <inheritdoc />
    protected override void OnParametersSet() => _text = Value;

    /// <summary>Reports new text unless the search is disabled.</summary>
    private Task SetAsync(string? text)
    {
        if (Disabled) return Task.CompletedTask;
        _text = Value = text ?? "";
        return ValueChanged.InvokeAsync(Value);
    }

    /// <summary>Keeps the typed text; raises ValueChanged at once when immediate.</summary>
    private Task OnInputAsync(ChangeEventArgs e)
    {
        if (Disabled) return Task.CompletedTask;
        _text = e.Value as string ?? "";
        return Immediate ? SetAsync(_text) : Task.CompletedTask;
    }

    /// <summary>Raises OnSearch with the typed text on Enter.</summary>
    private async Task OnKeyDownAsync(KeyboardEventArgs e)
    {
        if (Disabled || e.Key != "Enter") return;
        if (_text != Value) await SetAsync(_text);
        await OnSearch.InvokeAsync(_text ?? "");
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        OpenField(builder, Disabled, Title, Label);
        if (!HideIcon)
        {
            builder.OpenComponent<SxIcon>(8);
            builder.AddComponentParameter(9, "Name", "search");
            builder.CloseComponent();
        }
        builder.OpenElement(10, "input");
        builder.AddAttribute(11, "type", "search");
        builder.AddAttribute(12, "value", Value);
        builder.AddAttribute(13, "placeholder", Placeholder);
        builder.AddAttribute(14, "disabled", Disabled);
        builder.AddAttribute(15, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, OnInputAsync));
        builder.AddAttribute(16, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => SetAsync(e.Value as string)));
        builder.AddAttribute(17, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, OnKeyDownAsync));
        builder.CloseElement();
        if (Clearable && !string.IsNullOrEmpty(Value))
        {
            builder.OpenElement(18, "button");
            builder.AddAttribute(19, "type", "button");
            builder.AddAttribute(20, "class", "sx-search-clear");
            builder.AddAttribute(21, "onclick", EventCallback.Factory.Create(this, () => SetAsync("")));
            builder.AddContent(22, "×");
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
