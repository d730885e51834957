/*
 * Stand-in for the library's navigation menu context: the filter text a navigation menu's filter
 * box holds, shared with the components around the menu, and a notice when it changes.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxNavMenuContext.
/// </summary>
public class SxNavMenuContext
{
    /// <summary>The text typed into the menu's filter box.</summary>
    public string? FilterText { get; private set; }

    /// <summary>Raised after the filter text changes.</summary>
    public event Action? Changed;

    /// <summary>Sets the filter text and raises Changed.</summary>
    public void SetFilterText(string? text)
    {
        if (FilterText == text) return;
        FilterText = text;
        Changed?.Invoke();
    }
}
