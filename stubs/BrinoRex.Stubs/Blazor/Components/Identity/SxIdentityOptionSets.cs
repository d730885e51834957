/*
 * Stand-in for the library's SxIdentityOptionSets: the choices identity forms offer for theme,
 * language and time zone, with their display labels.
 */
namespace BrinoRex.Blazor.Components.Identity;

/// <summary>Choices and labels for identity preference fields.</summary>
public static class SxIdentityOptionSets
{
    private static readonly Dictionary<string, string> Themes = new() { ["light"] = "Light", ["dark"] = "Dark", ["system"] = "System" };

    private static readonly Dictionary<string, string> Languages = new()
    {
        ["en-US"] = "English (US)", ["zh-CN"] = "简体中文", ["zh-TW"] = "繁體中文", ["ja-JP"] = "日本語", ["ko-KR"] = "한국어"
    };

    /// <summary>The theme values: light, dark, system.</summary>
    public static IReadOnlyList<string> ThemeValues { get; } = Themes.Keys.ToList();

    /// <summary>The label of a theme value; an unknown value is shown as it is.</summary>
    public static string GetThemeLabel(string value) => Themes.GetValueOrDefault(value, value);

    /// <summary>The label of a culture name; an unknown one is shown as it is.</summary>
    public static string GetLanguageLabel(string value) => Languages.GetValueOrDefault(value, value);

    /// <summary>The label of a time zone id: the id with its current UTC offset where known.</summary>
    public static string GetTimezoneLabel(string value)
    {
        if (value == "UTC") return "UTC";
        try
        {
            var offset = TimeZoneInfo.FindSystemTimeZoneById(value).GetUtcOffset(DateTime.UtcNow);
            return $"{value} (UTC{(offset < TimeSpan.Zero ? "-" : "+")}{offset:hh\\:mm})";
        }
        catch (Exception e) when (e is TimeZoneNotFoundException or InvalidTimeZoneException)
        {
            return value;
        }
    }
}
