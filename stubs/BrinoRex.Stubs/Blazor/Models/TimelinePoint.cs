/*
 * Stand-in for the library's timeline point enums: the look of an SxTimelineItem's point.
 * They live in BrinoRex.Blazor.Models, which the timeline page imports beside the components.
 */
namespace BrinoRex.Blazor.Models;

/// <summary>The colour role of a timeline item's point.</summary>
public enum TimelinePointStyle
{
    /// <summary>A plain circle (the default).</summary>
    Circle,
    /// <summary>A success (green) point.</summary>
    Success,
    /// <summary>A warning (amber) point.</summary>
    Warning,
    /// <summary>A danger (red) point.</summary>
    Danger,
    /// <summary>A greyed point of an item not reached yet.</summary>
    Disabled,
}

/// <summary>Whether a timeline item's point is drawn as an outline or filled.</summary>
public enum TimelinePointVariant
{
    /// <summary>An outlined point (the default).</summary>
    Outline,
    /// <summary>A filled point.</summary>
    Solid,
}
