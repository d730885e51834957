/*
 * Stand-in for the library's SxMarkdownViewer component: its markdown Value rendered to HTML by
 * Markdig (headings, lists, emphasis, code, tables, links). An empty value renders nothing.
 */
using Markdig;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxMarkdownViewer: markdown shown as HTML.
/// </summary>
public class SxMarkdownViewer : SxStandIn
{
    /// <summary>Markdig's pipeline with its common extensions (tables, task lists, auto links).</summary>
    private static readonly MarkdownPipeline Pipeline = new MarkdownPipelineBuilder().UseAdvancedExtensions().Build();

    /// <inheritdoc />
    protected override string CssName => "sx-markdown-viewer";

    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>Whether the viewer fills its container.</summary>
    [Parameter] public bool Fill { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>Inline CSS.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>Tooltip text.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The markdown shown.</summary>
    [Parameter] public string Value { get; set; }

    /// <summary>The HTML of a markdown text; empty for an empty text.</summary>
    internal static string ToHtml(string? markdown) =>
        string.IsNullOrWhiteSpace(markdown) ? "" : Markdown.ToHtml(markdown, Pipeline);

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, Fill ? "sx-fill" : null);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(10, "title", Title);
        builder.AddMarkupContent(11, ToHtml(Value));
        builder.CloseElement();
    }
}
