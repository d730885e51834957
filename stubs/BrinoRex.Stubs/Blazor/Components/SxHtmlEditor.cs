/*
 * Stand-in for the library's SxHtmlEditor component: a text box for the HTML beside its rendered
 * preview. Typing raises ValueChanged with the new HTML; a disabled editor raises nothing.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxHtmlEditor: HTML source and preview.
/// </summary>
public class SxHtmlEditor : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-html-editor";

    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>Whether the editor is disabled.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>Text shown in the empty box.</summary>
    [Parameter] public string Placeholder { get; set; }
    /// <summary>Inline CSS.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>Tooltip text.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The HTML text.</summary>
    [Parameter] public string Value { get; set; }
    /// <summary>Raised with the new HTML as the user types.</summary>
    [Parameter] public EventCallback<string> ValueChanged { get; set; }

    /// <summary>Takes the typed HTML unless the editor is disabled.</summary>
    private async Task InputAsync(ChangeEventArgs e)
    {
        if (Disabled) return;
        Value = e.Value?.ToString() ?? "";
        await ValueChanged.InvokeAsync(Value);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, Disabled ? "sx-disabled" : null);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(10, "title", Title);
        builder.OpenElement(20, "textarea");
        builder.AddAttribute(21, "class", "sx-html-editor-source");
        builder.AddAttribute(22, "value", Value);
        builder.AddAttribute(23, "placeholder", Placeholder);
        builder.AddAttribute(24, "disabled", Disabled);
        builder.AddAttribute(25, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, InputAsync));
        builder.CloseElement();
        builder.OpenElement(30, "div");
        builder.AddAttribute(31, "class", "sx-html-editor-preview");
        builder.AddMarkupContent(32, Value);
        builder.CloseElement();
        builder.CloseElement();
    }
}
