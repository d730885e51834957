/*
 * Loads a signed-in user's merged preferences for one scope path, plus the raw stored values at
 * each of three fixed scope paths, and lets the user write or clear values at a chosen scope.
 * OnInitializedAsync subscribes to user and preference change events and Dispose removes those
 * subscriptions; both handlers reload and then re-render. Switching scope, saving and clearing all
 * finish with LoadPreferencesAsync, so both views show what the service holds after the change.
 * The scope being viewed (_currentScopePath) and the scope being edited (_updateScope) are
 * independent fields.
 */
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Components.Identity;
using BrinoRex.Core.Identity;
using BrinoRex.Identity;
using BrinoRex.Identity.Preferences;

using Microsoft.AspNetCore.Components;

namespace BrinoRex.Workbench.Pages.Identity;

/// <summary>
/// Preferences demo page showing hierarchical preference resolution.
/// </summary>
[Route("/identity/preferences")]
[Route("/components/SxPreferences")]
public partial class PreferencesPage : IDisposable
{
    [Inject] private IUserPreferencesService PreferencesService { get; set; } = default!;
    [Inject] private IIdentityService IdentityService { get; set; } = default!;
    [Inject] private ICurrentUser CurrentUser { get; set; } = default!;

    /// <summary>
    /// The leading empty string is the "-- Inherit --" choice; SavePreferences leaves that field
    /// out of the update when it is selected.
    /// </summary>
    private static IReadOnlyList<string> ThemeOptionValues { get; } = ["", "light", "dark", "system"];
    private static IReadOnlyList<string> LanguageOptionValues { get; } = ["", "zh-CN", "en-US", "ja-JP"];

    /// <summary>
    /// Null before the first load and after sign-out.
    /// </summary>
    private ResolvedPreferences? _resolvedPreferences;
    /// <summary>
    /// Keyed by each path in _availableScopes; the markup shows a null entry as "Not set
    /// (inherits)".
    /// </summary>
    private Dictionary<string, UserPreferences> _rawPreferences = new();

    private string _currentScopePath = "/";
    private string[] _availableScopes = ["/", "/devtools", "/devtools/ide"];

    private string _updateScope = "/";
    private string _updateTheme = "";
    private string _updateLanguage = "";

    private string _explanationMd = @"
## Scope Hierarchy

Preferences cascade from the most general scope to the most specific:

```
/                   (Global - default for all apps)
└── /devtools       (Group - shared by devtools apps)
    └── /devtools/ide   (App - specific to IDE app)
```

## Resolution Rules

1. **Inheritance**: If a value is not set at a specific scope, it inherits from the parent scope
2. **Override**: Setting a value at a more specific scope overrides the inherited value
3. **Clear**: Clearing a scope removes all preferences at that level, reverting to inheritance

## Example

If you have:
- `/` → Theme: **system**, Language: **zh-CN**
- `/devtools` → Theme: **dark** (language inherits)
- `/devtools/ide` → Language: **en-US** (theme inherits)

Then resolving `/devtools/ide` gives:
- Theme: **dark** (from `/devtools`)
- Language: **en-US** (from `/devtools/ide`)

## Use Cases

- **Global settings**: Set defaults for all applications at `/`
- **Application groups**: Share settings across related apps (e.g., all devtools use dark theme)
- **App-specific**: Override specific settings per application
";

    protected override async Task OnInitializedAsync()
    {
        // These handlers are removed in Dispose, so the service and user objects stop calling into
        // this page once it is gone.
        CurrentUser.Changed += OnUserChanged;
        PreferencesService.PreferencesChanged += OnPreferencesChanged;
        if (CurrentUser.IsAuthenticated)
        {
            await LoadPreferencesAsync();
        }
    }

    private async void OnUserChanged()
    {
        if (CurrentUser.IsAuthenticated)
            await LoadPreferencesAsync();
        else
        {
            _resolvedPreferences = null;
            _rawPreferences.Clear();
        }
        // InvokeAsync routes the re-render through the component's dispatcher, because the event
        // may be raised from outside it.
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// The resolved argument is not used; the reload resolves _currentScopePath, which may differ
    /// from the scope that changed.
    /// </summary>
    private async void OnPreferencesChanged(ResolvedPreferences resolved)
    {
        await LoadPreferencesAsync();
        await InvokeAsync(StateHasChanged);
    }

    private async Task LoadPreferencesAsync()
    {
        // Only the viewed scope is resolved; the raw values below are fetched for every scope, one
        // call after another.
        _resolvedPreferences = await PreferencesService.GetPreferencesAsync(_currentScopePath);

        // The table is emptied and then refilled, so its keys always match _availableScopes.
        _rawPreferences.Clear();
        foreach (var scope in _availableScopes)
        {
            _rawPreferences[scope] = await PreferencesService.GetRawPreferencesAsync(scope);
        }
    }

    private async Task SwitchScope(string scope)
    {
        // This is set before loading so that LoadPreferencesAsync resolves the newly selected
        // scope.
        _currentScopePath = scope;
        await LoadPreferencesAsync();
    }

    private async Task SavePreferences()
    {
        // Only non-empty selections are copied into the update. For example, theme "dark" with
        // language "" sends a theme only.
        var update = new PreferencesUpdate();

        if (!string.IsNullOrEmpty(_updateTheme))
            update.ThemePreference = _updateTheme;

        if (!string.IsNullOrEmpty(_updateLanguage))
            update.PreferredLanguage = _updateLanguage;

        await PreferencesService.UpdatePreferencesAsync(update, _updateScope);
        await LoadPreferencesAsync();
    }

    private async Task ClearPreferences()
    {
        // This acts on the scope chosen in the editor, not on the scope being viewed.
        await PreferencesService.ClearPreferencesAsync(_updateScope);
        await LoadPreferencesAsync();
    }

    /// <summary>
    /// Null or empty values get the inherit label; all other values are labelled by
    /// SxIdentityOptionSets.
    /// </summary>
    private static string GetThemeOptionLabel(string? value) => string.IsNullOrEmpty(value) ? "-- Inherit --" : SxIdentityOptionSets.GetThemeLabel(value);
    private static string GetLanguageOptionLabel(string? value) => string.IsNullOrEmpty(value) ? "-- Inherit --" : SxIdentityOptionSets.GetLanguageLabel(value);

    public void Dispose()
    {
        CurrentUser.Changed -= OnUserChanged;
        PreferencesService.PreferencesChanged -= OnPreferencesChanged;
    }

    /// <summary>
    /// Any unlisted value, including an empty string, falls through to Default.
    /// </summary>
    private Blazor.Components.BadgeAppearance GetThemeBadgeAppearance(string theme) => theme switch
    {
        "dark" => BadgeAppearance.Secondary,
        "light" => BadgeAppearance.Success,
        "system" => BadgeAppearance.Info,
        _ => BadgeAppearance.Default
    };
}
