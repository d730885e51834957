/*
 * Stand-in for the library's SxCodeSnippet: a titled <pre><code> block of its code, with line
 * numbers when asked, scrolling within its least and greatest height.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxCodeSnippet.
/// </summary>
public class SxCodeSnippet : ComponentBase
{
    /// <summary>Extra class.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>The code shown.</summary>
    [Parameter] public string? Code { get; set; }
    /// <summary>Whether the snippet is shown dimmed.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>Element id.</summary>
    [Parameter] public string? Id { get; set; }
    /// <summary>The code's language, such as razor.</summary>
    [Parameter] public string? Language { get; set; }
    /// <summary>The greatest height before scrolling.</summary>
    [Parameter] public string? MaxHeight { get; set; }
    /// <summary>The least height.</summary>
    [Parameter] public string? MinHeight { get; set; }
    /// <summary>Whether the code scrolls within MaxHeight.</summary>
    [Parameter] public bool Scrollable { get; set; }
    /// <summary>Whether each line shows its number.</summary>
    [Parameter] public bool ShowLineNumbers { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>A title above the code.</summary>
    [Parameter] public string? Title { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var preStyle = string.Concat(
            string.IsNullOrEmpty(MinHeight) ? "" : $"min-height: {MinHeight}; ",
            string.IsNullOrEmpty(MaxHeight) ? "" : $"max-height: {MaxHeight}; ",
            Scrollable ? "overflow: auto;" : "").Trim();
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", SxCss.Join("sx-code-snippet", Disabled ? "sx-code-snippet--disabled" : null, Class));
        if (!string.IsNullOrEmpty(Style)) builder.AddAttribute(2, "style", Style);
        if (!string.IsNullOrEmpty(Id)) builder.AddAttribute(3, "id", Id);
        if (Disabled) builder.AddAttribute(4, "aria-disabled", "true");
        if (!string.IsNullOrEmpty(Title))
        {
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "sx-code-snippet-title");
            builder.AddContent(7, Title);
            builder.CloseElement();
        }
        builder.OpenElement(8, "pre");
        if (preStyle.Length > 0) builder.AddAttribute(9, "style", preStyle);
        builder.OpenElement(10, "code");
        if (!string.IsNullOrEmpty(Language)) builder.AddAttribute(11, "class", $"language-{Language}");
        if (ShowLineNumbers)
        {
            var lines = (Code ?? "").Split('\n');
            for (var i = 0; i < lines.Length; i++)
            {
                builder.OpenElement(12, "span");
                builder.AddAttribute(13, "class", "sx-code-line-number");
                builder.AddContent(14, i + 1);
                builder.CloseElement();
                builder.AddContent(15, lines[i] + (i < lines.Length - 1 ? "\n" : ""));
            }
        }
        else
        {
            builder.AddContent(16, Code);
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}
