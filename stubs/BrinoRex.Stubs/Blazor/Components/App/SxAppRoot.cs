/*
 * Stand-in for the library's SxAppRoot: the outermost element of an app. It applies the theme's
 * seed colours as --sx- CSS variables and its mode as a data attribute, follows IThemeState's
 * changes, and holds the app's overlay hosts (the error host among them). When the locale changes
 * it renders its content afresh, so the open page takes up the new language too. A root nested
 * inside another root only renders its content.
 */
using BrinoRex.Core;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components.App;

/// <summary>
/// Stand-in for SxAppRoot.
/// </summary>
public class SxAppRoot : ComponentBase, IDisposable
{
    [Inject] private IThemeState Theme { get; set; } = default!;
    [Inject] private ILocaleState Locale { get; set; } = default!;

    /// <summary>The root around this one, if any.</summary>
    [CascadingParameter] private SxAppRoot? OuterRoot { get; set; }

    /// <summary>The app's content.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }

    /// <inheritdoc />
    protected override void OnInitialized()
    {
        Theme.Changed += OnStateChanged;
        Locale.Changed += OnStateChanged;
    }

    private void OnStateChanged() => InvokeAsync(StateHasChanged);

    /// <inheritdoc />
    public void Dispose()
    {
        Theme.Changed -= OnStateChanged;
        Locale.Changed -= OnStateChanged;
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (OuterRoot is not null)
        {
            builder.AddContent(0, ChildContent);
            return;
        }
        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "sx-app-root");
        builder.AddAttribute(3, "data-theme", Theme.ResolvedMode.ToString().ToLowerInvariant());
        builder.AddAttribute(4, "style", SxThemeStyle.Variables(Theme.PrimarySeedHex, Theme.BackgroundSeedHex));
        builder.OpenComponent<CascadingValue<SxAppRoot>>(5);
        // Keyed by the culture: a new locale builds the content anew, down to the open page.
        builder.SetKey(Locale.CultureName);
        builder.AddComponentParameter(6, "Value", this);
        builder.AddComponentParameter(7, "IsFixed", true);
        builder.AddComponentParameter(8, "ChildContent", ChildContent);
        builder.CloseComponent();
        builder.OpenComponent<SxErrorHost>(9);
        builder.CloseComponent();
        builder.OpenComponent<SxToastHost>(10); builder.CloseComponent();
        builder.CloseElement();
    }
}
