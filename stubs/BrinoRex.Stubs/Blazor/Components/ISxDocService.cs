/*
 * Stand-in for the library's ISxDocService: gives the markdown documentation of a component by
 * its name, as the component playground's docs tab shows it.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Looks up a component's markdown documentation.
/// </summary>
public interface ISxDocService
{
    /// <summary>The markdown text documenting <paramref name="componentName"/>, such as SxButton.</summary>
    string GetDoc(string componentName);
}
