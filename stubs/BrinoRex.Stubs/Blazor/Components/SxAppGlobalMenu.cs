/*
 * Stand-in for the library's SxAppGlobalMenu component: the app's control menu for a nav bar. A
 * button opens a panel with the theme mode, the brand colour and the language, which it sets on
 * IThemeState and ILocaleState.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxAppGlobalMenu.
/// </summary>
public partial class SxAppGlobalMenu : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-app-global-menu";

    /// <summary>The app's theme, which the menu sets.</summary>
    [Inject] private IThemeState Theme { get; set; } = default!;
    /// <summary>The app's language, which the menu sets.</summary>
    [Inject] private ILocaleState Locale { get; set; } = default!;

    /// <summary>Extra classes.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string? Id { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>The menu button's title.</summary>
    [Parameter] public string? Title { get; set; }

    /// <summary>The languages offered.</summary>
    private static readonly string[] Cultures = ["zh-CN", "en-US"];

    /// <summary>Whether the panel is open.</summary>
    private bool _open;

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder);
        builder.OpenElement(4, "button");
        builder.AddAttribute(5, "type", "button");
        builder.AddAttribute(6, "class", "sx-app-global-menu-button");
        builder.AddAttribute(7, "aria-expanded", _open ? "true" : "false");
        builder.AddAttribute(8, "title", string.IsNullOrEmpty(Title) ? "Settings" : Title);
        builder.AddAttribute(9, "onclick", EventCallback.Factory.Create(this, () => _open = !_open));
        builder.AddContent(10, "⚙");
        builder.CloseElement();
        if (_open)
        {
            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "sx-app-global-menu-panel");
            builder.AddAttribute(13, "role", "menu");
            AddChoice(builder, 14, "theme", "Theme", Enum.GetNames<ThemeMode>(), Theme.Mode.ToString(),
                value => Theme.SetMode(Enum.Parse<ThemeMode>(value)));
            builder.OpenElement(15, "label");
            builder.AddContent(16, "Brand colour ");
            builder.OpenElement(17, "input");
            builder.AddAttribute(18, "type", "color");
            builder.AddAttribute(19, "data-setting", "brand");
            builder.AddAttribute(20, "value", Theme.PrimarySeedHex ?? "#0f6cbd");
            builder.AddAttribute(21, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => Theme.SetPrimarySeedHex(e.Value?.ToString(), true)));
            builder.CloseElement();
            builder.CloseElement();
            AddChoice(builder, 22, "language", "Language", Cultures, Locale.CultureName, Locale.SetCulture);
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>Adds a labelled select whose choice is handed to <paramref name="apply"/>.</summary>
    private void AddChoice(RenderTreeBuilder builder, int sequence, string setting, string label, IEnumerable<string> options, string current, Action<string> apply)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "label");
        builder.AddContent(1, label + " ");
        builder.OpenElement(2, "select");
        builder.AddAttribute(3, "data-setting", setting);
        builder.AddAttribute(4, "value", current);
        builder.AddAttribute(5, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => apply(e.Value?.ToString() ?? current)));
        foreach (var option in options)
        {
            builder.OpenElement(6, "option");
            builder.AddAttribute(7, "value", option);
            builder.AddAttribute(8, "selected", option == current);
            builder.AddContent(9, option);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }
}
