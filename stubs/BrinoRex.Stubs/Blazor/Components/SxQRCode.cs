/*
 * Stand-in for the library's SxQRCode component: a real QR code of its Value, drawn by QRCoder as
 * SVG in the given colours and size. An empty value draws no code; a disabled code is dimmed.
 */
using QRCoder;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxQRCode: the QR code of a text.
/// </summary>
public class SxQRCode : SxStandIn
{
    private string? _svgKey;
    private string? _svg;

    /// <inheritdoc />
    protected override string CssName => "sx-qr-code";

    /// <summary>Colour of the light modules.</summary>
    [Parameter] public string BackgroundColor { get; set; } = "#ffffff";
    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>Whether the code is dimmed as disabled.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>Colour of the dark modules.</summary>
    [Parameter] public string ForegroundColor { get; set; } = "#000000";
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>Width and height of the code in pixels.</summary>
    [Parameter] public int Size { get; set; } = 160;
    /// <summary>Inline CSS.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>Tooltip text.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The text the code carries.</summary>
    [Parameter] public string Value { get; set; }

    /// <summary>Draws the code as SVG markup; the same value and colours reuse the last drawing.</summary>
    private string Draw()
    {
        var key = $"{Value}\n{ForegroundColor}\n{BackgroundColor}";
        if (key == _svgKey && _svg is not null) return _svg;
        using var generator = new QRCodeGenerator();
        using var data = generator.CreateQrCode(Value, QRCodeGenerator.ECCLevel.M);
        _svg = new SvgQRCode(data).GetGraphic(8, ForegroundColor, BackgroundColor, true, SvgQRCode.SizingMode.ViewBoxAttribute);
        _svgKey = key;
        return _svg;
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var size = Size > 0 ? Size : 160;
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", CssClass(Disabled ? "sx-disabled" : null));
        builder.AddAttribute(2, "style", SxDisplayParts.Style($"width: {size}px; height: {size}px", Disabled ? "opacity: 0.5" : null, Style));
        if (!string.IsNullOrEmpty(Id)) builder.AddAttribute(3, "id", Id);
        builder.AddAttribute(10, "role", "img");
        builder.AddAttribute(11, "aria-label", Value);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(12, "title", Title);
        if (string.IsNullOrEmpty(Value))
        {
            builder.OpenElement(13, "span");
            builder.AddAttribute(14, "class", "sx-qr-code-empty");
            builder.AddContent(15, "No value");
            builder.CloseElement();
        }
        else builder.AddMarkupContent(16, Draw());
        builder.CloseElement();
    }
}
