/*
 * Small rendering helpers shared by the stand-ins of the button, badge and display components:
 * an icon by name (through SxIcon) and a style string built from optional CSS declarations.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Rendering pieces the display stand-ins have in common.
/// </summary>
internal static class SxDisplayParts
{
    /// <summary>Renders an SxIcon of the given name, or nothing when the name is empty.</summary>
    public static void Icon(RenderTreeBuilder builder, int sequence, string? name, IconStyle? style = null)
    {
        if (string.IsNullOrEmpty(name)) return;
        builder.OpenComponent<SxIcon>(sequence);
        builder.AddComponentParameter(sequence + 1, "Name", name);
        if (style.HasValue) builder.AddComponentParameter(sequence + 2, "IconStyle", style.Value);
        builder.CloseComponent();
    }

    /// <summary>Joins the non-empty CSS declarations into one style value, or null when none is left.</summary>
    public static string? Style(params string?[] declarations)
    {
        var parts = declarations.Where(d => !string.IsNullOrWhiteSpace(d)).Select(d => d!.Trim().TrimEnd(';'));
        var style = string.Join("; ", parts);
        return style.Length == 0 ? null : style;
    }

    /// <summary>
    /// The lower-case CSS modifier of an enum value (or of a value's last dotted part, for
    /// callers that name the member as text, such as "ControlSize.Small"), e.g. sx-button-accent.
    /// </summary>
    public static string Modifier(string cssName, object? value) =>
        string.IsNullOrEmpty(value?.ToString()) ? "" : $"{cssName}-{value.ToString()!.Split('.').Last().ToLowerInvariant()}";
}
