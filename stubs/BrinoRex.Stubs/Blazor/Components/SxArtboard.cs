/*
 * Stand-in for the library's SxArtboard: a canvas showing its content in the way ContentMode names
 * (centred, filling, contained ...). Given a default size or an OnResize callback, it has a
 * width/height bar: changing either (never below MinWidth/MinHeight) resizes the canvas and
 * raises OnResize with the new size.
 */
using System.Globalization;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxArtboard.
/// </summary>
public class SxArtboard : ComponentBase
{
    /// <summary>The artboard's content.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>Extra class.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>How the content sits in the canvas.</summary>
    [Parameter] public ArtboardContentMode ContentMode { get; set; }
    /// <summary>Starting height in pixels; 0 leaves the height to the content.</summary>
    [Parameter] public double DefaultHeight { get; set; }
    /// <summary>Starting width in pixels; 0 leaves the width to the container.</summary>
    [Parameter] public double DefaultWidth { get; set; }
    /// <summary>Element id.</summary>
    [Parameter] public string? Id { get; set; }
    /// <summary>Least height in pixels.</summary>
    [Parameter] public double MinHeight { get; set; }
    /// <summary>Least width in pixels.</summary>
    [Parameter] public double MinWidth { get; set; }
    /// <summary>Raised with the new size when the artboard is resized.</summary>
    [Parameter] public EventCallback<ArtboardResizeEventArgs> OnResize { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string? Style { get; set; }

    /// <summary>The canvas size; 0 leaves that side to the layout.</summary>
    private double _width, _height;

    /// <summary>The default size last handed in, to notice a new one.</summary>
    private (double Width, double Height)? _lastDefault;

    /// <inheritdoc />
    protected override void OnParametersSet()
    {
        if (_lastDefault != (DefaultWidth, DefaultHeight))
        {
            _lastDefault = (DefaultWidth, DefaultHeight);
            _width = DefaultWidth;
            _height = DefaultHeight;
        }
    }

    /// <summary>Sets one side from its box, kept at or above its least size, and reports the size.</summary>
    private async Task ResizeAsync(bool width, object? raw)
    {
        if (!double.TryParse(raw?.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out var value)) return;
        if (width) _width = Math.Max(value, MinWidth);
        else _height = Math.Max(value, MinHeight);
        await OnResize.InvokeAsync(new ArtboardResizeEventArgs { Width = _width, Height = _height });
    }

    /// <summary>The canvas's flex placement for the content mode.</summary>
    private string Placement() => ContentMode switch
    {
        ArtboardContentMode.Center or ArtboardContentMode.Centered or ArtboardContentMode.CenterFill or ArtboardContentMode.CenterVisible
            or ArtboardContentMode.CenterNoScroll => "display: flex; align-items: center; justify-content: center;",
        ArtboardContentMode.CenterHorizontal => "display: flex; justify-content: center;",
        ArtboardContentMode.Fill or ArtboardContentMode.Filled or ArtboardContentMode.FillParent or ArtboardContentMode.FillStretch
            or ArtboardContentMode.Stretch or ArtboardContentMode.Full or ArtboardContentMode.FullBleed => "display: flex; align-items: stretch;",
        ArtboardContentMode.Contain or ArtboardContentMode.Contained or ArtboardContentMode.Fit or ArtboardContentMode.FitInside
            => "display: flex; align-items: center; justify-content: center; overflow: hidden;",
        _ => "display: block;",
    };

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var sized = DefaultWidth > 0 || DefaultHeight > 0 || OnResize.HasDelegate;
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", SxCss.Join("sx-artboard", $"sx-artboard--{ContentMode.ToString().ToLowerInvariant()}", Class));
        if (!string.IsNullOrEmpty(Style)) builder.AddAttribute(2, "style", Style);
        if (!string.IsNullOrEmpty(Id)) builder.AddAttribute(3, "id", Id);
        if (sized)
        {
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "sx-artboard-toolbar");
            AddSizeBox(builder, 6, "W", "sx-artboard-width", _width, MinWidth, true);
            AddSizeBox(builder, 7, "H", "sx-artboard-height", _height, MinHeight, false);
            builder.CloseElement();
        }
        var canvasStyle = string.Concat(
            _width > 0 ? $"width: {_width.ToString(CultureInfo.InvariantCulture)}px; max-width: 100%; " : "",
            _height > 0 ? $"height: {_height.ToString(CultureInfo.InvariantCulture)}px; " : "",
            MinWidth > 0 ? $"min-width: {MinWidth.ToString(CultureInfo.InvariantCulture)}px; " : "",
            MinHeight > 0 ? $"min-height: {MinHeight.ToString(CultureInfo.InvariantCulture)}px; " : "",
            Placement());
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "sx-artboard-canvas");
        builder.AddAttribute(10, "style", canvasStyle);
        builder.AddContent(11, ChildContent);
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>Adds one labelled number box of the size bar.</summary>
    private void AddSizeBox(RenderTreeBuilder builder, int sequence, string label, string cssClass, double value, double min, bool width)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "label");
        builder.AddContent(1, label + " ");
        builder.OpenElement(2, "input");
        builder.AddAttribute(3, "type", "number");
        builder.AddAttribute(4, "class", cssClass);
        builder.AddAttribute(5, "value", value.ToString(CultureInfo.InvariantCulture));
        builder.AddAttribute(6, "min", min.ToString(CultureInfo.InvariantCulture));
        builder.AddAttribute(7, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => ResizeAsync(width, e.Value)));
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }
}
