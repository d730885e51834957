/*
 * Stand-in for the showcase library's registration class. The workbench names it only to find the
 * showcase assembly, whose pages its shell routes beside its own; here that assembly is this
 * stand-in library.
 */
namespace BrinoRex.Showcase;

/// <summary>
/// Marks the assembly whose pages the workbench's shell routes in addition to its own.
/// </summary>
public static class ShowcaseServiceCollectionExtensions
{
}
