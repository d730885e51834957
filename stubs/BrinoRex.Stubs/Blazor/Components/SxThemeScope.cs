/*
 * Stand-in for the library's SxThemeScope: an element whose seed colours become --sx- CSS
 * variables on it, so the content inside reads a theme of its own instead of the page's.
 */
using BrinoRex.Core;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxThemeScope.
/// </summary>
public class SxThemeScope : ComponentBase
{
    /// <summary>The scope's background seed as #RRGGBB.</summary>
    [Parameter] public string? BackgroundSeedHex { get; set; }
    /// <summary>The scoped content.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>The scope's primary seed as #RRGGBB.</summary>
    [Parameter] public string? PrimarySeedHex { get; set; }
    /// <summary>More inline style for the element.</summary>
    [Parameter] public string? Style { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var variables = SxThemeStyle.Variables(PrimarySeedHex, BackgroundSeedHex);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-theme-scope");
        builder.AddAttribute(2, "style", string.Join("; ", new[] { variables, Style }.Where(s => !string.IsNullOrEmpty(s))));
        builder.AddContent(3, ChildContent);
        builder.CloseElement();
    }
}
