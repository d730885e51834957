/*
 * Stand-in base for the library's labelled form controls (SxInput, SxTextArea, SxSearch,
 * SxNumberInput, SxColorPicker and the date and time pickers): opens the control's <div> with its
 * sx- class, Class, Style, Id and Title, followed by its Label in a <label>; the control itself
 * renders what comes after. The keyboard and accessibility attributes that the colour and date-time
 * pickers take are added to their input in one place too.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Plain rendering shared by the labelled form control stand-ins.
/// </summary>
public abstract class SxFieldStandIn : SxStandIn
{
    /// <summary>
    /// Opens the control's outer div (its classes, with sx-disabled when disabled, its style, id
    /// and title) and renders the label, of class sx-...-label, when there is one. The caller adds
    /// its own content from sequence 8 on and closes the div.
    /// </summary>
    /// <param name="builder">The control's render tree builder.</param>
    /// <param name="disabled">Whether the control is disabled.</param>
    /// <param name="title">The control's hover text, if any.</param>
    /// <param name="label">The label text, if any.</param>
    /// <param name="extraClass">Classes of the control's own state, before sx-disabled.</param>
    protected void OpenField(RenderTreeBuilder builder, bool disabled, string? title, string? label, string? extraClass = null)
    {
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, string.Join(" ", new[] { extraClass, disabled ? "sx-disabled" : null }.Where(s => !string.IsNullOrEmpty(s))));
        if (!string.IsNullOrEmpty(title)) builder.AddAttribute(4, "title", title);
        if (!string.IsNullOrEmpty(label))
        {
            builder.OpenElement(5, "label");
            builder.AddAttribute(6, "class", $"{CssName}-label");
            builder.AddContent(7, label);
            builder.CloseElement();
        }
    }

    /// <summary>
    /// Adds the keyboard and accessibility attributes callers set (accesskey, aria-label, autofocus,
    /// tabindex) to the input just opened, at sequence to sequence + 3.
    /// </summary>
    protected static void AddAccessAttributes(RenderTreeBuilder builder, int sequence, string? accessKey, string? ariaLabel, bool autofocus, int? tabIndex)
    {
        builder.AddAttribute(sequence, "accesskey", accessKey);
        builder.AddAttribute(sequence + 1, "aria-label", ariaLabel);
        builder.AddAttribute(sequence + 2, "autofocus", autofocus);
        builder.AddAttribute(sequence + 3, "tabindex", tabIndex);
    }
}
