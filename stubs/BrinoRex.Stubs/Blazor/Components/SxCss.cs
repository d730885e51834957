/*
 * Small CSS helpers shared by the stand-in layout components: spacing from a ControlSize,
 * flex alignment from the alignment enums, and joining class and style parts.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// CSS values the stand-in layout components share.
/// </summary>
internal static class SxCss
{
    /// <summary>The spacing variable of a control size; None is no space.</summary>
    public static string Spacing(ControlSize size) =>
        size == ControlSize.None ? "0" : $"var(--sx-spacing-{size.ToString().ToLowerInvariant()}, 0.5rem)";

    /// <summary>The flex alignment of a horizontal alignment.</summary>
    public static string Flex(HorizontalAlignment alignment) => alignment switch
    {
        HorizontalAlignment.Center => "center",
        HorizontalAlignment.Right => "flex-end",
        HorizontalAlignment.Stretch => "stretch",
        _ => "flex-start",
    };

    /// <summary>The flex alignment of a vertical alignment.</summary>
    public static string Flex(VerticalAlignment alignment) => alignment switch
    {
        VerticalAlignment.Center or VerticalAlignment.Middle => "center",
        _ => "flex-end",
    };

    /// <summary>Joins the non-empty parts with spaces.</summary>
    public static string Join(params string?[] parts) => string.Join(" ", parts.Where(p => !string.IsNullOrEmpty(p)));
}
