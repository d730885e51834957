/*
 * Renders an admin screen for shared user profiles by building the Blazor render tree by hand
 * instead of through markup. On start it subscribes to the current user's Changed event and the
 * admin service's ProfilesChanged event, and it loads profiles only when the user is signed in
 * with the "admin" role. LoadProfiles is the one place that fills _profiles, _loading and
 * _serverStatus, and every render method reads those fields. The create, edit and delete dialogs
 * write into scratch fields, call the admin service, then reload the whole list. Dispose detaches
 * both event handlers.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Components.Identity;
using BrinoRex.Identity;

namespace BrinoRex.Workbench.Pages.Admin;

[Layout(typeof(Layout.AdminLayout))]
[Route("/admin/profiles")]
public class AdminProfilesPage : ComponentBase, IDisposable
{
    /// <summary>
    /// Supplies the profile list and takes create, patch and delete calls. Its ProfilesChanged
    /// event causes a full reload.
    /// </summary>
    [Inject]
    private BrinoRex.Identity.Admin.ISharedProfileAdminService AdminService { get; set; } = null!;

    [Inject]
    private BrinoRex.Identity.IIdentityService IdentityService { get; set; } = null!;

    /// <summary>
    /// Drives both role checks and the Changed subscription. RenderUnauthorized also reads it to
    /// decide whether to show a login button.
    /// </summary>
    [Inject]
    private BrinoRex.Core.Identity.ICurrentUser CurrentUser { get; set; } = null!;

    /// <summary>
    /// Value/text pairs shared by the create and edit theme selects. The values "light" and "dark"
    /// are the exact strings matched by GetThemeBadgeAppearance and the theme stat cards, so
    /// renaming one here means renaming it there too.
    /// </summary>
    private static readonly (string Value, string Text)[] ThemeOptions =
        [("system", "System Default"), ("light", "Light"), ("dark", "Dark")];

    /// <summary>
    /// Only LoadProfiles sets this, to "Connected" or "Disconnected". GetServerStatusAppearance
    /// maps these exact strings to badge colours, so the texts and the switch must change together.
    /// </summary>
    private string _serverStatus = "Connected";
    /// <summary>
    /// The full list from the last load, replaced wholesale each time. It is emptied when loading
    /// fails or the user is no longer an admin.
    /// </summary>
    private List<SharedProfile> _profiles = [];
    /// <summary>
    /// Starts true so the first render, which can happen before OnInitializedAsync finishes its
    /// await, shows progress rings instead of zero counts.
    /// </summary>
    private bool _loading = true;
    /// <summary>
    /// Two-way bound to the search box in the list header. Empty or whitespace text turns filtering
    /// off.
    /// </summary>
    private string _searchText = "";

    /// <summary>
    /// Recomputed on every access as a case-insensitive substring match on UserId or DisplayName,
    /// and a null field never matches. For example, "ann" matches the display name "Joanna". With
    /// blank search text it returns the _profiles instance itself rather than a copy.
    /// </summary>
    private List<SharedProfile> FilteredProfiles =>
        string.IsNullOrWhiteSpace(_searchText)
        ? _profiles
        : _profiles.Where(p =>
            (p.UserId?.Contains(_searchText, StringComparison.OrdinalIgnoreCase) == true) ||
            (p.DisplayName?.Contains(_searchText, StringComparison.OrdinalIgnoreCase) == true)).ToList();

    /// <summary>
    /// Scratch values for the create dialog. Language and theme begin at the same defaults the edit
    /// dialog falls back to.
    /// </summary>
    private bool _createDialogOpen;
    private string _newUserId = "";
    private string _newDisplayName = "";
    private string _newAvatarUrl = "";
    private string _newPreferredLanguage = "en-US";
    private string _newThemePreference = "system";

    /// <summary>
    /// Copies of the edited profile's fields. Inputs change these copies, not the SharedProfile
    /// object, so Cancel leaves the listed row untouched.
    /// </summary>
    private bool _editDialogOpen;
    /// <summary>
    /// The row being edited. Its UserId picks the patch target, and null means no edit is in
    /// progress.
    /// </summary>
    private SharedProfile? _editingProfile;
    private string _editDisplayName = "";
    private string _editAvatarUrl = "";
    private string _editPreferredLanguage = "en-US";
    private string _editThemePreference = "system";
    private string _editTimezone = "UTC";

    /// <summary>
    /// The row awaiting delete confirmation, set by ConfirmDelete and cleared after DeleteProfile.
    /// </summary>
    private bool _deleteDialogOpen;
    private SharedProfile? _deletingProfile;

    /// <summary>
    /// Handlers are attached before the first load so a change raised during loading still triggers
    /// a reload. The role string "admin" matches the Roles parameter given to SxAuthGuard in
    /// BuildRenderTree. A non-admin only gets the spinner stopped and keeps an empty list.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        CurrentUser.Changed += OnUserChanged;
        AdminService.ProfilesChanged += OnProfilesChanged;

        if (CurrentUser.IsAuthenticated && CurrentUser.Roles.Contains("admin"))
        {
            await LoadProfiles();
        }
        else
        {
            _loading = false;
        }
    }

    /// <summary>
    /// An event handler, so it is async void and its exceptions are not awaited by the caller. It
    /// repeats the role check from OnInitializedAsync. On losing admin rights it drops the loaded
    /// profiles so the page holds no data for a user who may not see it.
    /// </summary>
    private async void OnUserChanged()
    {
        if (CurrentUser.IsAuthenticated && CurrentUser.Roles.Contains("admin"))
        {
            await LoadProfiles();
        }
        else
        {
            _profiles = [];
            _loading = false;
        }
        // The event may be raised outside the renderer's dispatcher, so the rerender is queued
        // through InvokeAsync.
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Reloads the whole list on any reported change rather than merging the change, then rerenders
    /// through the dispatcher.
    /// </summary>
    private async void OnProfilesChanged()
    {
        await LoadProfiles();
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Shows the spinner first by rendering with _loading set, then fetches. Any exception is
    /// turned into "Disconnected" with an empty list, so callers never see a failure. _loading is
    /// cleared on both paths.
    /// </summary>
    private async Task LoadProfiles()
    {
        _loading = true;
        await InvokeAsync(StateHasChanged);
        try
        {
            _profiles = await AdminService.GetAllProfilesAsync();
            _serverStatus = "Connected";
        }
        catch
        {
            _serverStatus = "Disconnected";
            _profiles = [];
        }
        _loading = false;
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Wrapper so the Refresh button's EventCallback has a Task-returning method to bind to.
    /// </summary>
    private Task RefreshProfiles() => LoadProfiles();

    /// <summary>
    /// A blank user ID skips the service call but still closes the dialog and resets fields. The
    /// new profile is sent through UpdateProfileAsync keyed by the typed user ID, and no Timezone
    /// is set on it.
    /// </summary>
    private async Task CreateProfile()
    {
        if (!string.IsNullOrWhiteSpace(_newUserId))
        {
            var profile = new SharedProfile
            {
                UserId = _newUserId,
                DisplayName = _newDisplayName,
                AvatarUrl = _newAvatarUrl,
                PreferredLanguage = _newPreferredLanguage,
                ThemePreference = _newThemePreference,
                UpdatedAt = DateTimeOffset.UtcNow
            };
            await AdminService.UpdateProfileAsync(_newUserId, profile);
        }
        // Only ID, name and avatar are cleared, so the next create starts with the language and
        // theme chosen last time.
        _createDialogOpen = false;
        _newUserId = "";
        _newDisplayName = "";
        _newAvatarUrl = "";
        await LoadProfiles();
    }

    /// <summary>
    /// Null fields fall back to the same defaults the edit fields start with, so every input and
    /// select always has a non-null value. Example: a profile with a null Timezone opens with "UTC"
    /// selected.
    /// </summary>
    private void EditProfile(SharedProfile profile)
    {
        _editingProfile = profile;
        _editDisplayName = profile.DisplayName ?? "";
        _editAvatarUrl = profile.AvatarUrl ?? "";
        _editPreferredLanguage = profile.PreferredLanguage ?? "en-US";
        _editThemePreference = profile.ThemePreference ?? "system";
        _editTimezone = profile.Timezone ?? "UTC";
        _editDialogOpen = true;
    }

    /// <summary>
    /// The null guard covers a save that arrives after the dialog state was cleared. All five
    /// fields are sent every time, changed or not, and the stored UserId selects the record.
    /// </summary>
    private async Task SaveEditingProfile()
    {
        if (_editingProfile == null) return;
        // Keys are camelCase names, unlike the PascalCase SharedProfile properties, and must match
        // what PatchProfileAsync expects.
        var patch = new Dictionary<string, object>
        {
            ["displayName"] = _editDisplayName,
            ["preferredLanguage"] = _editPreferredLanguage,
            ["themePreference"] = _editThemePreference,
            ["timezone"] = _editTimezone,
            ["avatarUrl"] = _editAvatarUrl
        };
        await AdminService.PatchProfileAsync(_editingProfile.UserId, patch);
        _editDialogOpen = false;
        _editingProfile = null;
        await LoadProfiles();
    }

    /// <summary>
    /// Only records the row and opens the confirmation. Nothing is removed until DeleteProfile runs
    /// from the dialog's Delete button.
    /// </summary>
    private void ConfirmDelete(SharedProfile profile)
    {
        _deletingProfile = profile;
        _deleteDialogOpen = true;
    }

    /// <summary>
    /// Guard against a confirm with no recorded row. The dialog closes and the list reloads only
    /// after the service call completes.
    /// </summary>
    private async Task DeleteProfile()
    {
        if (_deletingProfile == null) return;
        await AdminService.DeleteProfileAsync(_deletingProfile.UserId);
        _deleteDialogOpen = false;
        _deletingProfile = null;
        await LoadProfiles();
    }

    /// <summary>
    /// Case-sensitive exact match, so "system", null and anything else such as "Dark" get Accent.
    /// </summary>
    private static BadgeAppearance GetThemeBadgeAppearance(string? theme) =>
        theme switch
        {
            "dark" => BadgeAppearance.Important,
            "light" => BadgeAppearance.Warning,
            _ => BadgeAppearance.Accent
        };

    /// <summary>
    /// Any status text other than the two set by LoadProfiles falls back to Accent.
    /// </summary>
    private static BadgeAppearance GetServerStatusAppearance(string status) =>
        status switch
        {
            "Connected" => BadgeAppearance.Success,
            "Disconnected" => BadgeAppearance.Danger,
            _ => BadgeAppearance.Accent
        };

    /// <summary>
    /// Without unsubscribing, the current user and the service would keep references to this
    /// disposed component and keep reloading it.
    /// </summary>
    public void Dispose()
    {
        CurrentUser.Changed -= OnUserChanged;
        AdminService.ProfilesChanged -= OnProfilesChanged;
    }

    /// <summary>
    /// The guard shows either the admin content or the unauthorized view. The three dialogs sit
    /// outside the guard and stay in the tree on every render, with visibility controlled only by
    /// their flags.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxAuthGuard>(0);
        builder.AddComponentParameter(1, "Roles", new[] { "admin" });
        builder.AddComponentParameter(2, "RedirectToLogin", false);
        // Cast from the method group so AddAttribute receives a RenderFragment delegate.
        builder.AddAttribute(3, "ChildContent", (RenderFragment)RenderAdminContent);
        // Called on each render to build a fresh fragment; this is a method call, not a method
        // group.
        builder.AddAttribute(4, "UnauthorizedContent", RenderUnauthorized());
        builder.CloseComponent();

        // The setter lambda lets the dialog close itself, for example on dismiss, and write the
        // result back into the flag.
        AddDialog(builder, 5, "Create Profile", _createDialogOpen, value => _createDialogOpen = value,
            RenderCreateDialogContent, RenderCreateDialogFooter);
        AddDialog(builder, 6, "Edit Profile", _editDialogOpen, value => _editDialogOpen = value,
            RenderEditDialogContent, RenderEditDialogFooter);
        AddDialog(builder, 7, "Delete Profile", _deleteDialogOpen, value => _deleteDialogOpen = value,
            RenderDeleteDialogContent, RenderDeleteDialogFooter);
    }

    /// <summary>
    /// Two sections: a shaded header band and a filling body section whose box stacks the status
    /// card, stats and list vertically.
    /// </summary>
    private void RenderAdminContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxSection>(0);
        builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "PaddingSize", ControlSize.Large);
            section.AddAttribute(2, "ChildContent", (RenderFragment)RenderPageHeader);
            section.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.Large);
        builder.AddComponentParameter(6, "Fill", true);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "Fill", true);
            section.AddComponentParameter(2, "PaddingSize", ControlSize.Large);
            section.AddAttribute(3, "ChildContent", (RenderFragment)(box =>
                AddStack(box, 0, StackOrientation.Vertical, ControlSize.Large, RenderPageBody)));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Static because the header shows only fixed text and reads no page state.
    /// </summary>
    private static void RenderPageHeader(RenderTreeBuilder builder)
    {
        AddStack(builder, 0, StackOrientation.Horizontal, ControlSize.Medium, header =>
        {
            AddIcon(header, 0, "address-card", "font-size: 2rem; color: var(--sx-colorBrandForeground1);");
            header.OpenElement(1, "div");
            AddText(header, 2, TypographyVariant.Title1, "SharedProfile Management");
            AddText(header, 3, TypographyVariant.Body, "Manage user profiles across all applications.");
            header.CloseElement();
        }, verticalAlignment: VerticalAlignment.Center);
    }

    /// <summary>
    /// Stat cards take a Func&lt;int&gt; so counting is deferred until the card renders and skipped
    /// while loading.
    /// </summary>
    private void RenderPageBody(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxCard>(0);
        builder.AddComponentParameter(1, "Flat", true);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)RenderServerStatus);
        builder.CloseComponent();

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "stats-grid");
        AddStatCard(builder, 5, "address-card", () => _profiles.Count, "Total Profiles");
        // Exact-match counts, so profiles with "system" or a null theme fall into neither the
        // light nor the dark card.
        AddStatCard(builder, 6, "sun", () => _profiles.Count(p => p.ThemePreference == "light"), "Light Theme");
        AddStatCard(builder, 7, "moon", () => _profiles.Count(p => p.ThemePreference == "dark"), "Dark Theme");
        // Null counts as its own distinct language. Example: en-US, en-US and null give 2.
        AddStatCard(builder, 8, "globe", () => _profiles.Select(p => p.PreferredLanguage).Distinct().Count(), "Languages");
        builder.CloseElement();

        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "profile-list-container");
        builder.OpenComponent<SxCard>(11);
        builder.AddComponentParameter(12, "Flat", true);
        builder.AddAttribute(13, "Header", (RenderFragment)RenderProfileListHeader);
        builder.AddAttribute(14, "ChildContent", (RenderFragment)RenderProfileList);
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// Shows the badge for the last load result. The Refresh button reruns LoadProfiles, so a
    /// "Disconnected" status can recover without reloading the page.
    /// </summary>
    private void RenderServerStatus(RenderTreeBuilder builder)
    {
        AddStack(builder, 0, StackOrientation.Horizontal, ControlSize.Medium, status =>
        {
            AddIcon(status, 0, "server");
            AddText(status, 1, TypographyVariant.BodyStrong, "Profile API Server:");
            AddText(status, 2, TypographyVariant.Body, "Mock SharedProfile Service");
            AddBadge(status, 3, GetServerStatusAppearance(_serverStatus), _serverStatus);
            AddButton(status, 4, ButtonAppearance.Outline, ControlSize.Small,
                EventCallback.Factory.Create<MouseEventArgs>(this, RefreshProfiles),
                button =>
                {
                    AddIcon(button, 0, "arrows-rotate");
                    button.AddContent(1, "Refresh");
                });
        }, verticalAlignment: VerticalAlignment.Center);
    }

    /// <summary>
    /// The region gives the card its own sequence-number scope starting at 0, independent of the
    /// caller's numbers.
    /// </summary>
    private void AddStatCard(RenderTreeBuilder builder, int sequence, string icon, Func<int> value, string label)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxCard>(0);
        builder.AddComponentParameter(1, "Flat", true);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(card =>
            AddStack(card, 0, StackOrientation.Vertical, ControlSize.ExtraSmall, stat =>
            {
                AddIcon(stat, 0, icon, "color: var(--sx-colorBrandForeground1);", IconSize.Large);
                // The ring and the value use different sequence numbers, so the diff treats them
                // as separate frames when loading flips.
                if (_loading)
                {
                    AddProgressRing(stat, 1);
                }
                else
                {
                    AddText(stat, 2, TypographyVariant.LargeTitle, value().ToString());
                }
                AddText(stat, 3, TypographyVariant.Caption, label);
            })));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// The search callback is created with this as receiver, so each keystroke change rerenders the
    /// page and FilteredProfiles is recomputed.
    /// </summary>
    private void RenderProfileListHeader(RenderTreeBuilder builder)
    {
        AddStack(builder, 0, StackOrientation.Horizontal, ControlSize.Medium, header =>
        {
            AddText(header, 0, TypographyVariant.Title2, "All Profiles");
            header.OpenComponent<SxSpacer>(1);
            header.CloseComponent();
            header.OpenComponent<SxSearch>(2);
            header.AddComponentParameter(3, "Placeholder", "Search by user ID or display name...");
            header.AddComponentParameter(4, "Style", "max-width: 300px;");
            // Passing the current text back as Value keeps the box in sync with _searchText on
            // every render.
            header.AddComponentParameter(5, "Value", _searchText);
            header.AddComponentParameter(6, "ValueChanged",
                EventCallback.Factory.Create<string>(this, value => _searchText = value));
            header.CloseComponent();
            AddButton(header, 7, ButtonAppearance.Primary, ControlSize.Small,
                EventCallback.Factory.Create<MouseEventArgs>(this, () => _createDialogOpen = true),
                button =>
                {
                    AddIcon(button, 0, "plus");
                    button.AddContent(1, "Create Profile");
                });
        }, verticalAlignment: VerticalAlignment.Center, style: "width: 100%;");
    }

    /// <summary>
    /// While loading, only a spinner row is emitted and the grid and summary are skipped.
    /// </summary>
    private void RenderProfileList(RenderTreeBuilder builder)
    {
        if (_loading)
        {
            AddStack(builder, 0, StackOrientation.Horizontal, ControlSize.Small, loading =>
            {
                AddProgressRing(loading, 0);
                AddText(loading, 1, null, "Loading profiles...");
            }, verticalAlignment: VerticalAlignment.Center);
            return;
        }

        builder.OpenComponent<SxDataGrid<SharedProfile>>(1);
        // An in-memory list is wrapped as IQueryable because the grid's Items parameter takes that
        // shape.
        builder.AddComponentParameter(2, "Items", FilteredProfiles.AsQueryable());
        builder.AddComponentParameter(3, "ShowHover", true);
        builder.AddComponentParameter(4, "RowSize", DataGridRowSize.Large);
        builder.AddComponentParameter(5, "Sizing", DataGridSizing.FillContainer);
        builder.AddAttribute(6, "EmptyContent", (RenderFragment)(empty =>
            AddStack(empty, 0, StackOrientation.Vertical, ControlSize.Small, content =>
            {
                AddIcon(content, 0, "users", "font-size: 2rem; color: var(--sx-colorNeutralForeground3);");
                AddText(content, 1, TypographyVariant.Body, "No profiles found.");
            }, horizontalAlignment: HorizontalAlignment.Center, style: "padding: var(--sx-spacing-xxl);")));
        builder.AddAttribute(7, "ChildContent", (RenderFragment)RenderProfileColumns);
        builder.CloseComponent();

        // Compares the filtered count with the total, for example "Showing 3 of 10 profiles" when
        // a search matches three of ten rows.
        AddText(builder, 8, TypographyVariant.Caption, summary =>
        {
            summary.AddContent(0, "Showing ");
            summary.AddContent(1, FilteredProfiles.Count);
            summary.AddContent(2, " of ");
            summary.AddContent(3, _profiles.Count);
            summary.AddContent(4, " profiles");
        }, "margin-top: var(--sx-spacing-m);");
    }

    /// <summary>
    /// Each template column gets a per-row fragment. The closures capture that row's profile, so
    /// Edit and Delete act on the clicked row's object.
    /// </summary>
    private void RenderProfileColumns(RenderTreeBuilder builder)
    {
        AddTemplateColumn(builder, 0, "", "60px", profile => avatar =>
        {
            avatar.OpenComponent<SxAvatar>(0);
            avatar.AddComponentParameter(1, "Src", profile.AvatarUrl);
            avatar.AddComponentParameter(2, "Name", profile.DisplayName);
            avatar.AddComponentParameter(3, "Size", ControlSize.Medium);
            avatar.CloseComponent();
        });
        AddPropertyColumn(builder, 1, p => p.UserId, "User ID");
        AddPropertyColumn(builder, 2, p => p.DisplayName, "Display Name");
        AddTemplateColumn(builder, 3, "Language", "120px", profile => cell =>
            AddBadge(cell, 0, BadgeAppearance.Accent, profile.PreferredLanguage ?? "-"));
        AddTemplateColumn(builder, 4, "Theme", "100px", profile => cell =>
            AddBadge(cell, 0, GetThemeBadgeAppearance(profile.ThemePreference), profile.ThemePreference ?? "-"));
        // The "g" format gives short date and time in the current culture.
        AddTemplateColumn(builder, 5, "Updated", "180px", profile => cell =>
            AddText(cell, 0, TypographyVariant.Caption, profile.UpdatedAt.ToString("g")));
        AddTemplateColumn(builder, 6, "", "100px", profile => cell =>
            AddStack(cell, 0, StackOrientation.Horizontal, ControlSize.Small, actions =>
            {
                AddButton(actions, 0, ButtonAppearance.Transparent, ControlSize.Small,
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => EditProfile(profile)),
                    button => AddIcon(button, 0, "pen"));
                AddButton(actions, 1, ButtonAppearance.Transparent, ControlSize.Small,
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => ConfirmDelete(profile)),
                    button => AddIcon(button, 0, "trash"));
            }));
    }

    /// <summary>
    /// The create form offers three languages while the edit form offers eight, and it has no
    /// timezone field.
    /// </summary>
    private void RenderCreateDialogContent(RenderTreeBuilder builder)
    {
        AddStack(builder, 0, StackOrientation.Vertical, ControlSize.Medium, form =>
        {
            AddInput(form, 0, "User ID", "user-uuid-here", _newUserId, value => _newUserId = value);
            AddInput(form, 1, "Display Name", "John Doe", _newDisplayName, value => _newDisplayName = value);
            AddInput(form, 2, "Avatar URL", "https://...", _newAvatarUrl, value => _newAvatarUrl = value);
            AddGrid(form, 3, grid =>
            {
                AddSelect(grid, 0, "Preferred Language", _newPreferredLanguage, value => _newPreferredLanguage = value,
                    ("en-US", "English (US)"),
                    ("zh-CN", "Chinese (Simplified)"),
                    ("ja-JP", "Japanese"));
                AddSelect(grid, 1, "Theme Preference", _newThemePreference, value => _newThemePreference = value,
                    ThemeOptions);
            });
        });
    }

    private void RenderCreateDialogFooter(RenderTreeBuilder builder)
    {
        AddButton(builder, 0, ButtonAppearance.Outline, null,
            EventCallback.Factory.Create<MouseEventArgs>(this, () => _createDialogOpen = false),
            button => button.AddContent(0, "Cancel"));
        AddButton(builder, 1, ButtonAppearance.Primary, null,
            EventCallback.Factory.Create<MouseEventArgs>(this, CreateProfile),
            button => button.AddContent(0, "Create Profile"));
    }

    /// <summary>
    /// The field is copied into a local so the nested closures see a fixed non-null value. When no
    /// edit is in progress the dialog body is left empty.
    /// </summary>
    private void RenderEditDialogContent(RenderTreeBuilder builder)
    {
        var profile = _editingProfile;
        if (profile == null) return;

        AddStack(builder, 0, StackOrientation.Vertical, ControlSize.Medium, form =>
        {
            AddStack(form, 0, StackOrientation.Horizontal, ControlSize.Medium, identity =>
            {
                // The avatar preview reads the edit fields, not the stored profile, so it follows
                // what the admin types.
                identity.OpenComponent<SxAvatar>(0);
                identity.AddComponentParameter(1, "Src", _editAvatarUrl);
                identity.AddComponentParameter(2, "Name", _editDisplayName);
                identity.AddComponentParameter(3, "Size", ControlSize.Large);
                identity.CloseComponent();
                AddStack(identity, 4, StackOrientation.Vertical, ControlSize.None, userId =>
                {
                    AddText(userId, 0, TypographyVariant.Caption, "User ID");
                    AddText(userId, 1, TypographyVariant.BodyStrong, profile.UserId);
                });
            }, verticalAlignment: VerticalAlignment.Center);

            AddGrid(form, 1, grid =>
            {
                AddInput(grid, 0, "Display Name", "Enter display name", _editDisplayName, value => _editDisplayName = value);
                AddInput(grid, 1, "Avatar URL", "Enter avatar URL", _editAvatarUrl, value => _editAvatarUrl = value);
                AddSelect(grid, 2, "Preferred Language", _editPreferredLanguage, value => _editPreferredLanguage = value,
                    ("en-US", "English (US)"),
                    ("zh-CN", "Chinese (Simplified)"),
                    ("zh-TW", "Chinese (Traditional)"),
                    ("ja-JP", "Japanese"),
                    ("ko-KR", "Korean"),
                    ("de-DE", "German"),
                    ("fr-FR", "French"),
                    ("es-ES", "Spanish"));
                AddSelect(grid, 3, "Theme Preference", _editThemePreference, value => _editThemePreference = value,
                    ThemeOptions);
                AddSelect(grid, 4, "Timezone", _editTimezone, value => _editTimezone = value,
                    ("UTC", "UTC"),
                    ("America/New_York", "Eastern Time (US)"),
                    ("America/Los_Angeles", "Pacific Time (US)"),
                    ("Europe/London", "London"),
                    ("Asia/Shanghai", "Shanghai"),
                    ("Asia/Tokyo", "Tokyo"));
            });
        });
    }

    private void RenderEditDialogFooter(RenderTreeBuilder builder)
    {
        AddButton(builder, 0, ButtonAppearance.Outline, null,
            EventCallback.Factory.Create<MouseEventArgs>(this, () => _editDialogOpen = false),
            button => button.AddContent(0, "Cancel"));
        AddButton(builder, 1, ButtonAppearance.Primary, null,
            EventCallback.Factory.Create<MouseEventArgs>(this, SaveEditingProfile),
            button =>
            {
                AddIcon(button, 0, "floppy-disk");
                button.AddContent(1, "Save Changes");
            });
    }

    /// <summary>
    /// Null-conditional reads because _deletingProfile is cleared after deletion while the dialog
    /// may still render once more.
    /// </summary>
    private void RenderDeleteDialogContent(RenderTreeBuilder builder)
    {
        AddStack(builder, 0, StackOrientation.Vertical, ControlSize.Medium, content =>
        {
            content.OpenComponent<SxMessageBar>(0);
            content.AddComponentParameter(1, "Intent", MessageIntent.Warning);
            content.AddAttribute(2, "ChildContent", (RenderFragment)(message =>
            {
                AddIcon(message, 0, "triangle-exclamation");
                message.AddContent(1, "This action cannot be undone.");
            }));
            content.CloseComponent();

            AddText(content, 3, TypographyVariant.Body, question =>
            {
                question.AddContent(0, "Are you sure you want to delete the profile for ");
                question.OpenElement(1, "strong");
                question.AddContent(2, _deletingProfile?.DisplayName);
                question.CloseElement();
                question.AddContent(3, " (");
                question.AddContent(4, _deletingProfile?.UserId);
                question.AddContent(5, ")?");
            });
        });
    }

    private void RenderDeleteDialogFooter(RenderTreeBuilder builder)
    {
        AddButton(builder, 0, ButtonAppearance.Outline, null,
            EventCallback.Factory.Create<MouseEventArgs>(this, () => _deleteDialogOpen = false),
            button => button.AddContent(0, "Cancel"));
        // The style overrides the brand background variable for this button only, giving the
        // Delete button a red fill.
        AddButton(builder, 1, ButtonAppearance.Primary, null,
            EventCallback.Factory.Create<MouseEventArgs>(this, DeleteProfile),
            button =>
            {
                AddIcon(button, 0, "trash");
                button.AddContent(1, "Delete");
            },
            "--sx-colorBrandBackground: var(--sx-colorPaletteRedBackground3);");
    }

    /// <summary>
    /// Returns a fresh fragment each time. The login button shows only to signed-out users, so a
    /// signed-in non-admin sees just the denial text.
    /// </summary>
    private RenderFragment RenderUnauthorized() => builder =>
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SharedProfile Management");
        builder.AddComponentParameter(2, "Description", "Manage user profiles across all applications.");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.Large);
        builder.AddComponentParameter(5, "Fill", true);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "Fill", true);
            section.AddComponentParameter(2, "PaddingSize", ControlSize.Large);
            section.AddAttribute(3, "ChildContent", (RenderFragment)(box =>
                AddStack(box, 0, StackOrientation.Vertical, ControlSize.Large, content =>
                {
                    AddIcon(content, 0, "address-card", "font-size: 4rem; color: var(--sx-colorNeutralForeground3);");
                    AddText(content, 1, TypographyVariant.Title2, "Access Denied");
                    AddText(content, 2, TypographyVariant.Body,
                        "You need administrator privileges to manage user profiles.",
                        "text-align: center; max-width: 400px;");
                    if (!CurrentUser.IsAuthenticated)
                    {
                        content.OpenComponent<SxLoginButton>(3);
                        content.AddComponentParameter(4, "Text", "Login as Admin");
                        content.CloseComponent();
                    }
                }, horizontalAlignment: HorizontalAlignment.Center, style: "padding: var(--sx-spacing-xxl) 0;")));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Wraps every dialog in its own region so the three calls in BuildRenderTree can reuse the
    /// same inner sequence numbers.
    /// </summary>
    private void AddDialog(RenderTreeBuilder builder, int sequence, string title, bool visible, Action<bool> setVisible,
        RenderFragment content, RenderFragment footer)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxDialog>(0);
        builder.AddComponentParameter(1, "Title", title);
        builder.AddComponentParameter(2, "Visible", visible);
        builder.AddComponentParameter(3, "VisibleChanged", EventCallback.Factory.Create<bool>(this, setVisible));
        builder.AddAttribute(4, "ChildContent", content);
        builder.AddAttribute(5, "Footer", footer);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Manual two-way binding: Value supplies the current text and ValueChanged writes edits back
    /// through setValue, which also rerenders this page.
    /// </summary>
    private void AddInput(RenderTreeBuilder builder, int sequence, string label, string placeholder, string value,
        Action<string> setValue)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxInput>(0);
        builder.AddComponentParameter(1, "Label", label);
        builder.AddComponentParameter(2, "Placeholder", placeholder);
        builder.AddComponentParameter(3, "Value", value);
        builder.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<string>(this, setValue));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// The options are passed as params, so callers can list tuples inline or pass an array such as
    /// ThemeOptions. Every loop pass reuses the same sequence numbers, which Blazor permits, and
    /// the items are matched by position.
    /// </summary>
    private void AddSelect(RenderTreeBuilder builder, int sequence, string label, string value, Action<string> setValue,
        params (string Value, string Text)[] options)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxSelect<string>>(0);
        builder.AddComponentParameter(1, "Label", label);
        builder.AddComponentParameter(2, "Value", value);
        builder.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<string>(this, setValue));
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(items =>
        {
            foreach (var option in options)
            {
                items.OpenComponent<SxOption>(0);
                items.AddComponentParameter(1, "Value", option.Value);
                items.AddComponentParameter(2, "ChildContent", (RenderFragment)(text => text.AddContent(0, option.Text)));
                items.CloseComponent();
            }
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Always lays content out in two columns with a medium gap.
    /// </summary>
    private static void AddGrid(RenderTreeBuilder builder, int sequence, RenderFragment content)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxGrid>(0);
        builder.AddComponentParameter(1, "Columns", "2");
        builder.AddComponentParameter(2, "Gap", ControlSize.Medium);
        builder.AddAttribute(3, "ChildContent", content);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Optional parameters are emitted only when supplied, so the stack's own defaults apply
    /// otherwise. Each parameter has a fixed sequence number, so leaving one out does not shift the
    /// others.
    /// </summary>
    private static void AddStack(RenderTreeBuilder builder, int sequence, StackOrientation orientation, ControlSize gap,
        RenderFragment content, VerticalAlignment? verticalAlignment = null,
        HorizontalAlignment? horizontalAlignment = null, string? style = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", orientation);
        builder.AddComponentParameter(2, "Gap", gap);
        if (verticalAlignment.HasValue)
        {
            builder.AddComponentParameter(3, "VerticalAlignment", verticalAlignment.Value);
        }
        if (horizontalAlignment.HasValue)
        {
            builder.AddComponentParameter(4, "HorizontalAlignment", horizontalAlignment.Value);
        }
        if (style != null)
        {
            builder.AddComponentParameter(5, "Style", style);
        }
        builder.AddAttribute(6, "ChildContent", content);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Wraps plain text in a fragment and delegates to the fragment overload. A null text adds no
    /// content.
    /// </summary>
    private static void AddText(RenderTreeBuilder builder, int sequence, TypographyVariant? variant, string? text,
        string? style = null) =>
        AddText(builder, sequence, variant, content => content.AddContent(0, text), style);

    private static void AddText(RenderTreeBuilder builder, int sequence, TypographyVariant? variant,
        RenderFragment content, string? style = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxTypography>(0);
        if (variant.HasValue)
        {
            builder.AddComponentParameter(1, "Variant", variant.Value);
        }
        if (style != null)
        {
            builder.AddComponentParameter(2, "Style", style);
        }
        builder.AddAttribute(3, "ChildContent", content);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Size and style are added only when given, leaving the icon's defaults in place.
    /// </summary>
    private static void AddIcon(RenderTreeBuilder builder, int sequence, string name, string? style = null,
        IconSize? size = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxIcon>(0);
        builder.AddComponentParameter(1, "Name", name);
        if (size.HasValue)
        {
            builder.AddComponentParameter(2, "Size", size.Value);
        }
        if (style != null)
        {
            builder.AddComponentParameter(3, "Style", style);
        }
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// A null size leaves the button's default size, which the dialog footers rely on.
    /// </summary>
    private static void AddButton(RenderTreeBuilder builder, int sequence, ButtonAppearance appearance,
        ControlSize? size, EventCallback<MouseEventArgs> onClick, RenderFragment content, string? style = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxButton>(0);
        builder.AddComponentParameter(1, "Appearance", appearance);
        if (size.HasValue)
        {
            builder.AddComponentParameter(2, "Size", size.Value);
        }
        builder.AddComponentParameter(3, "OnClick", onClick);
        if (style != null)
        {
            builder.AddComponentParameter(4, "Style", style);
        }
        builder.AddAttribute(5, "ChildContent", content);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    private static void AddBadge(RenderTreeBuilder builder, int sequence, BadgeAppearance appearance, string text)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxBadge>(0);
        builder.AddComponentParameter(1, "Appearance", appearance);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(badge => badge.AddContent(0, text)));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    private static void AddProgressRing(RenderTreeBuilder builder, int sequence)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxProgressRing>(0);
        builder.AddComponentParameter(1, "Size", ControlSize.Small);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// The grid calls the RenderFragment&lt;SharedProfile&gt; once per row to build that row's
    /// cell.
    /// </summary>
    private static void AddTemplateColumn(RenderTreeBuilder builder, int sequence, string title, string width,
        RenderFragment<SharedProfile> content)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxTemplateColumn<SharedProfile>>(0);
        builder.AddComponentParameter(1, "Title", title);
        builder.AddComponentParameter(2, "Width", width);
        builder.AddAttribute(3, "ChildContent", content);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Takes an expression tree rather than a delegate so the column can read the value and also
    /// know which property it refers to. This is why System.Linq.Expressions is imported, and every
    /// property column is sortable.
    /// </summary>
    private static void AddPropertyColumn(RenderTreeBuilder builder, int sequence,
        Expression<Func<SharedProfile, string>> property, string title)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxPropertyColumn<SharedProfile, string>>(0);
        builder.AddComponentParameter(1, "Property", property);
        builder.AddComponentParameter(2, "Title", title);
        builder.AddComponentParameter(3, "Sortable", true);
        builder.CloseComponent();
        builder.CloseRegion();
    }
}
