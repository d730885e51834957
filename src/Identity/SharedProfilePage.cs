/*
 * Builds a demo page for the shared profile service entirely in code through RenderTreeBuilder,
 * with every card produced by small helper methods that return RenderFragment values. The showcase
 * always renders the current-profile, explanation and usage-code cards, and adds the edit and
 * quick-update cards only once a user is signed in and a profile has loaded. Page state is
 * _profile plus three selected-value fields. Loading a profile or receiving ProfileChanged copies
 * its values into those fields, the select controls write user choices back into them, and
 * SaveProfile sends them as one batch. Event subscriptions are made in OnInitializedAsync and
 * removed in Dispose.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Components.Identity;
using BrinoRex.Core.Identity;
using BrinoRex.Identity;
using BrinoRex.Identity.Builtin;
using BrinoRex.App.Components;

namespace BrinoRex.Workbench.Pages.Identity;

/// <summary>
/// Shared Profile component showcase - SxSharedProfile
/// Demonstrates cross-application profile synchronization service.
/// </summary>
[Route("/identity/shared-profile")]
[Route("/components/SxSharedProfile")]
public class SharedProfilePage : ComponentBase, IDisposable
{
    /// <summary>
    /// A null _profile means either signed out or not yet loaded; RenderCurrentProfile tells the
    /// two apart through CurrentUser.IsAuthenticated.
    /// </summary>
    private SharedProfile? _profile;
    /// <summary>
    /// These starting values equal the fallbacks in UpdateFormFromProfile, so the form shows the
    /// same selections before a load as after loading a profile whose fields are all null.
    /// </summary>
    private string _selectedLanguage = EnglishLang;
    private string _selectedTheme = "system";
    private string _selectedTimezone = "UTC";
    /// <summary>
    /// Shown only as text in SxCodeSnippet and never compiled here; being a verbatim string, each
    /// doubled quote appears as a single quote in the snippet.
    /// </summary>
    private string _usageCode = @"// Configure shared profile in Program.cs
builder.Services.AddBrinoRexIdentity(options =>
{
    options.SharedProfile = new SharedProfileOptions
    {
        Enabled = true,
        ApiEndpoint = ""https://api.example.com/shared-profiles"",
        SyncOnLogin = true,
        ImmediateSync = true,
        ConflictResolution = ConflictResolution.LastWriteWins
    };
});

// Usage in components
@inject ISharedProfileService SharedProfile

// Read profile
var profile = await SharedProfile.GetSharedProfileAsync();
var theme = profile?.ThemePreference ?? ""system"";

// Update single field
await SharedProfile.UpdateFieldAsync(
    SharedProfileFields.ThemePreference,
    ""dark""
);

// Batch update
await SharedProfile.UpdateSharedProfileAsync(new Dictionary<string, object?>
{
    { SharedProfileFields.PreferredLanguage, ""zh-CN"" },
    { SharedProfileFields.Timezone, ""Asia/Shanghai"" }
});

// Listen for changes
SharedProfile.ProfileChanged += OnProfileChanged;";

    /// <summary>
    /// Display labels for these codes come from SxIdentityOptionSets.GetLanguageLabel, while the
    /// theme select takes both its values and its labels from SxIdentityOptionSets.
    /// </summary>
    private static IReadOnlyList<string> WorkbenchLanguageValues { get; } = new[] { "en-US", "zh-CN", "zh-TW", "ja-JP", "ko-KR" };

    /// <summary>
    /// Values are IANA zone identifiers sent to the service as plain strings; labels come from
    /// SxIdentityOptionSets.GetTimezoneLabel.
    /// </summary>
    private static IReadOnlyList<string> WorkbenchTimezoneValues { get; } = new[] { "UTC", "America/New_York", "America/Los_Angeles", "Europe/London", "Europe/Paris", "Asia/Shanghai", "Asia/Tokyo" };

    /// <summary>
    /// Set by the framework before OnInitializedAsync runs; default! only silences the nullable
    /// warning until then.
    /// </summary>
    [Inject] private ISharedProfileService SharedProfileService { get; set; } = default!;
    [Inject] private IIdentityService IdentityService { get; set; } = default!;
    [Inject] private ICurrentUser CurrentUser { get; set; } = default!;

    // Theme and language constants
    private const string LightTheme = "light";
    /// <summary>
    /// Used by the quick-update buttons; EnglishLang is also the language fallback in
    /// UpdateFormFromProfile.
    /// </summary>
    private const string DarkTheme = "dark";
    private const string EnglishLang = "en-US";
    private const string ChineseLang = "zh-CN";

    /// <summary>
    /// Each nested RenderFragment numbers its own frames from 0, so the sequence numbers inside a
    /// lambda are independent of the outer builder's.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "Shared Profile");
        builder.AddComponentParameter(2, "Description", "Cross-application profile synchronization service.");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.Tiny);
        builder.AddComponentParameter(5, "Fill", true);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "Fill", true);
            section.AddComponentParameter(2, "PaddingSize", ControlSize.Tiny);
            section.AddComponentParameter(3, "EnableSafeArea", false);
            section.AddAttribute(4, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(0);
                box.AddComponentParameter(1, "ComponentName", "SharedProfile");
                // RenderShowcase is a property, so each render builds a fresh fragment that reads
                // the page's current state.
                box.AddComponentParameter(2, "Showcase", RenderShowcase);
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private RenderFragment RenderShowcase => builder =>
    {
        builder.AddContent(0, Stack(StackOrientation.Vertical, ControlSize.Large, content =>
        {
            content.AddContent(0, Card("Current Shared Profile", RenderCurrentProfile));

            // Both checks are needed, because a signed-in user whose profile is still loading
            // should see only the spinner in the current-profile card, not forms bound to a null
            // profile.
            if (CurrentUser.IsAuthenticated && _profile is not null)
            {
                content.AddContent(1, Card("Edit Shared Profile", RenderEditProfile));
                content.AddContent(2, Card("Quick Field Updates", RenderQuickUpdates));
            }

            content.AddContent(3, Card("How Shared Profile Works", RenderHowItWorks));
            content.AddContent(4, Card("Usage Code", RenderUsageCode));
        }));
    };

    private RenderFragment RenderCurrentProfile => builder =>
    {
        if (!CurrentUser.IsAuthenticated)
        {
            builder.AddContent(0, Stack(StackOrientation.Vertical, ControlSize.Medium, login =>
            {
                login.AddContent(0, MessageBar("Login to view and edit your shared profile."));
                login.AddContent(1, Stack(StackOrientation.Horizontal, ControlSize.Small, users =>
                {
                    // Each iteration gets its own user variable, so every button's lambda logs in
                    // as its own demo user; all buttons share sequence 0, which Blazor allows
                    // inside loops.
                    foreach (var user in DemoUsers.GetAll())
                    {
                        users.AddContent(0, Button(ButtonAppearance.Secondary, ControlSize.Small, () => LoginAs(user),
                            name => name.AddContent(0, user.DisplayName)));
                    }
                }, wrap: true));
            }));
            // Returning here keeps the signed-in branches below from rendering after the login
            // prompt.
            return;
        }

        // The spinner shows whenever a signed-in user has no profile, including when
        // GetSharedProfileAsync returned null; it goes away only when ProfileChanged or a user
        // change supplies one.
        if (_profile is null)
        {
            // Each branch uses a different sequence number, so the diff treats login prompt,
            // spinner and details as distinct content.
            builder.AddContent(1, Stack(StackOrientation.Horizontal, ControlSize.Small, loading =>
            {
                loading.OpenComponent<SxProgressRing>(0);
                loading.AddComponentParameter(1, "Size", ControlSize.Small);
                loading.CloseComponent();
                loading.AddContent(2, Text(null, "Loading profile..."));
            }, VerticalAlignment.Center));
            return;
        }

        builder.AddContent(2, Stack(StackOrientation.Vertical, ControlSize.Medium, details =>
        {
            details.AddContent(0, Stack(StackOrientation.Horizontal, ControlSize.Medium, header =>
            {
                header.OpenComponent<SxAvatar>(0);
                header.AddComponentParameter(1, "Src", _profile.AvatarUrl);
                header.AddComponentParameter(2, "Name", _profile.DisplayName);
                header.AddComponentParameter(3, "Size", ControlSize.Large);
                header.CloseComponent();

                header.AddContent(4, Stack(StackOrientation.Vertical, ControlSize.Tiny, identity =>
                {
                    identity.AddContent(0, Text(TypographyVariant.Subtitle2, _profile.DisplayName));
                    identity.AddContent(1, Text(TypographyVariant.Caption1, "User ID: " + _profile.UserId));
                }));

                header.AddContent(5, Button(ButtonAppearance.Secondary, ControlSize.Small, HandleLogout,
                    logout => logout.AddContent(0, "Logout")));
            }, VerticalAlignment.Center));

            details.OpenComponent<SxDivider>(1);
            details.CloseComponent();

            details.OpenComponent<SxGrid>(2);
            details.AddComponentParameter(3, "Columns", "2");
            details.AddComponentParameter(4, "Gap", (ControlSize?)ControlSize.Medium);
            details.AddAttribute(5, "ChildContent", (RenderFragment)(grid =>
            {
                // Null profile fields render as "Not set" here, whereas the form fields fall back
                // to concrete defaults instead.
                grid.AddContent(0, ProfileField("Language", _profile.PreferredLanguage ?? "Not set"));
                grid.AddContent(1, ProfileField("Theme", _profile.ThemePreference ?? "Not set"));
                grid.AddContent(2, ProfileField("Timezone", _profile.Timezone ?? "Not set"));
                // The "g" pattern gives a short date with a short time, formatted by the current
                // culture.
                grid.AddContent(3, ProfileField("Last Updated", _profile.UpdatedAt.ToString("g")));
            }));
            details.CloseComponent();
        }));
    };

    /// <summary>
    /// Because the property is re-read on every render, each select receives the current value of
    /// its backing field.
    /// </summary>
    private RenderFragment RenderEditProfile => Stack(StackOrientation.Vertical, ControlSize.Medium, form =>
    {
        form.AddContent(0, SelectField("Preferred Language", WorkbenchLanguageValues, SxIdentityOptionSets.GetLanguageLabel,
            _selectedLanguage, value => _selectedLanguage = value));
        form.AddContent(1, SelectField("Theme Preference", SxIdentityOptionSets.ThemeValues, SxIdentityOptionSets.GetThemeLabel,
            _selectedTheme, value => _selectedTheme = value));
        form.AddContent(2, SelectField("Timezone", WorkbenchTimezoneValues, SxIdentityOptionSets.GetTimezoneLabel,
            _selectedTimezone, value => _selectedTimezone = value));
        form.AddContent(3, Button(ButtonAppearance.Primary, null, SaveProfile, IconText("floppy-disk", "Save Changes")));
    });

    private RenderFragment RenderQuickUpdates => Stack(StackOrientation.Vertical, ControlSize.Medium, quick =>
    {
        quick.AddContent(0, Text(TypographyVariant.Body1, "Click a button to instantly update a field (demonstrates ImmediateSync):"));
        quick.AddContent(1, Stack(StackOrientation.Horizontal, ControlSize.Small, buttons =>
        {
            // The field keys are the same literal strings that SaveProfile uses in its batch
            // dictionary.
            buttons.AddContent(0, Button(ButtonAppearance.Secondary, null, () => QuickUpdate("themePreference", LightTheme),
                IconText("sun", "Light Theme")));
            buttons.AddContent(1, Button(ButtonAppearance.Secondary, null, () => QuickUpdate("themePreference", DarkTheme),
                IconText("moon", "Dark Theme")));
            buttons.AddContent(2, Button(ButtonAppearance.Secondary, null, () => QuickUpdate("preferredLanguage", EnglishLang),
                label => label.AddContent(0, "English")));
            buttons.AddContent(3, Button(ButtonAppearance.Secondary, null, () => QuickUpdate("preferredLanguage", ChineseLang),
                label => label.AddContent(0, "Chinese")));
        }, wrap: true));
    });

    private RenderFragment RenderHowItWorks => Stack(StackOrientation.Vertical, ControlSize.Medium, how =>
    {
        how.AddContent(0, Text(TypographyVariant.Body1, "The Shared Profile service synchronizes common user preferences across multiple applications:"));

        how.OpenComponent<SxList>(1);
        how.AddAttribute(2, "ChildContent", (RenderFragment)(list =>
        {
            list.AddContent(0, ListItem("language", "Language preference", "Your preferred UI language"));
            list.AddContent(1, ListItem("palette", "Theme preference", "Light, dark, or system default"));
            list.AddContent(2, ListItem("clock", "Timezone", "For displaying dates and times correctly"));
            list.AddContent(3, ListItem("user-circle", "Avatar", "Your profile picture"));
            list.AddContent(4, ListItem("id-card", "Display name", "How you appear to others"));
        }));
        how.CloseComponent();

        how.AddContent(3, MessageBar("Changes made in one app are automatically synced to all other apps using the same identity provider."));
    });

    private RenderFragment RenderUsageCode => builder =>
    {
        builder.OpenComponent<SxCodeSnippet>(0);
        builder.AddComponentParameter(1, "Language", "csharp");
        builder.AddComponentParameter(2, "Code", _usageCode);
        builder.CloseComponent();
    };

    /// <summary>
    /// The title is wrapped in a Subtitle1 typography fragment because the card's Header slot takes
    /// a fragment, not a string.
    /// </summary>
    private static RenderFragment Card(string title, RenderFragment content) => builder =>
    {
        builder.OpenComponent<SxCard>(0);
        builder.AddAttribute(1, "Header", Text(TypographyVariant.Subtitle1, title));
        builder.AddAttribute(2, "ChildContent", content);
        builder.CloseComponent();
    };

    /// <summary>
    /// Optional parameters are added only when supplied, so SxStack keeps its own defaults
    /// otherwise; their sequence numbers stay fixed whether or not they are emitted.
    /// </summary>
    private static RenderFragment Stack(StackOrientation orientation, ControlSize gap, RenderFragment content,
        VerticalAlignment? alignment = null, bool? wrap = null) => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", orientation);
        builder.AddComponentParameter(2, "Gap", gap);
        if (alignment.HasValue)
        {
            builder.AddComponentParameter(3, "VerticalAlignment", alignment.Value);
        }
        if (wrap.HasValue)
        {
            builder.AddComponentParameter(4, "Wrap", wrap.Value);
        }
        builder.AddAttribute(5, "ChildContent", content);
        builder.CloseComponent();
    };

    /// <summary>
    /// A null variant leaves SxTypography at its default style; a null text adds no visible
    /// content.
    /// </summary>
    private static RenderFragment Text(TypographyVariant? variant, string? text) => builder =>
    {
        builder.OpenComponent<SxTypography>(0);
        if (variant.HasValue)
        {
            builder.AddComponentParameter(1, "Variant", variant.Value);
        }
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(content => content.AddContent(0, text)));
        builder.CloseComponent();
    };

    private static RenderFragment ProfileField(string label, string value) =>
        Stack(StackOrientation.Vertical, ControlSize.Tiny, field =>
        {
            field.AddContent(0, Text(TypographyVariant.Caption1, label));
            field.AddContent(1, Text(TypographyVariant.Body1, value));
        });

    private static RenderFragment Icon(string name) => builder =>
    {
        builder.OpenComponent<SxIcon>(0);
        builder.AddComponentParameter(1, "Name", name);
        builder.CloseComponent();
    };

    /// <summary>
    /// The leading space separates the icon from the label text.
    /// </summary>
    private static RenderFragment IconText(string icon, string text) => builder =>
    {
        builder.AddContent(0, Icon(icon));
        builder.AddContent(1, " " + text);
    };

    private static RenderFragment MessageBar(string message) => builder =>
    {
        builder.OpenComponent<SxMessageBar>(0);
        builder.AddComponentParameter(1, "Intent", MessageIntent.Info);
        builder.AddAttribute(2, "ChildContent", IconText("circle-info", message));
        builder.CloseComponent();
    };

    private static RenderFragment ListItem(string icon, string title, string description) => builder =>
    {
        builder.OpenComponent<SxListItem>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(item =>
        {
            item.AddContent(0, Icon(icon));
            item.AddContent(1, " ");
            // Title and description go into markup exactly as given, with the title in bold; every
            // caller passes fixed literals.
            item.AddMarkupContent(2, $"<strong>{title}</strong> - {description}");
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Creating the callback with this as receiver makes the page re-render after the onClick task
    /// completes, since ComponentBase handles the event.
    /// </summary>
    private RenderFragment Button(ButtonAppearance appearance, ControlSize? size, Func<Task> onClick, RenderFragment content) => builder =>
    {
        builder.OpenComponent<SxButton>(0);
        builder.AddComponentParameter(1, "Appearance", appearance);
        if (size.HasValue)
        {
            builder.AddComponentParameter(2, "Size", size.Value);
        }
        builder.AddComponentParameter(3, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
        builder.AddAttribute(4, "ChildContent", content);
        builder.CloseComponent();
    };

    /// <summary>
    /// Value and ValueChanged act as a one-way binding pair: the select shows value and reports
    /// each choice through valueChanged.
    /// </summary>
    private RenderFragment SelectField(string label, IEnumerable<string> options, Func<string, string> labelSelector,
        string value, Action<string> valueChanged) => builder =>
    {
        builder.OpenComponent<SxSelect<string>>(0);
        builder.AddComponentParameter(1, "Label", label);
        builder.AddComponentParameter(2, "Options", options);
        builder.AddComponentParameter(3, "LabelSelector", labelSelector);
        builder.AddComponentParameter(4, "Value", value);
        builder.AddComponentParameter(5, "ValueChanged", EventCallback.Factory.Create<string>(this, valueChanged));
        builder.CloseComponent();
    };

    /// <summary>
    /// Subscribing before the first load means a change raised while the load is awaiting still
    /// reaches this page; signed-out visitors load nothing and see the demo-user buttons.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        CurrentUser.Changed += OnUserChanged;
        SharedProfileService.ProfileChanged += OnProfileChanged;
        if (CurrentUser.IsAuthenticated)
        {
            await LoadProfile();
        }
    }

    /// <summary>
    /// async void is needed to match the void-returning event; InvokeAsync moves StateHasChanged
    /// onto the renderer's context. On sign-out the selection fields keep their last values until
    /// the next profile load overwrites them.
    /// </summary>
    private async void OnUserChanged()
    {
        if (CurrentUser.IsAuthenticated)
        {
            await LoadProfile();
        }
        else
        {
            _profile = null;
        }
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// A null profile from the event still replaces _profile, but UpdateFormFromProfile then leaves
    /// the form selections unchanged.
    /// </summary>
    private async void OnProfileChanged(SharedProfile? profile)
    {
        _profile = profile;
        UpdateFormFromProfile();
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// No re-render is requested here; callers rely on either the end of OnInitializedAsync or the
    /// explicit StateHasChanged in OnUserChanged.
    /// </summary>
    private async Task LoadProfile()
    {
        _profile = await SharedProfileService.GetSharedProfileAsync();
        UpdateFormFromProfile();
    }

    /// <summary>
    /// Example: a profile with PreferredLanguage "ja-JP", ThemePreference null and Timezone null
    /// sets the form to ja-JP, system and UTC.
    /// </summary>
    private void UpdateFormFromProfile()
    {
        if (_profile is not null)
        {
            _selectedLanguage = _profile.PreferredLanguage ?? EnglishLang;
            _selectedTheme = _profile.ThemePreference ?? "system";
            _selectedTimezone = _profile.Timezone ?? "UTC";
        }
    }

    /// <summary>
    /// Does nothing unless the identity service is the builtin one. The page loads the profile only
    /// in OnUserChanged, so after login it depends on CurrentUser.Changed being raised.
    /// </summary>
    private async Task LoginAs(BuiltinUser user)
    {
        if (IdentityService is BuiltinIdentityService builtin)
        {
            await builtin.LoginAsAsync(user);
        }
    }

    private async Task HandleLogout()
    {
        await IdentityService.LogoutAsync(null);
    }

    /// <summary>
    /// All three values are sent even if unchanged. _profile is not updated here, so the displayed
    /// profile refreshes only when the service raises ProfileChanged.
    /// </summary>
    private async Task SaveProfile()
    {
        await SharedProfileService.UpdateSharedProfileAsync(new Dictionary<string, object?>
        {
            { "preferredLanguage", _selectedLanguage },
            { "themePreference", _selectedTheme },
            { "timezone", _selectedTimezone }
        });
    }

    /// <summary>
    /// The form selections are not touched here either; they follow the new value only through
    /// OnProfileChanged.
    /// </summary>
    private async Task QuickUpdate(string field, string value)
    {
        await SharedProfileService.UpdateFieldAsync(field, value);
    }

    /// <summary>
    /// Without these unsubscriptions the long-lived services would keep this page alive and keep
    /// invoking its handlers after it is gone.
    /// </summary>
    public void Dispose()
    {
        CurrentUser.Changed -= OnUserChanged;
        SharedProfileService.ProfileChanged -= OnProfileChanged;
    }
}
