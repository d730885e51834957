/*
 * Stand-in for the library's SxPageHeader: a page's title and description.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxPageHeader.
/// </summary>
public class SxPageHeader : ComponentBase
{
    /// <summary>The text under the title.</summary>
    [Parameter] public string? Description { get; set; }
    /// <summary>The page's title.</summary>
    [Parameter] public string? Title { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "header");
        builder.AddAttribute(1, "class", "sx-page-header");
        builder.OpenElement(2, "h1");
        builder.AddAttribute(3, "class", "sx-page-header-title");
        builder.AddContent(4, Title);
        builder.CloseElement();
        if (!string.IsNullOrEmpty(Description))
        {
            builder.OpenElement(5, "p");
            builder.AddAttribute(6, "class", "sx-page-header-description");
            builder.AddContent(7, Description);
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
