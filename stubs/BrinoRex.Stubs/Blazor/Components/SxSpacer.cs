/*
 * Stand-in for the library's SxSpacer component: an empty flexible element that takes the free
 * room of its row, pushing what follows it to the far end.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxSpacer: fills the free room in a flex row or column.
/// </summary>
public class SxSpacer : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-spacer";

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", CssName);
        builder.AddAttribute(2, "style", "flex: 1 1 auto;");
        builder.CloseElement();
    }
}
