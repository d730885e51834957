/*
 * Stand-in for the core library's theme state: the theme mode and the primary and background
 * seed colours the app is painted from, with a change notice.
 */
namespace BrinoRex.Core;

/// <summary>The theme modes.</summary>
public enum ThemeMode
{
    /// <summary>Light.</summary>
    Light,
    /// <summary>Dark.</summary>
    Dark,
    /// <summary>Follows the system; resolves to light here.</summary>
    System,
}

/// <summary>The app's theme: mode and seed colours.</summary>
public interface IThemeState
{
    /// <summary>The chosen mode.</summary>
    ThemeMode Mode { get; }
    /// <summary>The mode in force: Light or Dark.</summary>
    ThemeMode ResolvedMode { get; }
    /// <summary>The primary (brand) seed colour as #RRGGBB, or null for the default.</summary>
    string? PrimarySeedHex { get; }
    /// <summary>The background seed colour as #RRGGBB, or null for the default.</summary>
    string? BackgroundSeedHex { get; }
    /// <summary>Sets the mode and raises Changed.</summary>
    void SetMode(ThemeMode mode);
    /// <summary>Sets the primary seed and raises Changed.</summary>
    void SetPrimarySeedHex(string? hex, bool persist = false);
    /// <summary>Sets the background seed and raises Changed.</summary>
    void SetBackgroundSeedHex(string? hex);
    /// <summary>Raised after any change.</summary>
    event Action? Changed;
}

/// <summary>In-memory theme state.</summary>
public class ThemeState : IThemeState
{
    /// <inheritdoc />
    public ThemeMode Mode { get; private set; } = ThemeMode.Light;
    /// <inheritdoc />
    public ThemeMode ResolvedMode => Mode == ThemeMode.Dark ? ThemeMode.Dark : ThemeMode.Light;
    /// <inheritdoc />
    public string? PrimarySeedHex { get; private set; }
    /// <inheritdoc />
    public string? BackgroundSeedHex { get; private set; }
    /// <inheritdoc />
    public event Action? Changed;

    /// <inheritdoc />
    public void SetMode(ThemeMode mode)
    {
        Mode = mode;
        Changed?.Invoke();
    }

    /// <inheritdoc />
    public void SetPrimarySeedHex(string? hex, bool persist = false)
    {
        PrimarySeedHex = string.IsNullOrWhiteSpace(hex) ? null : hex;
        Changed?.Invoke();
    }

    /// <inheritdoc />
    public void SetBackgroundSeedHex(string? hex)
    {
        BackgroundSeedHex = string.IsNullOrWhiteSpace(hex) ? null : hex;
        Changed?.Invoke();
    }
}
