/*
 * Stand-in for the library's SxHtmlEditor component: a text box for the HTML beside its rendered
 * preview. Typing raises ValueChanged with the new HTML; a disabled editor raises nothing. The
 * source box and its input are SxSourceEditorStandIn's.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxHtmlEditor: HTML source and preview. Its parameters are declared by
/// <see cref="SxSourceEditorStandIn"/>.
/// </summary>
public class SxHtmlEditor : SxSourceEditorStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-html-editor";

    /// <inheritdoc />
    protected override void AddPreview(RenderTreeBuilder builder)
    {
        builder.OpenElement(30, "div");
        builder.AddAttribute(31, "class", "sx-html-editor-preview");
        builder.AddMarkupContent(32, Value);
        builder.CloseElement();
    }
}
