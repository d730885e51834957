/*
 * Stand-in for the library's SxBreadcrumbItem component: one entry of an SxBreadcrumb written as a
 * child component, a link to Href when it has one, else plain text.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxBreadcrumbItem.
/// </summary>
public partial class SxBreadcrumbItem : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-breadcrumb-item";

    /// <summary>The entry's link.</summary>
    [Parameter] public string? Href { get; set; }
    /// <summary>The entry's text.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "li");
        builder.AddAttribute(1, "class", CssName);
        builder.OpenElement(2, string.IsNullOrEmpty(Href) ? "span" : "a");
        if (!string.IsNullOrEmpty(Href)) builder.AddAttribute(3, "href", Href);
        builder.AddContent(4, ChildContent);
        builder.CloseElement();
        builder.CloseElement();
    }
}
