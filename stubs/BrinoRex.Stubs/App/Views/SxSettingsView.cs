/*
 * Stand-in for the app library's SxSettingsView: the settings the shell's drawer and /settings
 * show. A language choice switches ILocaleState's culture (zh-CN or en-US) and a theme-mode
 * choice sets IThemeState's mode; both raise their services' Changed.
 */
using BrinoRex.Core;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.App.Views;

/// <summary>
/// Stand-in for SxSettingsView.
/// </summary>
public class SxSettingsView : ComponentBase, IDisposable
{
    /// <summary>The languages offered: culture name and its own name.</summary>
    private static readonly (string Culture, string Name)[] Languages = [("zh-CN", "简体中文"), ("en-US", "English")];

    [Inject] private IBrinoRexLocalizer InjectedLocalizer { get; set; } = default!;
    [Inject] private ILocaleState Locale { get; set; } = default!;
    [Inject] private IThemeState Theme { get; set; } = default!;

    /// <summary>The localizer the view's texts come from; the injected one where none is given.</summary>
    [Parameter] public IBrinoRexLocalizer? L { get; set; }

    private IBrinoRexLocalizer Text => L ?? InjectedLocalizer;

    /// <inheritdoc />
    protected override void OnInitialized()
    {
        Locale.Changed += OnChanged;
        Theme.Changed += OnChanged;
    }

    private void OnChanged() => InvokeAsync(StateHasChanged);

    /// <inheritdoc />
    public void Dispose()
    {
        Locale.Changed -= OnChanged;
        Theme.Changed -= OnChanged;
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-settings-view");
        builder.OpenElement(2, "h3");
        builder.AddContent(3, Text["Settings.Title"]);
        builder.CloseElement();

        builder.OpenElement(4, "label");
        builder.AddAttribute(5, "class", "sx-settings-item");
        builder.AddContent(6, Text["Settings.Language"]);
        builder.OpenElement(7, "select");
        builder.AddAttribute(8, "class", "sx-settings-language");
        builder.AddAttribute(9, "value", Locale.CultureName);
        builder.AddAttribute(10, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => Locale.SetCulture(e.Value?.ToString() ?? Locale.CultureName)));
        foreach (var (culture, name) in Languages)
        {
            builder.OpenElement(11, "option");
            builder.AddAttribute(12, "value", culture);
            builder.AddAttribute(13, "selected", culture == Locale.CultureName);
            builder.AddContent(14, name);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(15, "label");
        builder.AddAttribute(16, "class", "sx-settings-item");
        builder.AddContent(17, Text["Settings.Theme"]);
        builder.OpenElement(18, "select");
        builder.AddAttribute(19, "class", "sx-settings-theme");
        builder.AddAttribute(20, "value", Theme.Mode.ToString());
        builder.AddAttribute(21, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
            e => Theme.SetMode(Enum.TryParse<ThemeMode>(e.Value?.ToString(), out var mode) ? mode : Theme.Mode)));
        foreach (var mode in Enum.GetValues<ThemeMode>())
        {
            builder.OpenElement(22, "option");
            builder.AddAttribute(23, "value", mode.ToString());
            builder.AddAttribute(24, "selected", mode == Theme.Mode);
            builder.AddContent(25, Text[$"Settings.Theme.{mode}"]);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}
