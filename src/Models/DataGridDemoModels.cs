/*
 * Sample data for grid examples: a comparer that orders strings by length, a medal-count row type
 * with a derived total, a fixed list of fifteen country rows, and a person record type. Nothing
 * here keeps state between calls.
 */
namespace BrinoRex.Workbench.Models;

/// <summary>
/// Orders strings by length only. "ab" sorts before "xyz", and two different strings of the same
/// length compare as 0. A null sorts before any string, and two nulls are equal.
/// </summary>
public class StringLengthComparer : System.Collections.Generic.IComparer<string>
{
    public int Compare(string? x, string? y)
    {
        if (x == null && y == null)
        {
            return 0;
        }

        if (x == null)
        {
            return -1;
        }

        if (y == null)
        {
            return 1;
        }

        return x.Length.CompareTo(y.Length);
    }
}

public class CountryMedals
{
    public string Code { get; set; } = "";
    public string Name { get; set; } = "";
    public int Gold { get; set; }
    public int Silver { get; set; }
    public int Bronze { get; set; }
    /// <summary>
    /// Computed on every read and never stored, so changing Gold, Silver or Bronze updates it. The
    /// first generated row gives 39 + 41 + 33 = 113.
    /// </summary>
    public int Total => Gold + Silver + Bronze;
}

public static class CountryMedalsGenerator
{
    /// <summary>
    /// Builds a new list on every call, so callers can sort or edit it without affecting later
    /// calls. Each Code holds a flag emoji.
    /// </summary>
    public static List<CountryMedals> GetOlympicMedals()
    {
        return
        [
            new CountryMedals { Code = "🇺🇸", Name = "United States", Gold = 39, Silver = 41, Bronze = 33 },
            new CountryMedals { Code = "🇨🇳", Name = "China", Gold = 38, Silver = 32, Bronze = 18 },
            new CountryMedals { Code = "🇷🇺", Name = "ROC", Gold = 20, Silver = 28, Bronze = 23 },
            new CountryMedals { Code = "🇬🇧", Name = "Great Britain", Gold = 22, Silver = 21, Bronze = 22 },
            new CountryMedals { Code = "🇯🇵", Name = "Japan", Gold = 27, Silver = 14, Bronze = 17 },
            new CountryMedals { Code = "🇦🇺", Name = "Australia", Gold = 17, Silver = 7, Bronze = 22 },
            new CountryMedals { Code = "🇮🇹", Name = "Italy", Gold = 10, Silver = 10, Bronze = 20 },
            new CountryMedals { Code = "🇩🇪", Name = "Germany", Gold = 10, Silver = 11, Bronze = 16 },
            new CountryMedals { Code = "🇳🇱", Name = "Netherlands", Gold = 10, Silver = 12, Bronze = 14 },
            new CountryMedals { Code = "🇫🇷", Name = "France", Gold = 10, Silver = 12, Bronze = 11 },
            new CountryMedals { Code = "🇰🇷", Name = "South Korea", Gold = 6, Silver = 4, Bronze = 10 },
            new CountryMedals { Code = "🇳🇿", Name = "New Zealand", Gold = 7, Silver = 6, Bronze = 7 },
            new CountryMedals { Code = "🇨🇺", Name = "Cuba", Gold = 7, Silver = 3, Bronze = 5 },
            new CountryMedals { Code = "🇭🇺", Name = "Hungary", Gold = 6, Silver = 7, Bronze = 7 },
            new CountryMedals { Code = "🇧🇷", Name = "Brazil", Gold = 7, Silver = 6, Bronze = 8 }
        ];
    }
}

public class DataGridPersonData
{
    public int Id { get; set; }
    public string Name { get; set; } = "";
    public int Age { get; set; }
    public string Email { get; set; } = "";
    public string Department { get; set; } = "";
    public DateTime JoinDate { get; set; }
    public decimal Salary { get; set; }
    public string Status { get; set; } = "";
    /// <summary>
    /// Notes is the only optional field. The other fields default to empty strings or zero.
    /// </summary>
    public string? Notes { get; set; }
}
