/*
 * Stand-in for the library's SxTypography: its content in the element its variant calls for
 * (h1 to h6 for headings, code for Code, span for small texts, div otherwise).
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxTypography.
/// </summary>
public class SxTypography : ComponentBase
{
    /// <summary>The text.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>Extra class.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>Element id.</summary>
    [Parameter] public string? Id { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>Tooltip text.</summary>
    [Parameter] public string? Title { get; set; }
    /// <summary>The text's role and size.</summary>
    [Parameter] public TypographyVariant Variant { get; set; } = TypographyVariant.Body;

    /// <summary>The element a variant is rendered in.</summary>
    private static string ElementOf(TypographyVariant variant) => variant switch
    {
        TypographyVariant.H1 or TypographyVariant.LargeTitle or TypographyVariant.Title1 => "h1",
        TypographyVariant.H2 or TypographyVariant.Title or TypographyVariant.Title2 => "h2",
        TypographyVariant.H3 or TypographyVariant.Title3 => "h3",
        TypographyVariant.H4 or TypographyVariant.Subtitle or TypographyVariant.Subtitle1 => "h4",
        TypographyVariant.H5 or TypographyVariant.Subtitle2 => "h5",
        TypographyVariant.H6 => "h6",
        TypographyVariant.Code => "code",
        TypographyVariant.Caption or TypographyVariant.Caption1 or TypographyVariant.Caption1Strong or TypographyVariant.Caption2
            or TypographyVariant.Caption2Strong or TypographyVariant.Small or TypographyVariant.Hint or TypographyVariant.Overline
            or TypographyVariant.Button => "span",
        _ => "div",
    };

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, ElementOf(Variant));
        builder.AddAttribute(1, "class", SxCss.Join("sx-typography", $"sx-typography--{Variant.ToString().ToLowerInvariant()}", Class));
        if (!string.IsNullOrEmpty(Style)) builder.AddAttribute(2, "style", Style);
        if (!string.IsNullOrEmpty(Id)) builder.AddAttribute(3, "id", Id);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(4, "title", Title);
        builder.AddContent(5, ChildContent);
        builder.CloseElement();
    }
}
