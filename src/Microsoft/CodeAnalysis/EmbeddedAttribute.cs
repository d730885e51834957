/*
 * Declares an empty internal sealed attribute in the Microsoft.CodeAnalysis namespace.
 */
namespace Microsoft.CodeAnalysis
{
    internal sealed partial class EmbeddedAttribute : Attribute { }
}
