/*
 * Small rendering helpers shared by the stand-ins of the user bars (SxUserBar, SxIdentityUserBar):
 * a text <span> and a plain <button> raising its callback on click, each with a given class.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Rendering pieces the user bar stand-ins have in common.
/// </summary>
internal static class SxUserBarParts
{
    /// <summary>Renders a span of the given class holding the text.</summary>
    public static void Span(RenderTreeBuilder builder, int sequence, string cssClass, string? text)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", cssClass);
        builder.AddContent(2, text);
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>Renders a button of the given class and text that raises onClick when clicked.</summary>
    public static void Button(RenderTreeBuilder builder, int sequence, string cssClass, string text, EventCallback onClick)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", cssClass);
        builder.AddAttribute(3, "onclick", onClick);
        builder.AddContent(4, text);
        builder.CloseElement();
        builder.CloseRegion();
    }
}
