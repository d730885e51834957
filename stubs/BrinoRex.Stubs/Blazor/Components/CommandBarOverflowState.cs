/*
 * Stand-in for the library's CommandBarOverflowState: what SxCommandBar reports through
 * OnOverflowChanged, how many of its items are shown and how many went to the "more" menu.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// The split of a command bar's items between the bar and its overflow menu.
/// </summary>
/// <param name="VisibleCount">Items shown in the bar.</param>
/// <param name="OverflowCount">Items moved to the overflow menu.</param>
public record CommandBarOverflowState(int VisibleCount, int OverflowCount);
