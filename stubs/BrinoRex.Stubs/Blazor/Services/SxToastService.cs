/*
 * Stand-in for the library's toast service: ISxToastService.Notify adds a toast to an in-memory
 * list that the toast host (SxToastHost, held by SxAppRoot) shows, and takes it off again when its
 * timeout has passed. While the pointer rests on a toast its timeout waits and starts over when the
 * pointer leaves.
 */
using BrinoRex.Blazor.Components;

namespace BrinoRex.Blazor.Services;

/// <summary>
/// Shows short notices in the app's toast host.
/// </summary>
public interface ISxToastService
{
    /// <summary>The toasts shown now, oldest first.</summary>
    IReadOnlyList<SxToast> Toasts { get; }

    /// <summary>Raised when a toast is added or removed.</summary>
    event Action? Changed;

    /// <summary>
    /// Shows <paramref name="message"/> (with an optional <paramref name="title"/>) at
    /// <paramref name="position"/> for <paramref name="timeout"/> milliseconds.
    /// </summary>
    void Notify(string message, string? title = null, ToastAppearance appearance = ToastAppearance.Neutral,
        int timeout = 3000, ToastPosition position = ToastPosition.TopRight);

    /// <summary>Removes a toast before its timeout (its close button).</summary>
    void Dismiss(SxToast toast);

    /// <summary>Holds a toast while the pointer rests on it.</summary>
    void Pause(SxToast toast);

    /// <summary>Lets a held toast go: its timeout starts over.</summary>
    void Resume(SxToast toast);
}

/// <summary>One toast on show (each Notify makes its own, even for the same text).</summary>
public sealed class SxToast
{
    /// <summary>The text.</summary>
    public required string Message { get; init; }

    /// <summary>The heading, if any.</summary>
    public string? Title { get; init; }

    /// <summary>The look.</summary>
    public ToastAppearance Appearance { get; init; }

    /// <summary>Where the host shows it.</summary>
    public ToastPosition Position { get; init; }

    /// <summary>How long it stays, in milliseconds.</summary>
    public int Timeout { get; init; }

    /// <summary>Whether the pointer rests on it.</summary>
    internal bool Paused { get; set; }

    /// <summary>Counts the timeouts started, so only the latest one removes the toast.</summary>
    internal int Round { get; set; }
}

/// <summary>
/// The in-memory toast list behind <see cref="ISxToastService"/>.
/// </summary>
public class SxToastService : ISxToastService
{
    private readonly List<SxToast> _toasts = new();
    private readonly object _lock = new();

    /// <inheritdoc />
    public IReadOnlyList<SxToast> Toasts
    {
        get { lock (_lock) return _toasts.ToList(); }
    }

    /// <inheritdoc />
    public event Action? Changed;

    /// <inheritdoc />
    public void Notify(string message, string? title = null, ToastAppearance appearance = ToastAppearance.Neutral,
        int timeout = 3000, ToastPosition position = ToastPosition.TopRight)
    {
        var toast = new SxToast { Message = message, Title = title, Appearance = appearance, Position = position, Timeout = timeout };
        lock (_lock) _toasts.Add(toast);
        Changed?.Invoke();
        _ = RemoveLaterAsync(toast);
    }

    /// <inheritdoc />
    public void Dismiss(SxToast toast)
    {
        bool removed;
        lock (_lock) removed = _toasts.Remove(toast);
        if (removed) Changed?.Invoke();
    }

    /// <inheritdoc />
    public void Pause(SxToast toast)
    {
        lock (_lock) { toast.Paused = true; toast.Round++; }
    }

    /// <inheritdoc />
    public void Resume(SxToast toast)
    {
        lock (_lock) toast.Paused = false;
        _ = RemoveLaterAsync(toast);
    }

    /// <summary>Takes the toast off once its timeout has passed, unless it was held meanwhile.</summary>
    private async Task RemoveLaterAsync(SxToast toast)
    {
        int round;
        lock (_lock) round = ++toast.Round;
        await Task.Delay(Math.Max(0, toast.Timeout));
        lock (_lock) if (toast.Paused || toast.Round != round) return;
        Dismiss(toast);
    }
}
