/*
 * Holds the preview colours and raises OnChanged only when a value actually changes.
 */
namespace BrinoRex.Workbench.Services;

public class ColorPreviewState
{
    private string _primary = "#F7630C";
    private string? _background;

    public string PrimarySeedHex
    {
        get => _primary;
        set
        {
            // Assigning an equal string returns early, so no event fires; NotifyChanged forces
            // one.
            if (_primary == value) return;
            _primary = value;
            OnChanged?.Invoke();
        }
    }

    public string? BackgroundSeedHex
    {
        get => _background;
        set
        {
            if (_background == value) return;
            _background = value;
            OnChanged?.Invoke();
        }
    }

    public event Action? OnChanged;

    public void NotifyChanged() => OnChanged?.Invoke();
}
