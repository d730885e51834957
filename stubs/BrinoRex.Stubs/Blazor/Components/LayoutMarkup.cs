/*
 * Shared markup of the stand-in layout parts (SxLayout, SxHeader, SxFooter, SxSider, SxContent):
 * one semantic element with the part's class, id, title and a style joined from the part's own
 * rules and the caller's Style.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Writes the element of a layout part.
/// </summary>
internal static class LayoutMarkup
{
    /// <summary>
    /// Renders <paramref name="tag"/> with the given class, id, title and style parts (empty parts
    /// left out) around <paramref name="content"/>.
    /// </summary>
    public static void Element(RenderTreeBuilder builder, string tag, string cssClass, string? id, string? title, RenderFragment? content, params string?[] styles)
    {
        var style = string.Join(" ", styles.Where(s => !string.IsNullOrWhiteSpace(s)).Select(s => s!.Trim().TrimEnd(';') + ";"));
        builder.OpenElement(0, tag);
        builder.AddAttribute(1, "class", cssClass);
        if (!string.IsNullOrEmpty(id)) builder.AddAttribute(2, "id", id);
        if (!string.IsNullOrEmpty(title)) builder.AddAttribute(3, "title", title);
        if (style.Length > 0) builder.AddAttribute(4, "style", style);
        builder.AddContent(5, content);
        builder.CloseElement();
    }
}
