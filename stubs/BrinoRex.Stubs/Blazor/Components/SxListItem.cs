/*
 * Stand-in for the library's SxListItem component: one row of a list with an icon, its text (or
 * content) and a secondary line. With an OnClick it is a button-like row raising OnClick when
 * clicked.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxListItem: one row of a list.
/// </summary>
public partial class SxListItem : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-list-item";

    /// <summary>Content shown after Text (or instead of it).</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The name of the icon shown first.</summary>
    [Parameter] public string Icon { get; set; }
    /// <summary>Raised when the row is clicked; the row is clickable only where this is set.</summary>
    [Parameter] public EventCallback OnClick { get; set; }
    /// <summary>The secondary line under the text.</summary>
    [Parameter] public string SecondaryText { get; set; }
    /// <summary>The row's main text.</summary>
    [Parameter] public string Text { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var clickable = OnClick.HasDelegate;
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, clickable ? "sx-list-item--clickable" : null);
        builder.AddAttribute(4, "role", "listitem");
        if (clickable)
        {
            builder.AddAttribute(5, "tabindex", "0");
            builder.AddAttribute(6, "onclick", OnClick);
        }
        if (!string.IsNullOrEmpty(Icon))
        {
            builder.OpenElement(7, "span");
            builder.AddAttribute(8, "class", "sx-list-item-icon");
            builder.OpenComponent<SxIcon>(9);
            builder.AddComponentParameter(10, "Name", Icon);
            builder.CloseComponent();
            builder.CloseElement();
        }
        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "sx-list-item-text");
        if (!string.IsNullOrEmpty(Text))
        {
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "sx-list-item-primary");
            builder.AddContent(15, Text);
            builder.CloseElement();
        }
        builder.AddContent(16, ChildContent);
        if (!string.IsNullOrEmpty(SecondaryText))
        {
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "sx-list-item-secondary");
            builder.AddContent(19, SecondaryText);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    }
}
