/*
 * Stand-in for the library's BreadcrumbItem: one entry of SxBreadcrumb's Items, a text with an
 * optional link that may be disabled.
 */
namespace BrinoRex.Blazor.Models;

/// <summary>
/// One entry of a breadcrumb trail.
/// </summary>
public class BreadcrumbItem
{
    /// <summary>The text shown for the entry.</summary>
    public string Text { get; set; } = "";

    /// <summary>The link of the entry; without one the entry is plain text.</summary>
    public string? Href { get; set; }

    /// <summary>Whether the entry is shown but can't be followed.</summary>
    public bool IsDisabled { get; set; }
}
