/*
 * Stand-in for the library's SxHighlighter component: its Text with every occurrence of the
 * search terms marked. SearchText is split into terms at any of the Delimiters characters;
 * CaseSensitive decides how terms match; UntilFound marks only the first occurrence.
 */
using System.Text.RegularExpressions;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxHighlighter: a text with its search terms marked.
/// </summary>
public class SxHighlighter : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-highlighter";

    /// <summary>Whether terms match only in the same case.</summary>
    [Parameter] public bool CaseSensitive { get; set; }
    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The characters that separate the search terms.</summary>
    [Parameter] public string Delimiters { get; set; }
    /// <summary>Inline CSS of the marks.</summary>
    [Parameter] public string HighlightStyle { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The terms to mark.</summary>
    [Parameter] public string SearchText { get; set; }
    /// <summary>Inline CSS.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The text shown.</summary>
    [Parameter] public string Text { get; set; }
    /// <summary>Tooltip text.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>Whether only the first occurrence is marked.</summary>
    [Parameter] public bool UntilFound { get; set; }

    /// <summary>Splits the text into pieces, each flagged as a match or not.</summary>
    internal static IEnumerable<(string Piece, bool Match)> Split(string text, string? search, string? delimiters, bool caseSensitive, bool untilFound)
    {
        // Without delimiters the whole search text is one term.
        var terms = (string.IsNullOrEmpty(delimiters) ? [(search ?? "").Trim()]
                : (search ?? "").Split(delimiters.ToCharArray(), StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            .Where(t => t.Length > 0).OrderByDescending(t => t.Length).Select(Regex.Escape).ToList();
        if (terms.Count == 0 || string.IsNullOrEmpty(text)) { yield return (text ?? "", false); yield break; }
        var regex = new Regex(string.Join("|", terms), caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
        var position = 0;
        foreach (Match match in regex.Matches(text))
        {
            if (match.Index > position) yield return (text[position..match.Index], false);
            yield return (match.Value, true);
            position = match.Index + match.Length;
            if (untilFound) break;
        }
        if (position < text.Length) yield return (text[position..], false);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "span");
        AddCommonAttributes(builder);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(10, "title", Title);
        foreach (var (piece, match) in Split(Text, SearchText, Delimiters, CaseSensitive, UntilFound))
        {
            if (!match) { builder.AddContent(20, piece); continue; }
            builder.OpenElement(21, "mark");
            builder.AddAttribute(22, "class", "sx-highlighter-mark");
            if (!string.IsNullOrEmpty(HighlightStyle)) builder.AddAttribute(23, "style", HighlightStyle);
            builder.AddContent(24, piece);
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
