/*
 * Small rendering helpers shared by stand-ins that write plain text parts: a text <span> and a
 * plain <button> raising its callback on click, each with a given class (the user bars' names and
 * menu entries, the dialog's and teaching bubble's action buttons, the calendar's month buttons).
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Plain text parts several stand-ins have in common.
/// </summary>
internal static class SxPlainMarkup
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
