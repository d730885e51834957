/*
 * Helper of the data grid stand-in: renders its content one step later than its siblings, so the
 * grid's table is built after the columns before it have received their parameters.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Renders its child content after the components rendered before it.
/// </summary>
public sealed class SxGridDefer : ComponentBase
{
    /// <summary>The deferred content.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder) => builder.AddContent(0, ChildContent);
}
