/*
 * Stand-in for the core library's theme application: turns seed colours into the --sx- CSS
 * variables that SxAppRoot, SxThemeProvider and SxThemeScope set on their element.
 */
namespace BrinoRex.Core;

/// <summary>Builds the --sx- CSS variables for a pair of seeds.</summary>
public static class SxThemeStyle
{
    /// <summary>An inline style declaring the variables; empty where no seed is set or a seed is not a colour.</summary>
    public static string Variables(string? primaryHex, string? backgroundHex)
    {
        var parts = new List<string>();
        try
        {
            // Brand text and borders turn lighter on a dark background seed.
            var darkBackground = !string.IsNullOrWhiteSpace(backgroundHex) && SxColor.IsDark(backgroundHex);
            if (!string.IsNullOrWhiteSpace(primaryHex))
            {
                foreach (var (step, hex) in SxColor.GeneratePalette(primaryHex)) parts.Add($"--sx-primary-{step}: {hex}");
                parts.Add($"--sx-colorBrandBackground: {primaryHex}");
                parts.Add($"--sx-colorBrandBackground1: {primaryHex}");
                parts.Add($"--sx-colorBrandBackgroundHover: {SxColor.AdjustBrightness(primaryHex, -0.1)}");
                parts.Add($"--sx-colorOnBrand: {SxColor.GetContrastColor(primaryHex)}");
                parts.Add($"--sx-colorBrandForeground1: {SxColor.GetBrandForeground(primaryHex, darkBackground)}");
                parts.Add($"--sx-colorBrandStroke1: {SxColor.GetBrandStroke(primaryHex, darkBackground)}");
            }
            if (!string.IsNullOrWhiteSpace(backgroundHex))
            {
                var n = SxColor.GenerateNeutralPalette(backgroundHex);
                parts.Add($"--sx-colorNeutralBackground1: {n.Bg1}");
                parts.Add($"--sx-colorNeutralBackground2: {n.Bg2}");
                parts.Add($"--sx-colorNeutralBackground3: {n.Bg3}");
                parts.Add($"--sx-colorNeutralBackgroundDisabled: {n.BgDisabled}");
                parts.Add($"--sx-colorNeutralForeground1: {n.Fg1}");
                parts.Add($"--sx-colorNeutralForeground2: {n.Fg2}");
                parts.Add($"--sx-colorNeutralForeground3: {n.Fg3}");
                parts.Add($"--sx-colorNeutralStroke1: {n.Stroke1}");
                parts.Add($"--sx-colorNeutralStroke2: {n.Stroke2}");
            }
        }
        catch (FormatException)
        {
            return "";
        }
        return string.Join("; ", parts);
    }
}
