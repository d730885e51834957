/*
 * Stand-in for the library's error boundary screen: while SxErrorService holds an error, shows its
 * message with a button that dismisses it. The browser's uncaught errors and unhandled rejections
 * reach SxErrorService too, through the js/error-host.js module.
 */
using BrinoRex.Blazor.Services;
using Microsoft.JSInterop;

namespace BrinoRex.Blazor.Components.App;

/// <summary>
/// Shows the error SxErrorService was handed.
/// </summary>
public class SxErrorHost : ComponentBase, IAsyncDisposable
{
    [Inject] private SxErrorService Errors { get; set; } = default!;
    [Inject] private IJSRuntime JS { get; set; } = default!;

    private IJSObjectReference? _module;
    private DotNetObjectReference<SxErrorHost>? _self;

    /// <inheritdoc />
    protected override void OnInitialized() => Errors.Changed += OnChanged;

    /// <inheritdoc />
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!firstRender) return;
        _self = DotNetObjectReference.Create(this);
        _module = await JS.InvokeAsync<IJSObjectReference>("import", "./_content/BrinoRex.Blazor/js/error-host.js");
        await _module.InvokeVoidAsync("listen", _self);
    }

    /// <summary>Called by the script with the message of an uncaught browser error.</summary>
    [JSInvokable]
    public void OnBrowserError(string message) => Errors.HandleError(new JSException(message));

    private void OnChanged() => InvokeAsync(StateHasChanged);

    /// <inheritdoc />
    public async ValueTask DisposeAsync()
    {
        Errors.Changed -= OnChanged;
        if (_module is not null)
        {
            try
            {
                await _module.InvokeVoidAsync("stop");
                await _module.DisposeAsync();
            }
            catch (JSDisconnectedException)
            {
                // The page is gone; so are its listeners.
            }
        }
        _self?.Dispose();
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (Errors.CurrentError is not { } error) return;
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-error-boundary");
        builder.AddAttribute(2, "role", "alert");
        builder.OpenElement(3, "strong");
        builder.AddContent(4, error.GetType().Name);
        builder.CloseElement();
        builder.OpenElement(5, "p");
        builder.AddAttribute(6, "class", "sx-error-boundary-message");
        builder.AddContent(7, error.Message);
        builder.CloseElement();
        builder.OpenElement(8, "button");
        builder.AddAttribute(9, "class", "sx-error-boundary-dismiss");
        builder.AddAttribute(10, "onclick", EventCallback.Factory.Create(this, Errors.Clear));
        builder.AddContent(11, "OK");
        builder.CloseElement();
        builder.CloseElement();
    }
}
