/*
 * Stand-in for the library's SxNavBar component: a plain top bar with a back button (BackLabel),
 * a hamburger button, the title at its Alignment, a button for each quick action icon, the
 * functional menu button and the caller's right slot.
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
    [Parameter] public RenderFragment? RightSlot { get; set; }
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

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "header");
        AddCommonAttributes(builder, $"sx-align-{Alignment.ToString().ToLowerInvariant()} sx-{Appearance.ToString().ToLowerInvariant()}" + (DebugLayout ? " sx-debug-layout" : ""));
        if (!string.IsNullOrEmpty(Title) && !string.IsNullOrEmpty(TitleText)) builder.AddAttribute(4, "title", Title);
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "sx-nav-bar-start");
        if (ShowHamburger) AddIconButton(builder, 7, "bars", "Menu");
        if (!string.IsNullOrEmpty(BackLabel))
        {
            builder.OpenElement(8, "button");
            builder.AddAttribute(9, "type", "button");
            builder.AddAttribute(10, "class", "sx-nav-bar-back");
            builder.AddContent(11, "‹ " + BackLabel);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "sx-nav-bar-title" + (string.IsNullOrEmpty(TitleClass) ? "" : " " + TitleClass));
        var titleStyle = (TitleFontWeight > 0 ? $"font-weight:{TitleFontWeight};" : "")
            + (AllowTitleWrap ? $"white-space:normal;-webkit-line-clamp:{Math.Max(1, MaxTitleLines)};" : "white-space:nowrap;")
            + TitleStyle;
        builder.AddAttribute(14, "style", titleStyle);
        builder.AddContent(15, string.IsNullOrEmpty(TitleText) ? Title : TitleText);
        builder.CloseElement();
        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "sx-nav-bar-end");
        foreach (var icon in QuickActionIcons ?? new List<string>()) AddIconButton(builder, 18, icon, icon);
        if (ShowFunctionalMenu) AddIconButton(builder, 19, "ellipsis", "More");
        builder.AddContent(20, RightSlot);
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>Adds a button showing an icon name.</summary>
    private static void AddIconButton(RenderTreeBuilder builder, int sequence, string icon, string label)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", "sx-nav-bar-action");
        builder.AddAttribute(3, "aria-label", label);
        builder.OpenElement(4, "span");
        builder.AddAttribute(5, "class", $"sx-icon sx-icon-{icon}");
        builder.AddAttribute(6, "data-icon", icon);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }
}
