/*
 * Stand-in for the library's error boundary screen: while SxErrorService holds an error, shows its
 * message with a button that dismisses it.
 */
using BrinoRex.Blazor.Services;

namespace BrinoRex.Blazor.Components.App;

/// <summary>
/// Shows the error SxErrorService was handed.
/// </summary>
public class SxErrorHost : ComponentBase, IDisposable
{
    [Inject] private SxErrorService Errors { get; set; } = default!;

    /// <inheritdoc />
    protected override void OnInitialized() => Errors.Changed += OnChanged;

    private void OnChanged() => InvokeAsync(StateHasChanged);

    /// <inheritdoc />
    public void Dispose() => Errors.Changed -= OnChanged;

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
