/*
 * Stand-in for the library's SxMarkdownEditor component: a text box for the markdown beside its
 * preview (SxMarkdownViewer, rendered by Markdig). Typing raises ValueChanged with the new text;
 * a read-only or disabled editor takes no input and raises nothing. The source box and its input
 * are SxSourceEditorStandIn's.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxMarkdownEditor: markdown source and preview. Its parameters other than ReadOnly
/// are declared by <see cref="SxSourceEditorStandIn"/>.
/// </summary>
public class SxMarkdownEditor : SxSourceEditorStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-markdown-editor";

    /// <summary>Whether the markdown can only be read.</summary>
    [Parameter] public bool ReadOnly { get; set; }

    /// <inheritdoc />
    protected override bool IsReadOnly => ReadOnly;

    /// <inheritdoc />
    protected override void AddPreview(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxMarkdownViewer>(30);
        builder.AddComponentParameter(31, "Class", "sx-markdown-editor-preview");
        builder.AddComponentParameter(32, "Value", Value);
        builder.CloseComponent();
    }
}
