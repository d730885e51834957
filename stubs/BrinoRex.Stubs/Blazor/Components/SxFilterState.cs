/*
 * Stand-in for the library's SxFilterState: the filter text typed for each column of a data grid,
 * kept outside the grid so it survives re-renders, and the filter syntax the workbench's filter
 * page documents (text: contains, =exact, pre*, *suf; numbers: 30, >30, >=30, <30, <=30, 20-40;
 * booleans: true/yes/1, false/no/0; enums: name or number).
 */
using System.Globalization;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// The column filters of a data grid.
/// </summary>
public class SxFilterState
{
    private readonly Dictionary<string, string> _filters = [];

    /// <summary>The filter text per column key (columns without a filter are absent).</summary>
    public IReadOnlyDictionary<string, string> Filters => _filters;

    /// <summary>Sets a column's filter text; empty text removes the filter.</summary>
    public void SetFilter(string columnKey, string? text)
    {
        if (string.IsNullOrWhiteSpace(text)) _filters.Remove(columnKey);
        else _filters[columnKey] = text.Trim();
    }

    /// <summary>The filter text of a column, or an empty string.</summary>
    public string GetFilter(string columnKey) => _filters.GetValueOrDefault(columnKey, "");

    /// <summary>Whether a cell value passes a filter text.</summary>
    public static bool Matches(object? value, string filter)
    {
        if (value is null) return false;
        var inv = CultureInfo.InvariantCulture;
        switch (value)
        {
            case bool b:
                var f = filter.ToLowerInvariant();
                if (f is "true" or "yes" or "1") return b;
                if (f is "false" or "no" or "0") return !b;
                return false;
            case Enum e:
                return string.Equals(e.ToString(), filter, StringComparison.OrdinalIgnoreCase)
                    || (long.TryParse(filter, NumberStyles.Integer, inv, out var n) && Convert.ToInt64(e, inv) == n);
            case sbyte or byte or short or ushort or int or uint or long or ulong or float or double or decimal:
                return MatchesNumber(Convert.ToDecimal(value, inv), filter);
        }
        var text = value.ToString() ?? "";
        if (filter.StartsWith('=')) return string.Equals(text, filter[1..], StringComparison.OrdinalIgnoreCase);
        if (filter.Length > 1 && filter.EndsWith('*') && !filter.StartsWith('*'))
            return text.StartsWith(filter[..^1], StringComparison.OrdinalIgnoreCase);
        if (filter.Length > 1 && filter.StartsWith('*')) return text.EndsWith(filter[1..], StringComparison.OrdinalIgnoreCase);
        return text.Contains(filter, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>Number syntax: equals, comparisons and a-b ranges; unreadable text matches nothing.</summary>
    private static bool MatchesNumber(decimal value, string filter)
    {
        static bool Parse(string s, out decimal d) => decimal.TryParse(s.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out d);
        foreach (var (op, test) in new (string, Func<decimal, decimal, bool>)[]
                 { (">=", (v, d) => v >= d), ("<=", (v, d) => v <= d), (">", (v, d) => v > d), ("<", (v, d) => v < d), ("=", (v, d) => v == d) })
        {
            if (filter.StartsWith(op)) return Parse(filter[op.Length..], out var bound) && test(value, bound);
        }
        var dash = filter.IndexOf('-', 1);
        if (dash > 0) return Parse(filter[..dash], out var low) && Parse(filter[(dash + 1)..], out var high) && value >= low && value <= high;
        return Parse(filter, out var exact) && value == exact;
    }
}
