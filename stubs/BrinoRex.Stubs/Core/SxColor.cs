/*
 * Stand-in for the core library's colour helpers: hex parsing, RGB/HSL conversion, a ten-step
 * palette from a seed, brand and contrast colours, and a neutral palette from a background seed.
 */
using System.Globalization;

namespace BrinoRex.Core;

/// <summary>The neutral colours derived from a background seed.</summary>
public record NeutralPalette(string Bg1, string Bg2, string Bg3, string BgDisabled,
    string Fg1, string Fg2, string Fg3, string Stroke1, string Stroke2);

/// <summary>Colour computations on #RRGGBB strings.</summary>
public static class SxColor
{
    /// <summary>The palette steps and how far each is mixed toward white (negative: black).</summary>
    private static readonly (int Step, double Mix)[] Steps =
        [(50, 0.9), (100, 0.8), (200, 0.6), (300, 0.4), (400, 0.2), (500, 0), (600, -0.2), (700, -0.4), (800, -0.6), (900, -0.8)];

    /// <summary>Reads #RGB or #RRGGBB (the # optional); throws FormatException otherwise.</summary>
    public static (int R, int G, int B) ParseHex(string hex)
    {
        var h = (hex ?? "").Trim().TrimStart('#');
        if (h.Length == 3) h = string.Concat(h.Select(c => $"{c}{c}"));
        if (h.Length != 6 || !int.TryParse(h, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var v))
            throw new FormatException($"Not a hex colour: '{hex}'.");
        return ((v >> 16) & 0xFF, (v >> 8) & 0xFF, v & 0xFF);
    }

    /// <summary>Writes #RRGGBB.</summary>
    public static string ToHex(int r, int g, int b) =>
        $"#{Math.Clamp(r, 0, 255):X2}{Math.Clamp(g, 0, 255):X2}{Math.Clamp(b, 0, 255):X2}";

    /// <summary>Hue in degrees, saturation and lightness in percent.</summary>
    public static (double H, double S, double L) RgbToHsl(int r, int g, int b)
    {
        double rf = r / 255.0, gf = g / 255.0, bf = b / 255.0;
        double max = Math.Max(rf, Math.Max(gf, bf)), min = Math.Min(rf, Math.Min(gf, bf));
        double l = (max + min) / 2, h = 0, s = 0, d = max - min;
        if (d > 0)
        {
            s = l > 0.5 ? d / (2 - max - min) : d / (max + min);
            h = max == rf ? (gf - bf) / d + (gf < bf ? 6 : 0) : max == gf ? (bf - rf) / d + 2 : (rf - gf) / d + 4;
            h *= 60;
        }
        return (h, s * 100, l * 100);
    }

    /// <summary>The inverse of RgbToHsl.</summary>
    public static (int R, int G, int B) HslToRgb(double h, double s, double l)
    {
        s /= 100; l /= 100;
        double c = (1 - Math.Abs(2 * l - 1)) * s, x = c * (1 - Math.Abs(h / 60 % 2 - 1)), m = l - c / 2;
        var (r, g, b) = h switch
        {
            < 60 => (c, x, 0.0), < 120 => (x, c, 0.0), < 180 => (0.0, c, x),
            < 240 => (0.0, x, c), < 300 => (x, 0.0, c), _ => (c, 0.0, x),
        };
        return ((int)Math.Round((r + m) * 255), (int)Math.Round((g + m) * 255), (int)Math.Round((b + m) * 255));
    }

    /// <summary>Ten steps, 50 (lightest) to 900 (darkest), with the seed at 500.</summary>
    public static Dictionary<int, string> GeneratePalette(string seedHex)
    {
        var (r, g, b) = ParseHex(seedHex);
        return Steps.ToDictionary(s => s.Step, s => Mix(r, g, b, s.Mix));
    }

    /// <summary>Black or white, whichever reads better on the colour.</summary>
    public static string GetContrastColor(string hex)
    {
        var (r, g, b) = ParseHex(hex);
        return Luminance(r, g, b) > 0.179 ? "#000000" : "#FFFFFF";
    }

    /// <summary>Moves the lightness by <paramref name="amount"/> (-1 to 1, as a fraction of 100%).</summary>
    public static string AdjustBrightness(string hex, double amount)
    {
        var (r, g, b) = ParseHex(hex);
        var (h, s, l) = RgbToHsl(r, g, b);
        var (nr, ng, nb) = HslToRgb(h, s, Math.Clamp(l + amount * 100, 0, 100));
        return ToHex(nr, ng, nb);
    }

    /// <summary>Brand text colour: lighter on a dark background, darker on a light one.</summary>
    public static string GetBrandForeground(string hex, bool invertNeutral) =>
        AdjustBrightness(hex, invertNeutral ? 0.15 : -0.1);

    /// <summary>Brand border colour: lighter on a dark background, the seed on a light one.</summary>
    public static string GetBrandStroke(string hex, bool invertNeutral) =>
        invertNeutral ? AdjustBrightness(hex, 0.1) : ToHex(ParseHex(hex).R, ParseHex(hex).G, ParseHex(hex).B);

    /// <summary>Whether a background colour counts as dark: HSL lightness of 50 or less.</summary>
    internal static bool IsDark(string hex)
    {
        var (r, g, b) = ParseHex(hex);
        return RgbToHsl(r, g, b).L <= 50;
    }

    /// <summary>Backgrounds step away from the seed, text and strokes contrast with it.</summary>
    public static NeutralPalette GenerateNeutralPalette(string backgroundHex)
    {
        var (r, g, b) = ParseHex(backgroundHex);
        var dark = IsDark(backgroundHex);
        var toward = dark ? 1 : -1;
        string Step(double amount) => AdjustBrightness(backgroundHex, toward * amount);
        return new NeutralPalette(ToHex(r, g, b), Step(0.04), Step(0.08), Step(0.12),
            dark ? "#FFFFFF" : "#242424", dark ? "#D6D6D6" : "#424242", dark ? "#ADADAD" : "#616161",
            Step(0.25), Step(0.15));
    }

    private static string Mix(int r, int g, int b, double mix)
    {
        var target = mix >= 0 ? 255 : 0;
        var f = Math.Abs(mix);
        return ToHex((int)Math.Round(r + (target - r) * f), (int)Math.Round(g + (target - g) * f), (int)Math.Round(b + (target - b) * f));
    }

    private static double Luminance(int r, int g, int b)
    {
        static double Channel(int c)
        {
            var v = c / 255.0;
            return v <= 0.03928 ? v / 12.92 : Math.Pow((v + 0.055) / 1.055, 2.4);
        }
        return 0.2126 * Channel(r) + 0.7152 * Channel(g) + 0.0722 * Channel(b);
    }
}
