/*
 * Stand-in base for the library's source editors (SxHtmlEditor, SxMarkdownEditor): a <textarea>
 * for the source (class sx-...-source) beside a preview that the derived editor renders. Typing
 * raises ValueChanged with the new text; a disabled (or, where the editor has one, read-only)
 * editor takes no input and raises nothing.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Source box and input handling shared by the source editor stand-ins.
/// </summary>
public abstract class SxSourceEditorStandIn : SxStandIn
{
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
    /// <summary>The source text (HTML, markdown).</summary>
    [Parameter] public string Value { get; set; }
    /// <summary>Raised with the new text as the user types.</summary>
    [Parameter] public EventCallback<string> ValueChanged { get; set; }

    /// <summary>Whether the source can only be read (false unless the editor says otherwise).</summary>
    protected virtual bool IsReadOnly => false;

    /// <summary>Renders the preview of Value after the source box, from sequence 30 on.</summary>
    protected abstract void AddPreview(RenderTreeBuilder builder);

    /// <summary>Takes the typed text unless the editor is read-only or disabled.</summary>
    private async Task InputAsync(ChangeEventArgs e)
    {
        if (IsReadOnly || Disabled) return;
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
        builder.AddAttribute(21, "class", $"{CssName}-source");
        builder.AddAttribute(22, "value", Value);
        builder.AddAttribute(23, "placeholder", Placeholder);
        builder.AddAttribute(24, "readonly", IsReadOnly);
        builder.AddAttribute(25, "disabled", Disabled);
        builder.AddAttribute(26, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, InputAsync));
        builder.CloseElement();
        AddPreview(builder);
        builder.CloseElement();
    }
}
