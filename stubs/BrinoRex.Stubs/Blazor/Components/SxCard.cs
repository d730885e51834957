/*
 * Stand-in for the library's SxCard: a box with a header (the Header fragment, or its icon and
 * title text), its content and a footer; a click raises onclick.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxCard.
/// </summary>
public class SxCard : ComponentBase
{
    /// <summary>The card's body.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>Extra class.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>A flat card has no shadow.</summary>
    [Parameter] public bool Flat { get; set; }
    /// <summary>Content below the body.</summary>
    [Parameter] public RenderFragment? Footer { get; set; }
    /// <summary>Header content; wins over the header texts.</summary>
    [Parameter] public RenderFragment? Header { get; set; }
    /// <summary>Header text.</summary>
    [Parameter] public string? HeaderText { get; set; }
    /// <summary>The card's height.</summary>
    [Parameter] public string? Height { get; set; }
    /// <summary>Whether the card reacts to the pointer.</summary>
    [Parameter] public bool Hoverable { get; set; }
    /// <summary>Icon shown before the header text.</summary>
    [Parameter] public string? Icon { get; set; }
    /// <summary>Element id.</summary>
    [Parameter] public string? Id { get; set; }
    /// <summary>Whether the body has no padding.</summary>
    [Parameter] public bool NoPadding { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>Title text, shown when no HeaderText is given.</summary>
    [Parameter] public string? Title { get; set; }
    /// <summary>The card's width.</summary>
    [Parameter] public string? Width { get; set; }
    /// <summary>Raised when the card is clicked.</summary>
    [Parameter] public EventCallback<MouseEventArgs> onclick { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var style = string.Concat(
            string.IsNullOrEmpty(Width) ? "" : $"width: {Width}; ",
            string.IsNullOrEmpty(Height) ? "" : $"height: {Height}; ",
            Style ?? "").Trim();
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", SxCss.Join("sx-card", Flat ? "sx-card--flat" : null, Hoverable ? "sx-card--hoverable" : null, Class));
        if (style.Length > 0) builder.AddAttribute(2, "style", style);
        if (!string.IsNullOrEmpty(Id)) builder.AddAttribute(3, "id", Id);
        if (onclick.HasDelegate) builder.AddAttribute(4, "onclick", onclick);
        var headerText = string.IsNullOrEmpty(HeaderText) ? Title : HeaderText;
        if (Header is not null || !string.IsNullOrEmpty(headerText) || !string.IsNullOrEmpty(Icon))
        {
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "sx-card-header");
            if (Header is not null)
            {
                builder.AddContent(7, Header);
            }
            else
            {
                if (!string.IsNullOrEmpty(Icon))
                {
                    builder.OpenComponent<SxIcon>(8);
                    builder.AddComponentParameter(9, nameof(SxIcon.Name), Icon);
                    builder.CloseComponent();
                }
                builder.OpenElement(10, "span");
                builder.AddAttribute(11, "class", "sx-card-title");
                builder.AddContent(12, headerText);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", NoPadding ? "sx-card-body sx-card-body--flush" : "sx-card-body");
        builder.AddContent(15, ChildContent);
        builder.CloseElement();
        if (Footer is not null)
        {
            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "sx-card-footer");
            builder.AddContent(18, Footer);
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
