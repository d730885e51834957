/*
 * Stand-in for the library's SxBreadcrumb component: a breadcrumb trail of its Items (a link for
 * each item with an Href that isn't disabled and isn't the current, last, one; plain text
 * otherwise), separated by the Separator fragment or "/", followed by any SxBreadcrumbItem children.
 */
using BrinoRex.Blazor.Models;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxBreadcrumb.
/// </summary>
public partial class SxBreadcrumb : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-breadcrumb";

    /// <summary>Breadcrumb items written as child components.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>Extra classes.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string? Id { get; set; }
    /// <summary>The trail, first to current.</summary>
    [Parameter] public IEnumerable<BreadcrumbItem>? Items { get; set; }
    /// <summary>What stands between two items; "/" without it.</summary>
    [Parameter] public RenderFragment? Separator { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>The title attribute.</summary>
    [Parameter] public string? Title { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "nav");
        AddCommonAttributes(builder);
        builder.AddAttribute(4, "aria-label", "breadcrumb");
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(5, "title", Title);
        builder.OpenElement(6, "ol");
        var items = Items?.ToList() ?? new List<BreadcrumbItem>();
        for (var i = 0; i < items.Count; i++)
        {
            var item = items[i];
            var current = i == items.Count - 1;
            builder.OpenElement(7, "li");
            builder.AddAttribute(8, "class", "sx-breadcrumb-item" + (item.IsDisabled ? " sx-disabled" : "") + (current ? " sx-current" : ""));
            if (i > 0)
            {
                builder.OpenElement(9, "span");
                builder.AddAttribute(10, "class", "sx-breadcrumb-separator");
                builder.AddAttribute(11, "aria-hidden", "true");
                if (Separator is not null) builder.AddContent(12, Separator);
                else builder.AddContent(13, "/");
                builder.CloseElement();
            }
            if (!string.IsNullOrEmpty(item.Href) && !item.IsDisabled && !current)
            {
                builder.OpenElement(14, "a");
                builder.AddAttribute(15, "href", item.Href);
                builder.AddContent(16, item.Text);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(17, "span");
                if (current) builder.AddAttribute(18, "aria-current", "page");
                if (item.IsDisabled) builder.AddAttribute(19, "aria-disabled", "true");
                builder.AddContent(20, item.Text);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        builder.AddContent(21, ChildContent);
        builder.CloseElement();
        builder.CloseElement();
    }
}
