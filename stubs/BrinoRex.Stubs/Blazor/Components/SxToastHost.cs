/*
 * Stand-in for the library's toast host: SxAppRoot holds one; it shows the toasts of
 * ISxToastService grouped by position, each with its title, message and a close button; the
 * pointer resting on a toast holds it.
 */
using BrinoRex.Blazor.Services;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Shows the toast service's toasts at their positions.
/// </summary>
public class SxToastHost : ComponentBase, IDisposable
{
    /// <summary>The toast service whose toasts are shown.</summary>
    [Inject] private ISxToastService ToastService { get; set; } = default!;

    /// <inheritdoc />
    protected override void OnInitialized() => ToastService.Changed += OnToastsChanged;

    /// <summary>Re-renders on the renderer's thread when toasts come or go.</summary>
    private void OnToastsChanged() => _ = InvokeAsync(StateHasChanged);

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-toast-host");
        foreach (var group in ToastService.Toasts.GroupBy(t => t.Position))
        {
            var position = group.Key.ToString();
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", $"sx-toast-region sx-toast-{position.ToLowerInvariant()}");
            builder.AddAttribute(4, "data-position", position);
            builder.SetKey(position);
            foreach (var toast in group)
            {
                builder.OpenElement(5, "div");
                builder.SetKey(toast);
                builder.AddAttribute(6, "class", $"sx-toast sx-toast-{toast.Appearance.ToString().ToLowerInvariant()}");
                builder.AddAttribute(7, "role", "status");
                builder.AddAttribute(8, "onmouseenter", EventCallback.Factory.Create(this, () => ToastService.Pause(toast)));
                builder.AddAttribute(9, "onmouseleave", EventCallback.Factory.Create(this, () => ToastService.Resume(toast)));
                if (!string.IsNullOrEmpty(toast.Title))
                {
                    builder.OpenElement(10, "strong");
                    builder.AddAttribute(11, "class", "sx-toast-title");
                    builder.AddContent(12, toast.Title);
                    builder.CloseElement();
                }
                builder.OpenElement(13, "span");
                builder.AddAttribute(14, "class", "sx-toast-message");
                builder.AddContent(15, toast.Message);
                builder.CloseElement();
                builder.OpenElement(16, "button");
                builder.AddAttribute(17, "type", "button");
                builder.AddAttribute(18, "class", "sx-toast-close");
                builder.AddAttribute(19, "aria-label", "Close");
                builder.AddAttribute(20, "onclick", EventCallback.Factory.Create(this, () => ToastService.Dismiss(toast)));
                builder.AddContent(21, "×");
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <inheritdoc />
    public void Dispose() => ToastService.Changed -= OnToastsChanged;
}
