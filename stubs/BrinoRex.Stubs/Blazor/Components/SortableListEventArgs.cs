/*
 * Stand-in for the library's SortableListEventArgs: what SxSortableList reports after a move.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// A reorder of an SxSortableList: where the item was, where it went, and the new order.
/// </summary>
/// <param name="OldIndex">The moved item's index before the move.</param>
/// <param name="NewIndex">The moved item's index after the move.</param>
/// <param name="NewItems">All items in their new order.</param>
public record SortableListEventArgs<TItem>(int OldIndex, int NewIndex, IReadOnlyList<TItem> NewItems);
