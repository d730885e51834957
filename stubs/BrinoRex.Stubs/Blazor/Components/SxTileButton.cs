/*
 * Stand-in for the library's SxTileButton component: a square tile with an icon above its label.
 * With an Href it is a link (none while disabled or loading); otherwise a plain button. Loading
 * shows a busy marker in place of the icon.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxTileButton: an icon tile with a label.
/// </summary>
public class SxTileButton : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-tile-button";

    /// <summary>The tile's appearance.</summary>
    [Parameter] public TileButtonAppearance Appearance { get; set; }
    /// <summary>The accessible label.</summary>
    [Parameter] public string AriaLabel { get; set; }
    /// <summary>Whether the tile is disabled.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>Where the tile navigates, making it a link.</summary>
    [Parameter] public string Href { get; set; }
    /// <summary>The tile's icon.</summary>
    [Parameter] public string Icon { get; set; }
    /// <summary>Inline CSS of the icon's container.</summary>
    [Parameter] public string IconContainerStyle { get; set; }
    /// <summary>Inline CSS of the icon.</summary>
    [Parameter] public string IconStyle { get; set; }
    /// <summary>The tile's text.</summary>
    [Parameter] public string Label { get; set; }
    /// <summary>How many lines the label may take before it is cut.</summary>
    [Parameter] public int LabelLines { get; set; }
    /// <summary>Inline CSS of the label.</summary>
    [Parameter] public string LabelStyle { get; set; }
    /// <summary>Whether the tile shows it is busy.</summary>
    [Parameter] public bool Loading { get; set; }
    /// <summary>The tile's shape.</summary>
    [Parameter] public TileButtonShape Shape { get; set; }
    /// <summary>The tile's size.</summary>
    [Parameter] public TileButtonSize Size { get; set; }
    /// <summary>The tile's variant.</summary>
    [Parameter] public TileButtonVariant Variant { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var inactive = Disabled || Loading;
        var isLink = !string.IsNullOrWhiteSpace(Href);
        builder.OpenElement(0, isLink ? "a" : "button");
        AddCommonAttributes(builder, string.Join(" ", SxDisplayParts.Modifier(CssName, Appearance), SxDisplayParts.Modifier(CssName, Shape),
            SxDisplayParts.Modifier(CssName, Size), SxDisplayParts.Modifier(CssName, Variant), Loading ? "sx-tile-button-loading" : ""));
        if (isLink)
        {
            if (!inactive) builder.AddAttribute(10, "href", Href);
            builder.AddAttribute(11, "aria-disabled", inactive ? "true" : "false");
        }
        else
        {
            builder.AddAttribute(12, "type", "button");
            builder.AddAttribute(13, "disabled", inactive);
        }
        if (!string.IsNullOrEmpty(AriaLabel)) builder.AddAttribute(14, "aria-label", AriaLabel);
        builder.OpenElement(20, "span");
        builder.AddAttribute(21, "class", "sx-tile-button-icon");
        if (!string.IsNullOrEmpty(IconContainerStyle)) builder.AddAttribute(22, "style", IconContainerStyle);
        if (Loading)
        {
            builder.OpenElement(23, "span");
            builder.AddAttribute(24, "class", "sx-tile-button-spinner");
            builder.AddAttribute(25, "role", "progressbar");
            builder.CloseElement();
        }
        else if (!string.IsNullOrEmpty(Icon))
        {
            builder.OpenComponent<SxIcon>(26);
            builder.AddComponentParameter(27, "Name", Icon);
            if (!string.IsNullOrEmpty(IconStyle)) builder.AddComponentParameter(28, "Style", IconStyle);
            builder.CloseComponent();
        }
        builder.CloseElement();
        builder.OpenElement(30, "span");
        builder.AddAttribute(31, "class", "sx-tile-button-label");
        builder.AddAttribute(32, "style", SxDisplayParts.Style(LabelLines > 0 ? $"-webkit-line-clamp: {LabelLines}" : null, LabelStyle));
        builder.AddContent(33, Label);
        builder.CloseElement();
        builder.CloseElement();
    }
}
