/*
 * Stand-in helper shared by the library's form controls: turns the text an HTML control reports
 * into the value type a caller binds (string, int, double, DateTime ...), and a value back into
 * the text the control shows.
 */
using System.Globalization;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Conversions between bound values and control text.
/// </summary>
internal static class SxFieldText
{
    /// <summary>The text a control shows for a value (invariant culture, empty for null).</summary>
    public static string Format(object? value) => value switch
    {
        null => "",
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        _ => value.ToString() ?? ""
    };

    /// <summary>Converts control text to TValue; false when the text is not a TValue.</summary>
    public static bool TryParse<TValue>(object? raw, out TValue value)
    {
        var text = raw as string ?? Format(raw);
        return BindConverter.TryConvertTo(text, CultureInfo.InvariantCulture, out value!);
    }

    /// <summary>The item of a list whose shown text is the given text, or a conversion of the text.</summary>
    public static bool TryPick<TValue>(IEnumerable<TValue>? items, object? raw, out TValue value)
    {
        var text = raw as string ?? Format(raw);
        foreach (var item in items ?? [])
        {
            if (Format(item) == text) { value = item; return true; }
        }
        return TryParse(text, out value);
    }
}
