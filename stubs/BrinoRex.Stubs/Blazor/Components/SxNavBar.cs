/*
 * Stand-in for the library's SxNavBar component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxNavBar.
/// </summary>
public partial class SxNavBar : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-nav-bar";

    /// <summary>Where the title sits in the bar.</summary>
    public enum NavBarAlignment
    {
        /// <summary>At the start, after the back button.</summary>
        Start,
        /// <summary>In the middle.</summary>
        Center,
        /// <summary>At the end, before the quick actions.</summary>
        End
    }

    /// <summary>The look of the bar.</summary>
    public enum NavBarAppearance
    {
        /// <summary>A solid background.</summary>
        Solid
    }

    /// <summary>The Alignment that callers set.</summary>
    [Parameter] public NavBarAlignment Alignment { get; set; }
    /// <summary>The AllowTitleWrap that callers set.</summary>
    [Parameter] public bool AllowTitleWrap { get; set; }
    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public NavBarAppearance Appearance { get; set; }
    /// <summary>The BackLabel that callers set.</summary>
    [Parameter] public string BackLabel { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The DebugLayout that callers set.</summary>
    [Parameter] public bool DebugLayout { get; set; }
    /// <summary>The EnableAppStack that callers set.</summary>
    [Parameter] public bool EnableAppStack { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The MaxTitleLines that callers set.</summary>
    [Parameter] public int MaxTitleLines { get; set; }
    /// <summary>The MinVisibleQuickActions that callers set.</summary>
    [Parameter] public int MinVisibleQuickActions { get; set; }
    /// <summary>The QuickActionIcons that callers set.</summary>
    [Parameter] public List<string> QuickActionIcons { get; set; }
    /// <summary>The RightSlot that callers set.</summary>
    [Parameter] public object? RightSlot { get; set; }
    /// <summary>The ShowFunctionalMenu that callers set.</summary>
    [Parameter] public bool ShowFunctionalMenu { get; set; }
    /// <summary>The ShowHamburger that callers set.</summary>
    [Parameter] public bool ShowHamburger { get; set; }
    /// <summary>The Size that callers set.</summary>
    [Parameter] public ControlSize Size { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The TitleClass that callers set.</summary>
    [Parameter] public string TitleClass { get; set; }
    /// <summary>The TitleFontWeight that callers set.</summary>
    [Parameter] public int TitleFontWeight { get; set; }
    /// <summary>The TitleStyle that callers set.</summary>
    [Parameter] public string TitleStyle { get; set; }
    /// <summary>The TitleText that callers set.</summary>
    [Parameter] public string TitleText { get; set; }
}
