/*
 * Stand-in helper for the app library's settings views: renders a titled group with one switch
 * and one text setting, each writing its change back through the setter it is given.
 */
namespace BrinoRex.App.Views;

/// <summary>
/// Renders the plain settings group the AI and speech settings views share.
/// </summary>
internal static class SxSettingsForm
{
    /// <summary>Renders the group into <paramref name="builder"/>; changes go through the setters.</summary>
    public static void Render(RenderTreeBuilder builder, string cssClass, string title,
        (string Label, bool Value, Action<bool> Set) toggle, (string Label, string Value, Action<string> Set) text, object receiver)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", $"sx-settings-view {cssClass}");
        builder.OpenElement(2, "h3");
        builder.AddContent(3, title);
        builder.CloseElement();
        builder.OpenElement(4, "label");
        builder.AddAttribute(5, "class", "sx-settings-item");
        builder.OpenElement(6, "input");
        builder.AddAttribute(7, "type", "checkbox");
        builder.AddAttribute(8, "checked", toggle.Value);
        builder.AddAttribute(9, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(receiver, e => toggle.Set(e.Value is true)));
        builder.CloseElement();
        builder.AddContent(10, toggle.Label);
        builder.CloseElement();
        builder.OpenElement(11, "label");
        builder.AddAttribute(12, "class", "sx-settings-item");
        builder.AddContent(13, text.Label);
        builder.OpenElement(14, "input");
        builder.AddAttribute(15, "value", text.Value);
        builder.AddAttribute(16, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(receiver, e => text.Set(e.Value?.ToString() ?? "")));
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}
