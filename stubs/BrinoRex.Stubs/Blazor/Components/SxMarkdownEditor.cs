/*
 * Stand-in for the library's SxMarkdownEditor component: a text box for the markdown beside its
 * preview (SxMarkdownViewer, rendered by Markdig). Typing raises ValueChanged with the new text;
 * a read-only or disabled editor takes no input and raises nothing.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxMarkdownEditor: markdown source and preview.
/// </summary>
public class SxMarkdownEditor : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-markdown-editor";

    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>Whether the editor is disabled.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>Text shown in the empty box.</summary>
    [Parameter] public string Placeholder { get; set; }
    /// <summary>Whether the markdown can only be read.</summary>
    [Parameter] public bool ReadOnly { get; set; }
    /// <summary>Inline CSS.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>Tooltip text.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The markdown text.</summary>
    [Parameter] public string Value { get; set; }
    /// <summary>Raised with the new text as the user types.</summary>
    [Parameter] public EventCallback<string> ValueChanged { get; set; }

    /// <summary>Takes the typed text unless the editor is read-only or disabled.</summary>
    private async Task InputAsync(ChangeEventArgs e)
    {
        if (ReadOnly || Disabled) return;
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
        builder.AddAttribute(21, "class", "sx-markdown-editor-source");
        builder.AddAttribute(22, "value", Value);
        builder.AddAttribute(23, "placeholder", Placeholder);
        builder.AddAttribute(24, "readonly", ReadOnly);
        builder.AddAttribute(25, "disabled", Disabled);
        builder.AddAttribute(26, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, InputAsync));
        builder.CloseElement();
        builder.OpenComponent<SxMarkdownViewer>(30);
        builder.AddComponentParameter(31, "Class", "sx-markdown-editor-preview");
        builder.AddComponentParameter(32, "Value", Value);
        builder.CloseComponent();
        builder.CloseElement();
    }
}
