/*
 * Stand-in for the library's SxHorizontalScroll component: a row of content that scrolls sideways,
 * with previous/next flipper buttons that scroll it by a step through a small script module (the
 * browser's smooth scroll stands in for the library's Speed and Easing). The mobile view has no
 * flippers: the row is swiped.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxHorizontalScroll: a sideways-scrolling row.
/// </summary>
public partial class SxHorizontalScroll : SxStandIn, IAsyncDisposable
{
    /// <summary>How far one flipper click scrolls, in pixels.</summary>
    private const int Step = 240;
    /// <summary>The scrolling row.</summary>
    private ElementReference _track;
    /// <summary>The script module scrolling the row, loaded at the first flipper click.</summary>
    private IJSObjectReference? _module;

    /// <summary>Runs the browser's scroll on the row.</summary>
    [Inject] private IJSRuntime JS { get; set; } = default!;

    /// <inheritdoc />
    protected override string CssName => "sx-horizontal-scroll";

    /// <summary>The row's content.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The easing of the scroll animation.</summary>
    [Parameter] public ScrollEasing Easing { get; set; }
    /// <summary>Whether the flippers are hidden from assistive technology.</summary>
    [Parameter] public bool FlippersHiddenFromAtia { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The duration of the scroll animation, in milliseconds.</summary>
    [Parameter] public int Speed { get; set; } = 600;
    /// <summary>Inline style.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The element's title (tooltip).</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>Default shows flippers; Mobile leaves them out.</summary>
    [Parameter] public HorizontalScrollView View { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var flippers = View != HorizontalScrollView.Mobile;
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", CssClass($"sx-horizontal-scroll--{View.ToString().ToLowerInvariant()}"));
        builder.AddAttribute(2, "style", $"display: flex; align-items: center; gap: 0.25rem; {Style}");
        if (!string.IsNullOrEmpty(Id)) builder.AddAttribute(3, "id", Id);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(4, "title", Title);
        builder.AddAttribute(5, "data-speed", Speed);
        builder.AddAttribute(6, "data-easing", Easing.ToString());
        if (flippers) Flipper(builder, 10, "previous", "‹", -Step);
        builder.OpenElement(20, "div");
        builder.AddAttribute(21, "class", "sx-horizontal-scroll-track");
        builder.AddAttribute(22, "style", "display: grid; grid-auto-flow: column; grid-auto-columns: max-content; gap: 0.5rem; overflow-x: auto; scroll-behavior: smooth; flex: 1 1 auto; min-width: 0;");
        builder.AddElementReferenceCapture(23, e => _track = e);
        builder.AddContent(24, ChildContent);
        builder.CloseElement();
        if (flippers) Flipper(builder, 30, "next", "›", Step);
        builder.CloseElement();
    }

    /// <summary>Renders one flipper button scrolling the row by <paramref name="delta"/> pixels.</summary>
    private void Flipper(RenderTreeBuilder builder, int sequence, string direction, string glyph, int delta)
    {
        builder.OpenElement(sequence, "button");
        builder.AddAttribute(sequence + 1, "type", "button");
        builder.AddAttribute(sequence + 2, "class", $"sx-horizontal-scroll-flipper sx-horizontal-scroll-{direction}");
        builder.AddAttribute(sequence + 3, "aria-label", direction == "next" ? "Scroll forward" : "Scroll back");
        if (FlippersHiddenFromAtia) builder.AddAttribute(sequence + 4, "aria-hidden", "true");
        builder.AddAttribute(sequence + 5, "onclick", EventCallback.Factory.Create(this, () => ScrollByAsync(delta)));
        builder.AddContent(sequence + 6, glyph);
        builder.CloseElement();
    }

    /// <summary>Scrolls the row sideways through the browser's Element.scrollBy.</summary>
    private async Task ScrollByAsync(int delta)
    {
        _module ??= await JS.InvokeAsync<IJSObjectReference>("import", "./_content/BrinoRex.Blazor/js/horizontal-scroll.js");
        await _module.InvokeVoidAsync("scrollRow", _track, delta);
    }

    /// <inheritdoc />
    public async ValueTask DisposeAsync()
    {
        if (_module is null) return;
        try
        {
            await _module.DisposeAsync();
        }
        catch (JSDisconnectedException)
        {
            // The page is gone; so is the module.
        }
    }
}
