/*
 * Stand-in for the core library's locale state and localizer: the current culture, and the
 * strings for each key in that culture, taken from a table the application hands in.
 */
namespace BrinoRex.Core;

/// <summary>The current UI culture and its change notice.</summary>
public interface ILocaleState
{
    /// <summary>The current culture name, such as zh-CN or en-US.</summary>
    string CultureName { get; }
    /// <summary>Switches to another culture and raises Changed.</summary>
    void SetCulture(string cultureName);
    /// <summary>Raised after the culture changes.</summary>
    event Action? Changed;
}

/// <summary>Looks up UI strings by key in the current culture.</summary>
public interface IBrinoRexLocalizer
{
    /// <summary>The string for a key, or the key itself where none is known.</summary>
    string this[string key] { get; }
    /// <summary>Raised after the culture changes.</summary>
    event Action? Changed;
}

/// <summary>In-memory locale state.</summary>
public class LocaleState : ILocaleState
{
    /// <summary>Starts in the given culture.</summary>
    public LocaleState(string cultureName = "zh-CN") => CultureName = cultureName;

    /// <inheritdoc />
    public string CultureName { get; private set; }

    /// <inheritdoc />
    public event Action? Changed;

    /// <inheritdoc />
    public void SetCulture(string cultureName)
    {
        if (CultureName == cultureName) return;
        CultureName = cultureName;
        Changed?.Invoke();
    }
}

/// <summary>Localizer over a table of culture → key → text.</summary>
public class BrinoRexLocalizer : IBrinoRexLocalizer
{
    private readonly ILocaleState _locale;
    private readonly IReadOnlyDictionary<string, Dictionary<string, string>> _strings;

    /// <summary>Reads from <paramref name="strings"/> in the culture <paramref name="locale"/> holds.</summary>
    public BrinoRexLocalizer(ILocaleState locale, IReadOnlyDictionary<string, Dictionary<string, string>> strings)
    {
        _locale = locale;
        _strings = strings;
        _locale.Changed += () => Changed?.Invoke();
    }

    /// <inheritdoc />
    public string this[string key] =>
        _strings.TryGetValue(_locale.CultureName, out var table) && table.TryGetValue(key, out var text) ? text : key;

    /// <inheritdoc />
    public event Action? Changed;
}
