/*
 * Renders an administrators' grid of SharedProfile records by building the whole render tree by
 * hand. The grid is gated by an auth guard that requires the "admin" role. Profiles enter through
 * AdminService.GetAllProfilesAsync into _profiles, and FilteredProfiles derives the visible subset
 * from _searchText each time the tree is built. Row buttons copy a profile into page fields and
 * open one of two dialogs, which are rendered at the end of the tree; saving or deleting calls the
 * admin service and then reloads the list. OnInitializedAsync subscribes to CurrentUser.Changed
 * and AdminService.ProfilesChanged so the list follows login and data changes, and Dispose removes
 * both handlers.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Components.Identity;
using BrinoRex.Core.Identity;
using BrinoRex.Identity;
using BrinoRex.Identity.Admin;

namespace BrinoRex.Workbench.Pages.Identity;

/// <summary>
/// Admin page for managing SharedProfile records.
/// </summary>
[Route("/identity/shared-profile-admin")]
[Route("/admin/shared-profiles")]
public class SharedProfileAdminPage : ComponentBase, IDisposable
{
    /// <summary>
    /// The three services are injected by the framework before OnInitializedAsync runs, so the
    /// default! placeholders are replaced before any method here reads them.
    /// </summary>
    [Inject] private ISharedProfileAdminService AdminService { get; set; } = default!;
    [Inject] private IIdentityService IdentityService { get; set; } = default!;
    [Inject] private ICurrentUser CurrentUser { get; set; } = default!;

    /// <summary>
    /// Holds the last full result of GetAllProfilesAsync. It is replaced as a whole on each load,
    /// never edited in place, and cleared when the user stops being an admin.
    /// </summary>
    private List<SharedProfile> _profiles = new();
    /// <summary>
    /// Starts as true so the first render shows the spinner instead of an empty grid while
    /// OnInitializedAsync is still deciding whether to load.
    /// </summary>
    private bool _loading = true;
    /// <summary>
    /// Bound to the search box. A blank or whitespace-only value turns filtering off.
    /// </summary>
    private string _searchText = "";

    /// <summary>
    /// Recomputed on every read. It is read twice per render, once for the grid and once for the
    /// count caption. A blank search returns the _profiles instance itself; otherwise it builds a
    /// new list of profiles whose UserId or DisplayName contains the text, ignoring case. For
    /// example, "ali" matches UserId "user-ALI" or DisplayName "Alice". The == true comparison
    /// makes a null field count as no match instead of throwing.
    /// </summary>
    private List<SharedProfile> FilteredProfiles =>
        string.IsNullOrWhiteSpace(_searchText)
            ? _profiles
            : _profiles.Where(p =>
                (p.UserId?.Contains(_searchText, StringComparison.OrdinalIgnoreCase) == true) ||
                (p.DisplayName?.Contains(_searchText, StringComparison.OrdinalIgnoreCase) == true)
            ).ToList();

    /// <summary>
    /// Lays out the page as a header, then a filling section and box that hold the role guard, then
    /// the two dialogs. The dialogs are emitted at the top level after the section, so they are
    /// siblings of the guarded content and their visibility depends only on the _editDialogOpen and
    /// _deleteDialogOpen fields.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SharedProfile Admin");
        builder.AddComponentParameter(2, "Description", "Manage all users' shared profiles across the system.");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(8);
            section.AddComponentParameter(9, "Fill", true);
            section.AddComponentParameter(10, "PaddingSize", ControlSize.Medium);
            section.AddComponentParameter(11, "EnableSafeArea", false);
            section.AddAttribute(12, "ChildContent", (RenderFragment)(box =>
            {
                // The guard receives both fragments below; which one appears is decided inside
                // SxAuthGuard from the Roles list given here.
                box.OpenComponent<SxAuthGuard>(13);
                // This role string must stay identical to the "admin" checks in OnInitializedAsync
                // and OnUserChanged. Otherwise the guard could show the grid while the page never
                // loads data for it, or the reverse.
                box.AddComponentParameter(14, "Roles", new[] { "admin" });
                box.AddComponentParameter(15, "RedirectToLogin", false);
                box.AddAttribute(16, "ChildContent", (RenderFragment)BuildAdminContent);
                box.AddAttribute(164, "UnauthorizedContent", (RenderFragment)BuildUnauthorizedContent);
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();

        BuildEditDialog(builder);
        BuildDeleteDialog(builder);
    }

    /// <summary>
    /// Builds the guarded card: a header row with the title and a Refresh button, and a body that
    /// is either a loading row or the search box, grid and count caption.
    /// </summary>
    private void BuildAdminContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxStack>(17);
        builder.AddComponentParameter(18, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(19, "Gap", ControlSize.Large);
        builder.AddAttribute(20, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxCard>(21);
            stack.AddAttribute(22, "Header", (RenderFragment)(header =>
            {
                header.OpenComponent<SxStack>(23);
                header.AddComponentParameter(24, "Orientation", StackOrientation.Horizontal);
                header.AddComponentParameter(25, "Gap", ControlSize.Medium);
                header.AddComponentParameter(26, "VerticalAlignment", VerticalAlignment.Center);
                header.AddComponentParameter(27, "Style", "width: 100%;");
                header.AddAttribute(28, "ChildContent", (RenderFragment)(row =>
                {
                    row.OpenComponent<SxTypography>(29);
                    row.AddComponentParameter(30, "Variant", TypographyVariant.Title3);
                    row.AddComponentParameter(31, "Style", "flex: 1;");
                    row.AddAttribute(32, "ChildContent", (RenderFragment)(text => text.AddContent(33, "All Profiles")));
                    row.CloseComponent();

                    row.OpenComponent<SxButton>(35);
                    row.AddComponentParameter(36, "Appearance", ButtonAppearance.Outline);
                    row.AddComponentParameter(37, "Size", ControlSize.Small);
                    // Refresh calls LoadProfiles directly. Because the callback is created with
                    // this as receiver, the page re-renders again once the returned task
                    // completes.
                    row.AddComponentParameter(38, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, LoadProfiles));
                    row.AddAttribute(39, "ChildContent", (RenderFragment)(button =>
                    {
                        button.OpenComponent<SxIcon>(40);
                        button.AddComponentParameter(41, "Name", "arrows-rotate");
                        button.CloseComponent();
                        button.AddMarkupContent(42, " Refresh");
                    }));
                    row.CloseComponent();
                }));
                header.CloseComponent();
            }));
            stack.AddAttribute(43, "ChildContent", (RenderFragment)(body =>
            {
                // While a load is in progress, only the spinner row is emitted. The return skips
                // the search box, grid and caption, so they disappear until _profiles holds the
                // new result.
                if (_loading)
                {
                    body.OpenComponent<SxStack>(44);
                    body.AddComponentParameter(45, "Orientation", StackOrientation.Horizontal);
                    body.AddComponentParameter(46, "Gap", ControlSize.Small);
                    body.AddComponentParameter(47, "VerticalAlignment", VerticalAlignment.Center);
                    body.AddAttribute(48, "ChildContent", (RenderFragment)(loading =>
                    {
                        loading.OpenComponent<SxProgressRing>(49);
                        loading.AddComponentParameter(50, "Size", ControlSize.Small);
                        loading.CloseComponent();

                        loading.OpenComponent<SxTypography>(52);
                        loading.AddAttribute(53, "ChildContent", (RenderFragment)(text => text.AddContent(54, "Loading profiles...")));
                        loading.CloseComponent();
                    }));
                    body.CloseComponent();
                    return;
                }

                body.OpenComponent<SxStack>(55);
                body.AddComponentParameter(56, "Orientation", StackOrientation.Vertical);
                body.AddComponentParameter(57, "Gap", ControlSize.Medium);
                body.AddAttribute(58, "ChildContent", (RenderFragment)(list =>
                {
                    list.OpenComponent<SxSearch>(59);
                    list.AddComponentParameter(60, "Placeholder", "Search by user ID or display name...");
                    list.AddComponentParameter(61, "Style", "max-width: 400px;");
                    // Two-way binding: the value goes in here, and the callback on the next line
                    // writes the typed text back into _searchText. The resulting re-render
                    // recomputes FilteredProfiles, so filtering follows each change the search
                    // component reports.
                    list.AddComponentParameter(62, "Value", _searchText);
                    list.AddComponentParameter(63, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _searchText = value));
                    list.CloseComponent();

                    list.OpenComponent<SxDataGrid<SharedProfile>>(65);
                    // The in-memory filtered list is wrapped with AsQueryable because the grid
                    // takes an IQueryable. Any sorting the grid applies therefore runs over this
                    // already filtered snapshot.
                    list.AddComponentParameter(66, "Items", FilteredProfiles.AsQueryable());
                    list.AddComponentParameter(67, "ShowHover", true);
                    list.AddComponentParameter(68, "RowSize", DataGridRowSize.Medium);
                    list.AddComponentParameter(69, "Style", "min-height: 200px;");
                    // EmptyContent appears when the filtered list has no rows. That covers both an
                    // empty system and a search that matches nothing.
                    list.AddAttribute(70, "EmptyContent", (RenderFragment)BuildEmptyContent);
                    list.AddAttribute(85, "ChildContent", (RenderFragment)BuildGridColumns);
                    list.CloseComponent();

                    list.OpenComponent<SxTypography>(156);
                    list.AddComponentParameter(157, "Variant", TypographyVariant.Caption1);
                    // Shows the filtered count against the full count. For example, 10 loaded
                    // profiles with a search matching 3 reads "Showing 3 of 10 profiles".
                    list.AddAttribute(158, "ChildContent", (RenderFragment)(text =>
                    {
                        text.AddMarkupContent(159, "Showing ");
                        text.AddContent(160, FilteredProfiles.Count);
                        text.AddContent(161, " of ");
                        text.AddContent(162, _profiles.Count);
                        text.AddMarkupContent(163, " profiles");
                    }));
                    list.CloseComponent();
                }));
                body.CloseComponent();
            }));
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Placeholder shown inside the grid when it has no rows to display.
    /// </summary>
    private void BuildEmptyContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxStack>(71);
        builder.AddComponentParameter(72, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(73, "Gap", ControlSize.Small);
        builder.AddComponentParameter(74, "HorizontalAlignment", HorizontalAlignment.Center);
        builder.AddComponentParameter(75, "Style", "padding: 2rem;");
        builder.AddAttribute(76, "ChildContent", (RenderFragment)(empty =>
        {
            empty.OpenComponent<SxIcon>(77);
            empty.AddComponentParameter(78, "Name", "users");
            empty.AddComponentParameter(79, "Style", "font-size: 2rem; color: var(--sx-colorNeutralForeground3);");
            empty.CloseComponent();

            empty.OpenComponent<SxTypography>(81);
            empty.AddComponentParameter(82, "Variant", TypographyVariant.Body1);
            empty.AddAttribute(83, "ChildContent", (RenderFragment)(text => text.AddContent(84, "No profiles found.")));
            empty.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Declares the grid columns in display order: avatar, User ID, Display Name, Language, Theme,
    /// Updated, and the edit and delete actions. Template columns receive each row's SharedProfile
    /// through a RenderFragment&lt;SharedProfile&gt;.
    /// </summary>
    private void BuildGridColumns(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxTemplateColumn<SharedProfile>>(86);
        builder.AddComponentParameter(87, "Title", "");
        builder.AddComponentParameter(88, "Width", "50px");
        // The avatar gets both the URL and the display name, so the avatar component has the name
        // available alongside the image source.
        builder.AddAttribute(89, "ChildContent", (RenderFragment<SharedProfile>)(profile => cell =>
        {
            cell.OpenComponent<SxAvatar>(90);
            cell.AddComponentParameter(91, "Src", profile.AvatarUrl);
            cell.AddComponentParameter(92, "Name", profile.DisplayName);
            cell.AddComponentParameter(93, "Size", ControlSize.Small);
            cell.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<SxPropertyColumn<SharedProfile, string>>(95);
        // The property columns use expressions rather than delegates, so the grid can read the
        // member to display it and to sort by it when Sortable is set.
        builder.AddComponentParameter(96, "Property", (Expression<Func<SharedProfile, string>>)(p => p.UserId));
        builder.AddComponentParameter(97, "Title", "User ID");
        builder.AddComponentParameter(98, "Sortable", (bool?)true);
        builder.CloseComponent();

        builder.OpenComponent<SxPropertyColumn<SharedProfile, string>>(100);
        builder.AddComponentParameter(101, "Property", (Expression<Func<SharedProfile, string>>)(p => p.DisplayName));
        builder.AddComponentParameter(102, "Title", "Display Name");
        builder.AddComponentParameter(103, "Sortable", (bool?)true);
        builder.CloseComponent();

        builder.OpenComponent<SxTemplateColumn<SharedProfile>>(105);
        builder.AddComponentParameter(106, "Title", "Language");
        builder.AddComponentParameter(107, "Width", "120px");
        builder.AddAttribute(108, "ChildContent", (RenderFragment<SharedProfile>)(profile => cell =>
        {
            cell.OpenComponent<SxBadge>(109);
            cell.AddComponentParameter(110, "Appearance", BadgeAppearance.Ghost);
            // A null language is shown as "-" so the badge is never empty.
            cell.AddAttribute(111, "ChildContent", (RenderFragment)(text => text.AddContent(112, profile.PreferredLanguage ?? "-")));
            cell.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<SxTemplateColumn<SharedProfile>>(114);
        builder.AddComponentParameter(115, "Title", "Theme");
        builder.AddComponentParameter(116, "Width", "100px");
        builder.AddAttribute(117, "ChildContent", (RenderFragment<SharedProfile>)(profile => cell =>
        {
            cell.OpenComponent<SxBadge>(118);
            // The badge style follows the stored theme value through GetThemeBadgeAppearance,
            // while the text shows the raw value, or "-" for null.
            cell.AddComponentParameter(119, "Appearance", GetThemeBadgeAppearance(profile.ThemePreference));
            cell.AddAttribute(120, "ChildContent", (RenderFragment)(text => text.AddContent(121, profile.ThemePreference ?? "-")));
            cell.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<SxTemplateColumn<SharedProfile>>(123);
        builder.AddComponentParameter(124, "Title", "Updated");
        builder.AddComponentParameter(125, "Width", "180px");
        builder.AddAttribute(126, "ChildContent", (RenderFragment<SharedProfile>)(profile => cell =>
        {
            cell.OpenComponent<SxTypography>(127);
            cell.AddComponentParameter(128, "Variant", TypographyVariant.Caption1);
            // The "g" format gives the current culture's short date and short time pattern, so the
            // text depends on the browser culture.
            cell.AddAttribute(129, "ChildContent", (RenderFragment)(text => text.AddContent(130, profile.UpdatedAt.ToString("g"))));
            cell.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<SxTemplateColumn<SharedProfile>>(132);
        builder.AddComponentParameter(133, "Title", "");
        builder.AddComponentParameter(134, "Width", "100px");
        builder.AddAttribute(135, "ChildContent", (RenderFragment<SharedProfile>)(profile => cell =>
        {
            cell.OpenComponent<SxStack>(136);
            cell.AddComponentParameter(137, "Orientation", StackOrientation.Horizontal);
            cell.AddComponentParameter(138, "Gap", ControlSize.Small);
            cell.AddAttribute(139, "ChildContent", (RenderFragment)(actions =>
            {
                actions.OpenComponent<SxButton>(140);
                actions.AddComponentParameter(141, "Appearance", ButtonAppearance.Transparent);
                actions.AddComponentParameter(142, "Size", ControlSize.Small);
                // Each lambda captures its own row's profile, so the pen button edits that row and
                // the trash button on the next button targets that same row. Both only set page
                // fields and open a dialog; nothing is saved or deleted on this click.
                actions.AddComponentParameter(143, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EditProfile(profile)));
                actions.AddAttribute(144, "ChildContent", (RenderFragment)(icon =>
                {
                    icon.OpenComponent<SxIcon>(145);
                    icon.AddComponentParameter(146, "Name", "pen");
                    icon.CloseComponent();
                }));
                actions.CloseComponent();

                actions.OpenComponent<SxButton>(148);
                actions.AddComponentParameter(149, "Appearance", ButtonAppearance.Transparent);
                actions.AddComponentParameter(150, "Size", ControlSize.Small);
                actions.AddComponentParameter(151, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ConfirmDelete(profile)));
                actions.AddAttribute(152, "ChildContent", (RenderFragment)(icon =>
                {
                    icon.OpenComponent<SxIcon>(153);
                    icon.AddComponentParameter(154, "Name", "trash");
                    icon.CloseComponent();
                }));
                actions.CloseComponent();
            }));
            cell.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Fallback content for the guard. It picks between a login prompt for anonymous users and an
    /// access-denied panel that lists the user's current roles.
    /// </summary>
    private void BuildUnauthorizedContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxStack>(165);
        builder.AddComponentParameter(166, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(167, "Gap", ControlSize.Large);
        builder.AddComponentParameter(168, "HorizontalAlignment", HorizontalAlignment.Center);
        builder.AddComponentParameter(169, "Style", "padding: 4rem 2rem;");
        builder.AddAttribute(170, "ChildContent", (RenderFragment)(content =>
        {
            // An unauthenticated user gets the lock, the message and a Login button. The return
            // keeps the access-denied panel from being emitted below it.
            if (!CurrentUser.IsAuthenticated)
            {
                content.OpenComponent<SxIcon>(171);
                content.AddComponentParameter(172, "Name", "lock");
                content.AddComponentParameter(173, "Style", "font-size: 4rem; color: var(--sx-colorNeutralForeground3);");
                content.CloseComponent();

                content.OpenComponent<SxTypography>(175);
                content.AddComponentParameter(176, "Variant", TypographyVariant.Title3);
                content.AddAttribute(177, "ChildContent", (RenderFragment)(text => text.AddContent(178, "Authentication Required")));
                content.CloseComponent();

                content.OpenComponent<SxTypography>(180);
                content.AddComponentParameter(181, "Variant", TypographyVariant.Body1);
                content.AddComponentParameter(182, "Style", "color: var(--sx-colorNeutralForeground2);");
                content.AddAttribute(183, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(184, "Please login to access the admin panel.")));
                content.CloseComponent();

                content.OpenComponent<SxButton>(186);
                content.AddComponentParameter(187, "Appearance", ButtonAppearance.Primary);
                // HandleLogin starts the identity service's login flow. When the user comes back
                // signed in, CurrentUser.Changed drives OnUserChanged to load the data.
                content.AddComponentParameter(188, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleLogin));
                content.AddAttribute(189, "ChildContent", (RenderFragment)(button =>
                {
                    button.OpenComponent<SxIcon>(190);
                    button.AddComponentParameter(191, "Name", "arrow-right-to-bracket");
                    button.CloseComponent();
                    button.AddMarkupContent(192, " Login");
                }));
                content.CloseComponent();
                return;
            }

            content.OpenComponent<SxIcon>(193);
            content.AddComponentParameter(194, "Name", "shield-xmark");
            content.AddComponentParameter(195, "Style", "font-size: 4rem; color: var(--sx-colorPaletteDarkOrangeForeground1);");
            content.CloseComponent();

            content.OpenComponent<SxTypography>(197);
            content.AddComponentParameter(198, "Variant", TypographyVariant.Title3);
            content.AddAttribute(199, "ChildContent", (RenderFragment)(text => text.AddContent(200, "Access Denied")));
            content.CloseComponent();

            content.OpenComponent<SxTypography>(202);
            content.AddComponentParameter(203, "Variant", TypographyVariant.Body1);
            content.AddComponentParameter(204, "Style", "color: var(--sx-colorNeutralForeground2);");
            content.AddAttribute(205, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(206, "You don't have permission to access this page. Admin role is required.")));
            content.CloseComponent();

            content.OpenComponent<SxStack>(208);
            content.AddComponentParameter(209, "Orientation", StackOrientation.Horizontal);
            content.AddComponentParameter(210, "Gap", ControlSize.Small);
            content.AddComponentParameter(211, "VerticalAlignment", VerticalAlignment.Center);
            content.AddAttribute(212, "ChildContent", (RenderFragment)(roles =>
            {
                roles.OpenComponent<SxTypography>(213);
                roles.AddComponentParameter(214, "Variant", TypographyVariant.Caption1);
                roles.AddAttribute(215, "ChildContent", (RenderFragment)(text => text.AddContent(216, "Your roles:")));
                roles.CloseComponent();

                // One badge per role the signed-in user holds. With no roles, only the "Your
                // roles:" label is rendered.
                foreach (var role in CurrentUser.Roles)
                {
                    roles.OpenComponent<SxBadge>(217);
                    roles.AddComponentParameter(218, "Appearance", BadgeAppearance.Ghost);
                    roles.AddAttribute(219, "ChildContent", (RenderFragment)(text => text.AddContent(220, role)));
                    roles.CloseComponent();
                }
            }));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// The dialog's Open state is bound to _editDialogOpen, and OpenChanged writes back when the
    /// dialog closes itself. The form is built only while _editingProfile is set, which EditProfile
    /// does before opening the dialog.
    /// </summary>
    private void BuildEditDialog(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxDialog>(222);
        builder.AddComponentParameter(223, "Title", "Edit Profile");
        builder.AddComponentParameter(224, "Open", _editDialogOpen);
        builder.AddComponentParameter(225, "OpenChanged", EventCallback.Factory.Create<bool>(this, value => _editDialogOpen = value));
        builder.AddAttribute(226, "ChildContent", (RenderFragment)(dialog =>
        {
            dialog.OpenElement(227, "Body");
            if (_editingProfile != null)
            {
                dialog.OpenComponent<SxStack>(228);
                dialog.AddComponentParameter(229, "Orientation", StackOrientation.Vertical);
                dialog.AddComponentParameter(230, "Gap", ControlSize.Medium);
                dialog.AddAttribute(231, "ChildContent", (RenderFragment)(form =>
                {
                    form.OpenComponent<SxStack>(232);
                    form.AddComponentParameter(233, "Orientation", StackOrientation.Horizontal);
                    form.AddComponentParameter(234, "Gap", ControlSize.Medium);
                    form.AddComponentParameter(235, "VerticalAlignment", VerticalAlignment.Center);
                    form.AddAttribute(236, "ChildContent", (RenderFragment)(identity =>
                    {
                        identity.OpenComponent<SxAvatar>(237);
                        // The preview reads the edit fields rather than the stored profile, so it
                        // changes as the URL and name inputs change, before anything is saved.
                        identity.AddComponentParameter(238, "Src", _editAvatarUrl);
                        identity.AddComponentParameter(239, "Name", _editDisplayName);
                        identity.AddComponentParameter(240, "Size", ControlSize.Large);
                        identity.CloseComponent();

                        identity.OpenComponent<SxStack>(242);
                        identity.AddComponentParameter(243, "Orientation", StackOrientation.Vertical);
                        identity.AddComponentParameter(244, "Gap", ControlSize.None);
                        identity.AddAttribute(245, "ChildContent", (RenderFragment)(userId =>
                        {
                            userId.OpenComponent<SxTypography>(246);
                            userId.AddComponentParameter(247, "Variant", TypographyVariant.Caption1);
                            userId.AddAttribute(248, "ChildContent", (RenderFragment)(text => text.AddContent(249, "User ID")));
                            userId.CloseComponent();

                            userId.OpenComponent<SxTypography>(251);
                            userId.AddComponentParameter(252, "Variant", TypographyVariant.Body1Strong);
                            // The user ID is shown as plain text, not as an input, because it is
                            // the key SaveEditingProfile passes to PatchProfileAsync.
                            userId.AddAttribute(253, "ChildContent", (RenderFragment)(text => text.AddContent(254, _editingProfile.UserId)));
                            userId.CloseComponent();
                        }));
                        identity.CloseComponent();
                    }));
                    form.CloseComponent();

                    form.OpenComponent<SxGrid>(256);
                    form.AddComponentParameter(257, "Columns", "2");
                    form.AddComponentParameter(258, "Gap", (ControlSize?)ControlSize.Medium);
                    form.AddAttribute(259, "ChildContent", (RenderFragment)BuildEditFields);
                    form.CloseComponent();
                }));
                dialog.CloseComponent();
            }
            dialog.CloseElement();

            dialog.OpenElement(379, "Actions");
            dialog.OpenComponent<SxButton>(380);
            dialog.AddComponentParameter(381, "Appearance", ButtonAppearance.Outline);
            // Cancel only closes the dialog. The edit fields keep their values until the next
            // EditProfile call overwrites all of them.
            dialog.AddComponentParameter(382, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _editDialogOpen = false));
            dialog.AddAttribute(383, "ChildContent", (RenderFragment)(button => button.AddMarkupContent(384, "Cancel")));
            dialog.CloseComponent();

            dialog.OpenComponent<SxButton>(386);
            dialog.AddComponentParameter(387, "Appearance", ButtonAppearance.Primary);
            dialog.AddComponentParameter(388, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, SaveEditingProfile));
            dialog.AddAttribute(389, "ChildContent", (RenderFragment)(button =>
            {
                button.OpenComponent<SxIcon>(390);
                button.AddComponentParameter(391, "Name", "floppy-disk");
                button.CloseComponent();
                button.AddMarkupContent(392, " Save Changes");
            }));
            dialog.CloseComponent();
            dialog.CloseElement();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds the five editable inputs inside the two-column grid. Each one reads its _edit field
    /// and writes changes back through its ValueChanged callback, so SaveEditingProfile can send
    /// those fields without touching the original row.
    /// </summary>
    private void BuildEditFields(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxInput>(260);
        builder.AddComponentParameter(261, "Label", "Display Name");
        builder.AddComponentParameter(262, "Placeholder", "Enter display name");
        builder.AddComponentParameter(263, "Value", _editDisplayName);
        builder.AddComponentParameter(264, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _editDisplayName = value));
        builder.CloseComponent();

        builder.OpenComponent<SxInput>(266);
        builder.AddComponentParameter(267, "Label", "Avatar URL");
        builder.AddComponentParameter(268, "Placeholder", "Enter avatar URL");
        builder.AddComponentParameter(269, "Value", _editAvatarUrl);
        builder.AddComponentParameter(270, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _editAvatarUrl = value));
        builder.CloseComponent();

        builder.OpenComponent<SxSelect<string>>(272);
        builder.AddComponentParameter(273, "Label", "Preferred Language");
        builder.AddComponentParameter(274, "Value", _editPreferredLanguage);
        builder.AddComponentParameter(275, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _editPreferredLanguage = value));
        builder.AddComponentParameter(276, "ChildContent", (RenderFragment)(items =>
        {
            // The fallback "en-US" used in EditProfile is one of these options, so a profile with
            // no language opens with a listed choice selected.
            AddSelectItem(items, 277, "en-US", "English (US)");
            AddSelectItem(items, 281, "zh-CN", "Chinese (Simplified)");
            AddSelectItem(items, 285, "zh-TW", "Chinese (Traditional)");
            AddSelectItem(items, 289, "ja-JP", "Japanese");
            AddSelectItem(items, 293, "ko-KR", "Korean");
            AddSelectItem(items, 297, "de-DE", "German");
            AddSelectItem(items, 301, "fr-FR", "French");
            AddSelectItem(items, 305, "es-ES", "Spanish");
        }));
        builder.CloseComponent();

        builder.OpenComponent<SxSelect<string>>(309);
        builder.AddComponentParameter(310, "Label", "Theme Preference");
        builder.AddComponentParameter(311, "Value", _editThemePreference);
        builder.AddComponentParameter(312, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _editThemePreference = value));
        builder.AddComponentParameter(313, "ChildContent", (RenderFragment)(items =>
        {
            // These values match the cases in GetThemeBadgeAppearance: "dark" and "light" get
            // their own badge style, and "system" falls to the default.
            AddSelectItem(items, 314, "system", "System Default");
            AddSelectItem(items, 318, "light", "Light");
            AddSelectItem(items, 322, "dark", "Dark");
        }));
        builder.CloseComponent();

        builder.OpenComponent<SxSelect<string>>(326);
        builder.AddComponentParameter(327, "Label", "Timezone");
        builder.AddComponentParameter(328, "Value", _editTimezone);
        builder.AddComponentParameter(329, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _editTimezone = value));
        builder.AddComponentParameter(330, "ChildContent", (RenderFragment)(items =>
        {
            // The option values are IANA time zone identifiers. "UTC" is also the fallback
            // EditProfile uses when a profile has none.
            AddSelectItem(items, 331, "UTC", "UTC");
            AddSelectItem(items, 335, "America/New_York", "Eastern Time (US)");
            AddSelectItem(items, 339, "America/Chicago", "Central Time (US)");
            AddSelectItem(items, 343, "America/Denver", "Mountain Time (US)");
            AddSelectItem(items, 347, "America/Los_Angeles", "Pacific Time (US)");
            AddSelectItem(items, 351, "Europe/London", "London");
            AddSelectItem(items, 355, "Europe/Paris", "Paris");
            AddSelectItem(items, 359, "Europe/Berlin", "Berlin");
            AddSelectItem(items, 363, "Asia/Shanghai", "Shanghai");
            AddSelectItem(items, 367, "Asia/Tokyo", "Tokyo");
            AddSelectItem(items, 371, "Asia/Seoul", "Seoul");
            AddSelectItem(items, 375, "Australia/Sydney", "Sydney");
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Each call uses three sequence numbers: sequence, sequence + 1 and sequence + 2. That is why
    /// callers space their bases four apart, as in 277, 281, 285, which keeps every item distinct
    /// within its fragment.
    /// </summary>
    private static void AddSelectItem(RenderTreeBuilder builder, int sequence, string value, string text)
    {
        builder.OpenComponent<SxOption>(sequence);
        builder.AddComponentParameter(sequence + 1, "Value", value);
        builder.AddComponentParameter(sequence + 2, "ChildContent", (RenderFragment)(b => b.AddContent(0, text)));
        builder.CloseComponent();
    }

    /// <summary>
    /// Confirmation dialog bound to _deleteDialogOpen in the same way as the edit dialog. The body
    /// is always built, even before a profile is chosen.
    /// </summary>
    private void BuildDeleteDialog(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxDialog>(394);
        builder.AddComponentParameter(395, "Title", "Delete Profile");
        builder.AddComponentParameter(396, "Open", _deleteDialogOpen);
        builder.AddComponentParameter(397, "OpenChanged", EventCallback.Factory.Create<bool>(this, value => _deleteDialogOpen = value));
        builder.AddAttribute(398, "ChildContent", (RenderFragment)(dialog =>
        {
            dialog.OpenElement(399, "Body");
            dialog.OpenComponent<SxStack>(400);
            dialog.AddComponentParameter(401, "Orientation", StackOrientation.Vertical);
            dialog.AddComponentParameter(402, "Gap", ControlSize.Medium);
            dialog.AddAttribute(403, "ChildContent", (RenderFragment)(body =>
            {
                body.OpenComponent<SxMessageBar>(404);
                body.AddComponentParameter(405, "Intent", MessageIntent.Warning);
                body.AddAttribute(406, "ChildContent", (RenderFragment)(message =>
                {
                    message.OpenComponent<SxIcon>(407);
                    message.AddComponentParameter(408, "Name", "triangle-exclamation");
                    message.CloseComponent();
                    message.AddMarkupContent(409, " This action cannot be undone.");
                }));
                body.CloseComponent();

                body.OpenComponent<SxTypography>(411);
                body.AddComponentParameter(412, "Variant", TypographyVariant.Body1);
                body.AddAttribute(413, "ChildContent", (RenderFragment)(text =>
                {
                    text.AddMarkupContent(414, "Are you sure you want to delete the profile for ");
                    text.OpenElement(415, "strong");
                    // The null-conditional reads are needed because this body is built on every
                    // render, including when _deletingProfile is null. In that case both spots
                    // render as empty content.
                    text.AddContent(416, _deletingProfile?.DisplayName);
                    text.CloseElement();
                    text.AddContent(417, " (");
                    text.AddContent(418, _deletingProfile?.UserId);
                    text.AddMarkupContent(419, ")?");
                }));
                body.CloseComponent();
            }));
            dialog.CloseComponent();
            dialog.CloseElement();

            dialog.OpenElement(421, "Actions");
            dialog.OpenComponent<SxButton>(422);
            dialog.AddComponentParameter(423, "Appearance", ButtonAppearance.Outline);
            dialog.AddComponentParameter(424, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _deleteDialogOpen = false));
            dialog.AddAttribute(425, "ChildContent", (RenderFragment)(button => button.AddMarkupContent(426, "Cancel")));
            dialog.CloseComponent();

            dialog.OpenComponent<SxButton>(428);
            dialog.AddComponentParameter(429, "Appearance", ButtonAppearance.Primary);
            // DeleteProfile runs only from this button, so the service call happens only after the
            // user confirms the dialog.
            dialog.AddComponentParameter(430, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, DeleteProfile));
            dialog.AddAttribute(431, "ChildContent", (RenderFragment)(button =>
            {
                button.OpenComponent<SxIcon>(432);
                button.AddComponentParameter(433, "Name", "trash");
                button.CloseComponent();
                button.AddMarkupContent(434, " Delete");
            }));
            dialog.CloseComponent();
            dialog.CloseElement();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Subscribes to both change events first, then loads only for an authenticated admin. The
    /// non-admin path clears _loading so the flag does not stay at its initial true. If admin
    /// rights arrive later, OnUserChanged performs the load.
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
    /// Event handler for user changes. On gaining admin it reloads; otherwise it empties _profiles
    /// so earlier data is not kept for a user without the role. The render is requested through
    /// InvokeAsync because the event may be raised outside the renderer's synchronization context.
    /// </summary>
    private async void OnUserChanged()
    {
        if (CurrentUser.IsAuthenticated && CurrentUser.Roles.Contains("admin"))
        {
            await LoadProfiles();
        }
        else
        {
            _profiles = new();
            _loading = false;
        }
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Reloads the full list whenever the admin service reports a change to profiles, then
    /// re-renders through InvokeAsync for the same reason as OnUserChanged.
    /// </summary>
    private async void OnProfilesChanged()
    {
        await LoadProfiles();
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Sets _loading and re-renders before the await so the spinner is visible during the fetch.
    /// Then it swaps in the whole new list and re-renders again to show the grid. Callers therefore
    /// always see either the old list or the complete new one.
    /// </summary>
    private async Task LoadProfiles()
    {
        _loading = true;
        await InvokeAsync(StateHasChanged);

        _profiles = await AdminService.GetAllProfilesAsync();

        _loading = false;
        await InvokeAsync(StateHasChanged);
    }

    private async Task HandleLogin()
    {
        await IdentityService.LoginAsync();
    }

    /// <summary>
    /// Edit state is kept as separate copies of the profile's fields. Typing in the dialog leaves
    /// the row object in _profiles unchanged until a save and the reload that follows it.
    /// </summary>
    private bool _editDialogOpen;
    private SharedProfile? _editingProfile;
    private string _editDisplayName = "";
    private string _editAvatarUrl = "";
    private string _editPreferredLanguage = "en-US";
    private string _editThemePreference = "system";
    private string _editTimezone = "UTC";

    /// <summary>
    /// Copies the chosen profile into the edit fields before opening the dialog. Null values become
    /// the same defaults the selects offer: empty text for name and avatar, "en-US", "system" and
    /// "UTC".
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
    /// Sends all five fields as one patch keyed by camelCase names, including fields the user did
    /// not change. Closing, clearing and reloading come after the awaited patch, so if
    /// PatchProfileAsync throws, those lines are skipped and the dialog stays open with the user's
    /// entries. The null check covers Save being clicked when no edit is pending.
    /// </summary>
    private async Task SaveEditingProfile()
    {
        if (_editingProfile == null) return;

        var patches = new Dictionary<string, object?>
        {
            ["displayName"] = _editDisplayName,
            ["preferredLanguage"] = _editPreferredLanguage,
            ["themePreference"] = _editThemePreference,
            ["timezone"] = _editTimezone,
            ["avatarUrl"] = _editAvatarUrl
        };

        await AdminService.PatchProfileAsync(_editingProfile.UserId, patches);
        _editDialogOpen = false;
        _editingProfile = null;
        await LoadProfiles();
    }

    /// <summary>
    /// Holds the row awaiting confirmation. It is set by ConfirmDelete and cleared after a
    /// successful delete.
    /// </summary>
    private bool _deleteDialogOpen;
    private SharedProfile? _deletingProfile;

    private void ConfirmDelete(SharedProfile profile)
    {
        _deletingProfile = profile;
        _deleteDialogOpen = true;
    }

    /// <summary>
    /// Deletes by UserId and then closes the dialog, clears the pending row and reloads. As with
    /// saving, a throwing service call skips the cleanup and leaves the dialog open. The null check
    /// makes a click with nothing pending do nothing.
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
    /// Maps the stored theme to a badge style. For example, "dark" gives Tint and "light" gives
    /// Filled, while "system", any other string or null gives Ghost.
    /// </summary>
    private static BadgeAppearance GetThemeBadgeAppearance(string? theme) => theme switch
    {
        "dark" => BadgeAppearance.Tint,
        "light" => BadgeAppearance.Filled,
        _ => BadgeAppearance.Ghost
    };

    /// <summary>
    /// Removes both handlers added in OnInitializedAsync. Without this, CurrentUser and
    /// AdminService would keep references to the page and keep calling its handlers after it is
    /// gone.
    /// </summary>
    public void Dispose()
    {
        CurrentUser.Changed -= OnUserChanged;
        AdminService.ProfilesChanged -= OnProfilesChanged;
    }
}
