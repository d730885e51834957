/*
 * Renders a Blazor page, built by hand through RenderTreeBuilder calls, that shows an identity
 * server's groups as a tree and the members, roles and settings of the selected group. Startup
 * subscribes to user and context events, creates an admin provider only for Keycloak servers,
 * loads the root groups, and restores the last selected group and the splitter position from
 * browser localStorage. Selecting a group loads its members and roles. Expanding a tree node
 * fetches its children and stores them on the group object, where the flattening, lookup and
 * counting helpers then find them. Dialog flags and draft fields are shared between the render
 * methods and the action handlers. The handlers call the provider, then either reload everything
 * or patch the local lists.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Components.Admin;
using BrinoRex.Blazor.Components.Identity;
using static BrinoRex.Blazor.Components.SxTree;
using BrinoRex.Core.Identity;
using BrinoRex.Identity.Admin.Models;
using BrinoRex.Identity.Admin.Providers;
using BrinoRex.Identity.Admin.Services;
using BrinoRex.Workbench.Layout;

namespace BrinoRex.Workbench.Pages.Admin;

/// <summary>
/// Served at /admin/groups inside the admin layout. It implements IDisposable so that the event
/// handlers attached in OnInitializedAsync are detached when the page is torn down.
/// </summary>
[Route("/admin/groups")]
[Layout(typeof(AdminLayout))]
public class AdminGroupsPage : ComponentBase, IDisposable
{
    [Inject] private IJSRuntime JS { get; set; } = null!;
    [Inject] private IAdminProviderFactory ProviderFactory { get; set; } = null!;
    [Inject] private AdminContextService ContextService { get; set; } = null!;
    [Inject] private ICurrentUser CurrentUser { get; set; } = null!;

    /// <summary>
    /// The server chosen in the shared admin context or in the selector. Only a Keycloak server
    /// yields a provider, so any other value leaves the page showing its "select a Keycloak server"
    /// state.
    /// </summary>
    private AdminServer? _selectedServer;
    /// <summary>
    /// Null whenever the server is missing or is not Keycloak. Every action handler returns early
    /// on null, so no server call is made without a provider.
    /// </summary>
    private IAdminProvider? _provider;
    /// <summary>
    /// Root groups as the provider returned them. Nested SubGroups fill in as tree nodes are
    /// expanded, and every lookup, count and parent option walks this structure.
    /// </summary>
    private List<AdminGroup> _groups = [];
    /// <summary>
    /// After a reload this can still point at an object from the previous load, until
    /// RestoreSelectedGroupAsync replaces it with one from the fresh list.
    /// </summary>
    private AdminGroup? _selectedGroup;
    /// <summary>
    /// Derived from _groups by UpdateStats. It must be rebuilt whenever _groups is replaced, or the
    /// tree keeps showing the old nodes.
    /// </summary>
    private List<SxTreeItemData> _groupTreeItems = [];
    /// <summary>
    /// These lists belong to _selectedGroup only. SelectGroup empties them before fetching, so data
    /// from the previous group never appears under a new group's name.
    /// </summary>
    private List<AdminUser> _groupMembers = [];
    private List<AdminRole> _groupRoles = [];
    /// <summary>
    /// True while LoadGroupsAsync runs. In that state the main area shows a progress ring instead
    /// of the tree or the error bar.
    /// </summary>
    private bool _loading;
    /// <summary>
    /// Any non-null message replaces the splitter with an error bar. LoadGroupsAsync clears it at
    /// the start of every reload, so a later successful reload hides an earlier failure.
    /// </summary>
    private string? _error;
    /// <summary>
    /// Used only for in-memory filtering of the member list; it is never sent to the server.
    /// </summary>
    private string _memberSearchText = "";

    /// <summary>
    /// localStorage keys. The first holds the splitter position as text and the second holds the id
    /// of the last selected group.
    /// </summary>
    private const string SplitterStorageKey = "admin-groups-splitter";
    private const string SelectedGroupStorageKey = "admin-groups-selected";
    /// <summary>
    /// The position used when nothing valid is stored. Stored values are clamped to the range 10 to
    /// 40 when they are read back.
    /// </summary>
    private double _splitterPosition = 15;

    /// <summary>
    /// Set by UpdateStats. The first counts every known group at every depth, and the second counts
    /// only the top-level entries of _groups.
    /// </summary>
    private int _totalGroups;
    private int _rootGroups;

    private List<AdminUser> FilteredMembers
    {
        get
        {
            if (string.IsNullOrWhiteSpace(_memberSearchText))
                return _groupMembers;

            return _groupMembers.Where(m =>
                (m.FirstName?.Contains(_memberSearchText, StringComparison.OrdinalIgnoreCase) ?? false) ||
                (m.LastName?.Contains(_memberSearchText, StringComparison.OrdinalIgnoreCase) ?? false) ||
                (m.Email?.Contains(_memberSearchText, StringComparison.OrdinalIgnoreCase) ?? false)
            ).ToList();
        }
    }

    /// <summary>
    /// Each dialog has its own visibility flag. The edit and delete dialogs also keep the group
    /// captured when they were opened, and the save and delete handlers act on that group rather
    /// than on _selectedGroup.
    /// </summary>
    private bool _addGroupDialogOpen;
    private bool _editGroupDialogOpen;
    private AdminGroup? _editingGroup;
    private bool _deleteGroupDialogOpen;
    private AdminGroup? _deletingGroup;
    /// <summary>
    /// Draft values for the add and edit dialogs. An empty parent string means a root group, which
    /// matches the first entry yielded by GetParentOptions.
    /// </summary>
    private string _newGroupName = "";
    private string _newGroupParent = "";
    private string _editGroupName = "";

    /// <summary>
    /// State of the add-member dialog: the search text, the latest results with current members
    /// removed, and the ids ticked so far. The set survives new searches, so a user ticked under
    /// one query stays selected after the text changes.
    /// </summary>
    private bool _addMemberDialogOpen;
    private string _userSearchText = "";
    private List<AdminUser> _availableUsers = [];
    private HashSet<string> _selectedUserIds = [];

    private bool _addRoleDialogOpen;
    private List<RoleSelection> _availableRoles = [];

    /// <summary>
    /// Pairs a role with its checkbox state. The class is mutable so that OnRoleCheckboxChanged can
    /// flip IsSelected in place, and AddRoles later reads the flags.
    /// </summary>
    private class RoleSelection
    {
        public AdminRole Role { get; set; } = new();
        public bool IsSelected { get; set; }
    }

    /// <summary>
    /// The page body is rendered only through the auth guard. The dialogs are rendered after the
    /// guard, outside it, and stay hidden until handlers inside the guarded content set their
    /// flags.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxAuthGuard>(0);
        // Only users holding the admin role see the page content. With RedirectToLogin set to
        // false, other users stay on the page and see the fragment from RenderUnauthorized.
        builder.AddComponentParameter(1, "Roles", new[] { "admin" });
        builder.AddComponentParameter(2, "RedirectToLogin", false);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)RenderPageContent);
        // UnauthorizedContent expects a RenderFragment, so the fragment built by
        // RenderUnauthorized is wrapped with AddContent.
        builder.AddComponentParameter(4, "UnauthorizedContent", (RenderFragment)(unauthorized => unauthorized.AddContent(0, RenderUnauthorized())));
        builder.CloseComponent();

        // Each dialog gets its own region. Its internal sequence numbers can then start at 0
        // without clashing with the guard's numbers or with the other dialogs.
        builder.OpenRegion(5);
        RenderAddGroupDialog(builder);
        builder.CloseRegion();

        builder.OpenRegion(6);
        RenderEditGroupDialog(builder);
        builder.CloseRegion();

        builder.OpenRegion(7);
        RenderDeleteGroupDialog(builder);
        builder.CloseRegion();

        builder.OpenRegion(8);
        RenderAddMemberDialog(builder);
        builder.CloseRegion();

        builder.OpenRegion(9);
        RenderAddRoleDialog(builder);
        builder.CloseRegion();
    }

    /// <summary>
    /// Builds two stacked sections: a banner with an icon, title and subtitle, and a filling
    /// section that hosts RenderGroupsContent.
    /// </summary>
    private void RenderPageContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxSection>(0);
        builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "PaddingSize", ControlSize.Large);
            section.AddComponentParameter(2, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxStack>(0);
                box.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
                box.AddComponentParameter(2, "Gap", ControlSize.Medium);
                box.AddComponentParameter(3, "VerticalAlignment", VerticalAlignment.Center);
                box.AddComponentParameter(4, "ChildContent", (RenderFragment)(stack =>
                {
                    RenderIcon(stack, 0, "users-rectangle", "font-size: 2rem; color: var(--sx-colorBrandForeground1);");
                    stack.OpenElement(1, "div");
                    RenderText(stack, 2, TypographyVariant.Title1, "Group Management");
                    RenderText(stack, 3, TypographyVariant.Body1, "Organize users into groups for easier permission management.");
                    stack.CloseElement();
                }));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();

        // Sequence numbers continue at 4 because these components are siblings of the banner
        // section within the same builder.
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.Large);
        builder.AddComponentParameter(6, "Fill", true);
        builder.AddComponentParameter(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "Fill", true);
            section.AddComponentParameter(2, "PaddingSize", ControlSize.Large);
            section.AddComponentParameter(3, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxStack>(0);
                box.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
                box.AddComponentParameter(2, "Gap", ControlSize.Large);
                box.AddComponentParameter(3, "ChildContent", (RenderFragment)RenderGroupsContent);
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Draws the server selector and the four stat cards, then exactly one of four states in
    /// priority order: loading, no Keycloak server selected, load error, or the tree and details
    /// splitter.
    /// </summary>
    private void RenderGroupsContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxCard>(0);
        builder.AddComponentParameter(1, "Flat", true);
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(card =>
        {
            card.OpenComponent<SxStack>(0);
            card.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
            card.AddComponentParameter(2, "Gap", ControlSize.Medium);
            card.AddComponentParameter(3, "VerticalAlignment", VerticalAlignment.Center);
            card.AddComponentParameter(4, "ChildContent", (RenderFragment)(stack =>
            {
                RenderIcon(stack, 0, "server");
                RenderText(stack, 1, TypographyVariant.Body1Strong, "Identity Server:");
                stack.OpenComponent<SxAdminServerSelector>(2);
                stack.AddComponentParameter(3, "Width", "300px");
                // FilterByType restricts the selector to Keycloak servers. The ValueChanged
                // callback only stores the choice in _selectedServer.
                stack.AddComponentParameter(4, "FilterByType", (ServerType?)ServerType.Keycloak);
                stack.AddComponentParameter(5, "Value", _selectedServer);
                stack.AddComponentParameter(6, "ValueChanged", EventCallback.Factory.Create<AdminServer>(this, value => { _selectedServer = value; }));
                stack.CloseComponent();
            }));
            card.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "stats-grid");
        RenderStatCard(builder, 5, "users-rectangle", _totalGroups, "Total Groups");
        RenderStatCard(builder, 6, "folder-tree", _rootGroups, "Root Groups");
        // Until a group is selected, the member and role cards show "—" with generic captions.
        // Once one is selected they show counts such as "Members in Engineering".
        RenderStatCard(builder, 7, "user-group",
            _selectedGroup != null ? _groupMembers.Count.ToString() : "—",
            _selectedGroup != null ? "Members in " + _selectedGroup.Name : "Group Members");
        RenderStatCard(builder, 8, "shield",
            _selectedGroup != null ? _groupRoles.Count.ToString() : "—",
            _selectedGroup != null ? "Roles in " + _selectedGroup.Name : "Group Roles");
        builder.CloseElement();

        if (_loading)
        {
            RenderStatusCard(builder, 9, status =>
            {
                status.OpenComponent<SxProgressRing>(0);
                status.AddComponentParameter(1, "Size", ControlSize.Large);
                status.CloseComponent();
                RenderText(status, 2, TypographyVariant.Body1, "Loading groups...");
            });
        }
        else if (_selectedServer == null || _selectedServer.Type != ServerType.Keycloak)
        {
            RenderStatusCard(builder, 10, status =>
            {
                RenderIcon(status, 0, "circle-info", "font-size: 3rem; color: var(--sx-colorNeutralForeground3);");
                RenderText(status, 1, TypographyVariant.Body1, "Please select a Keycloak server to manage groups.", "color: var(--sx-colorNeutralForeground3);");
            });
        }
        else if (_error != null)
        {
            builder.OpenComponent<SxCard>(11);
            builder.AddComponentParameter(12, "Flat", true);
            builder.AddComponentParameter(13, "Class", "groups-main-card");
            builder.AddComponentParameter(14, "ChildContent", (RenderFragment)(card =>
            {
                card.OpenComponent<SxMessageBar>(0);
                card.AddComponentParameter(1, "Intent", MessageIntent.Error);
                card.AddComponentParameter(2, "ChildContent", (RenderFragment)(message =>
                {
                    RenderIcon(message, 0, "circle-exclamation");
                    message.AddContent(1, " ");
                    message.AddContent(2, _error);
                }));
                card.CloseComponent();
            }));
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<SxCard>(15);
            builder.AddComponentParameter(16, "Flat", true);
            builder.AddComponentParameter(17, "NoPadding", true);
            builder.AddComponentParameter(18, "Class", "groups-main-card");
            builder.AddComponentParameter(19, "Style", "width: 100%;");
            builder.AddComponentParameter(20, "ChildContent", (RenderFragment)(card =>
            {
                card.OpenElement(0, "div");
                card.AddAttribute(1, "class", "groups-splitter-container");
                card.AddAttribute(2, "style", "width: 100%;");
                card.OpenComponent<SxSplitter>(3);
                card.AddComponentParameter(4, "Orientation", StackOrientation.Horizontal);
                card.AddComponentParameter(5, "Position", _splitterPosition);
                card.AddComponentParameter(6, "PositionChanged", EventCallback.Factory.Create<double>(this, OnSplitterPositionChanged));
                card.AddComponentParameter(7, "Appearance", SplitterAppearance.Subtle);
                card.AddComponentParameter(8, "Panel1", (RenderFragment)RenderGroupTreePanel);
                card.AddComponentParameter(9, "Panel2", (RenderFragment)RenderGroupDetailsPanel);
                card.CloseComponent();
                card.CloseElement();
            }));
            // Keying the card by server id makes Blazor discard and rebuild it, including the
            // splitter and the tree, when the server changes. Without the key, component state
            // from the previous server would be reused.
            builder.SetKey(_selectedServer?.Id);
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// Left splitter panel: a header with an add button and, below it, either an empty notice or
    /// the group tree. Tree selection and expansion are routed to OnGroupTreeSelected and
    /// OnGroupTreeExpanded.
    /// </summary>
    private void RenderGroupTreePanel(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "groups-tree-panel");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "groups-panel-header");
        RenderHeaderStack(builder, 4, header =>
        {
            RenderText(header, 0, TypographyVariant.Body1Strong, "Groups");
            header.OpenComponent<SxSpacer>(1);
            header.CloseComponent();
            RenderIconButton(header, 2, EventCallback.Factory.Create<MouseEventArgs>(this, () => { _addGroupDialogOpen = true; }), "Add Group", "plus");
        });
        builder.CloseElement();

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "groups-panel-body");
        // The empty test uses _groups. After a failed load _groups is emptied, and this branch
        // shows the "No groups yet" notice.
        if (_groups.Count == 0)
        {
            RenderEmptyState(builder, 7, "folder", TypographyVariant.Caption1, "No groups yet");
        }
        else
        {
            builder.OpenComponent<SxTree>(8);
            builder.AddComponentParameter(9, "Items", _groupTreeItems);
            builder.AddComponentParameter(10, "OnSelectedChange", EventCallback.Factory.Create<SxTreeItemData>(this, OnGroupTreeSelected));
            builder.AddComponentParameter(11, "OnExpandedChange", EventCallback.Factory.Create<SxTreeItemData>(this, OnGroupTreeExpanded));
            builder.CloseComponent();
        }
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Right splitter panel. It shows a hint when nothing is selected; otherwise it shows the group
    /// name with edit and delete buttons, plus Members, Roles and Settings tabs.
    /// </summary>
    private void RenderGroupDetailsPanel(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "groups-details-panel");

        if (_selectedGroup == null)
        {
            builder.OpenComponent<SxStack>(2);
            builder.AddComponentParameter(3, "Orientation", StackOrientation.Vertical);
            builder.AddComponentParameter(4, "Gap", ControlSize.Medium);
            builder.AddComponentParameter(5, "HorizontalAlignment", HorizontalAlignment.Center);
            builder.AddComponentParameter(6, "Style", "padding: var(--sx-spacing-xxl) 0; height: 100%; justify-content: center;");
            builder.AddComponentParameter(7, "ChildContent", (RenderFragment)(stack =>
            {
                RenderIcon(stack, 0, "users-rectangle", "font-size: 3rem; color: var(--sx-colorNeutralForeground3);");
                RenderText(stack, 1, TypographyVariant.Body1, "Select a group to view details", "color: var(--sx-colorNeutralForeground3);");
            }));
            builder.CloseComponent();
        }
        else
        {
            var group = _selectedGroup;

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "groups-panel-header");
            RenderHeaderStack(builder, 10, header =>
            {
                RenderText(header, 0, TypographyVariant.Title2, group.Name);
                header.OpenComponent<SxSpacer>(1);
                header.CloseComponent();
                // Both handlers read _selectedGroup at the moment of the click, not the group
                // value captured for the title.
                RenderIconButton(header, 2, EventCallback.Factory.Create<MouseEventArgs>(this, () => EditGroup(_selectedGroup!)), "Edit", "pen");
                RenderIconButton(header, 3, EventCallback.Factory.Create<MouseEventArgs>(this, () => ConfirmDeleteGroup(_selectedGroup!)), "Delete", "trash", "color: var(--sx-colorPaletteRedForeground1);");
            });
            builder.CloseElement();

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "groups-panel-body");
            builder.OpenComponent<SxTabs>(13);
            builder.AddComponentParameter(14, "ChildContent", (RenderFragment)(tabs =>
            {
                RenderTabPanel(tabs, 0, "members", "Members", RenderMembersTab);
                RenderTabPanel(tabs, 1, "roles", "Roles", RenderRolesTab);
                RenderTabPanel(tabs, 2, "settings", "Settings", RenderSettingsTab);
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    /// <summary>
    /// A toolbar with a member search box and an add button, followed by one row per member that
    /// matches the search.
    /// </summary>
    private void RenderMembersTab(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(2, "Gap", ControlSize.Medium);
        builder.AddComponentParameter(3, "VerticalAlignment", VerticalAlignment.Center);
        builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(toolbar =>
        {
            toolbar.OpenComponent<SxSearch>(0);
            toolbar.AddComponentParameter(1, "Placeholder", "Search members...");
            toolbar.AddComponentParameter(2, "Style", "flex: 1;");
            toolbar.AddComponentParameter(3, "Value", _memberSearchText);
            toolbar.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { _memberSearchText = value; }));
            toolbar.CloseComponent();
            RenderLabeledButton(toolbar, 5, ButtonAppearance.Primary, EventCallback.Factory.Create<MouseEventArgs>(this, () => { _addMemberDialogOpen = true; }), "user-plus", "Add");
        }));
        builder.CloseComponent();

        // The empty notice depends on the unfiltered list. When the group has members but the
        // search matches none of them, only the toolbar is shown.
        if (_groupMembers.Count == 0)
        {
            RenderEmptyState(builder, 5, "user-group", TypographyVariant.Body1, "No members in this group");
            return;
        }

        // FilteredMembers builds a new list on each render. Each row's remove button captures its
        // own member, and RemoveMember drops that member from _groupMembers after the server call
        // succeeds.
        foreach (var member in FilteredMembers)
        {
            builder.OpenComponent<SxStack>(6);
            builder.AddComponentParameter(7, "Orientation", StackOrientation.Horizontal);
            builder.AddComponentParameter(8, "Gap", ControlSize.Medium);
            builder.AddComponentParameter(9, "VerticalAlignment", VerticalAlignment.Center);
            builder.AddComponentParameter(10, "Class", "member-item");
            builder.AddComponentParameter(11, "ChildContent", (RenderFragment)(item =>
            {
                RenderUserInfo(item, 0, member, "flex: 1;");
                RenderIconButton(item, 1, EventCallback.Factory.Create<MouseEventArgs>(this, () => RemoveMember(member)), "Remove", "xmark");
            }));
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// Lists the group's roles, each with a remove button, followed by an add button. An empty list
    /// shows only the explanatory text and the button.
    /// </summary>
    private void RenderRolesTab(RenderTreeBuilder builder)
    {
        RenderText(builder, 0, TypographyVariant.Body1, "Roles assigned to this group will be inherited by all members.");

        builder.OpenComponent<SxStack>(1);
        builder.AddComponentParameter(2, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(3, "Gap", ControlSize.Small);
        builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(list =>
        {
            foreach (var role in _groupRoles)
            {
                list.OpenComponent<SxStack>(0);
                list.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
                list.AddComponentParameter(2, "Gap", ControlSize.Medium);
                list.AddComponentParameter(3, "VerticalAlignment", VerticalAlignment.Center);
                list.AddComponentParameter(4, "Class", "role-item");
                list.AddComponentParameter(5, "ChildContent", (RenderFragment)(item =>
                {
                    RenderIcon(item, 0, "shield", "color: var(--sx-colorBrandForeground1);");
                    RenderText(item, 1, TypographyVariant.Body1, role.Name, "flex: 1;");
                    RenderIconButton(item, 2, EventCallback.Factory.Create<MouseEventArgs>(this, () => RemoveRole(role)), "Remove", "xmark");
                }));
                list.CloseComponent();
            }
        }));
        builder.CloseComponent();

        // OpenAddRoleDialog fetches all roles before it sets the flag, so the dialog appears only
        // after that call returns successfully.
        RenderLabeledButton(builder, 5, ButtonAppearance.Secondary, EventCallback.Factory.Create<MouseEventArgs>(this, OpenAddRoleDialog), "plus", "Add Role");
    }

    /// <summary>
    /// This tab is only built inside the details panel's non-null branch, which is why the
    /// null-forgiving read of _selectedGroup holds here.
    /// </summary>
    private void RenderSettingsTab(RenderTreeBuilder builder)
    {
        var group = _selectedGroup!;

        RenderField(builder, 0, "Group Path", group.Path, "font-family: monospace;");
        RenderField(builder, 1, "Group ID", group.Id, "font-family: monospace; font-size: 0.85em;");

        // The attribute block is left out entirely when the group has no attributes.
        if (group.Attributes.Count > 0)
        {
            builder.OpenComponent<SxStack>(2);
            builder.AddComponentParameter(3, "Orientation", StackOrientation.Vertical);
            builder.AddComponentParameter(4, "Gap", ControlSize.Small);
            builder.AddComponentParameter(5, "ChildContent", (RenderFragment)(attributes =>
            {
                RenderText(attributes, 0, TypographyVariant.Caption1, "Attributes");
                // Each attribute's values are joined with commas. For example, key "dept" with
                // values "eng" and "ops" renders as "dept: eng, ops".
                foreach (var attr in group.Attributes)
                {
                    attributes.OpenComponent<SxTypography>(1);
                    attributes.AddComponentParameter(2, "Variant", TypographyVariant.Body1);
                    attributes.AddComponentParameter(3, "ChildContent", (RenderFragment)(text =>
                    {
                        text.AddContent(0, attr.Key);
                        text.AddContent(1, ": ");
                        text.AddContent(2, string.Join(", ", attr.Value));
                    }));
                    attributes.CloseComponent();
                }
            }));
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// A form with a name input and a parent-group select. On create, AddGroup sends the draft and
    /// reloads the groups.
    /// </summary>
    private void RenderAddGroupDialog(RenderTreeBuilder builder)
    {
        RenderDialog(builder, "Add Group", "sx-dialog--overflow-visible", _addGroupDialogOpen, value => { _addGroupDialogOpen = value; },
            body =>
            {
                body.OpenComponent<SxInput>(0);
                body.AddComponentParameter(1, "Label", "Group Name");
                body.AddComponentParameter(2, "Placeholder", "e.g., Engineering");
                body.AddComponentParameter(3, "Value", _newGroupName);
                body.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { _newGroupName = value; }));
                body.CloseComponent();

                body.OpenComponent<SxSelect<string>>(5);
                body.AddComponentParameter(6, "Label", "Parent Group");
                // The options are "" first, followed by every loaded group id in depth-first
                // order. GetParentLabel turns each option into a path, or into "None (Root Group)"
                // for the empty one.
                body.AddComponentParameter(7, "Items", GetParentOptions());
                body.AddComponentParameter(8, "LabelSelector", new Func<string, string>(GetParentLabel));
                body.AddComponentParameter(9, "Placeholder", "None (Root Group)");
                body.AddComponentParameter(10, "Value", _newGroupParent);
                body.AddComponentParameter(11, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { _newGroupParent = value; }));
                body.CloseComponent();
            },
            footer =>
            {
                RenderDialogButton(footer, 0, ButtonAppearance.Secondary, EventCallback.Factory.Create<MouseEventArgs>(this, () => { _addGroupDialogOpen = false; }), "Cancel");
                // The create button is disabled while the name is blank. AddGroup repeats the
                // check, so a blank name never reaches the provider.
                RenderDialogButton(footer, 1, ButtonAppearance.Primary, EventCallback.Factory.Create<MouseEventArgs>(this, AddGroup), "Create Group", string.IsNullOrWhiteSpace(_newGroupName));
            });
    }

    /// <summary>
    /// Shows a single name field prefilled by EditGroup. The save button calls SaveGroup and is
    /// disabled while the field is blank.
    /// </summary>
    private void RenderEditGroupDialog(RenderTreeBuilder builder)
    {
        RenderDialog(builder, "Edit Group", null, _editGroupDialogOpen, value => { _editGroupDialogOpen = value; },
            body =>
            {
                body.OpenComponent<SxInput>(0);
                body.AddComponentParameter(1, "Label", "Group Name");
                body.AddComponentParameter(2, "Value", _editGroupName);
                body.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { _editGroupName = value; }));
                body.CloseComponent();
            },
            footer =>
            {
                RenderDialogButton(footer, 0, ButtonAppearance.Secondary, EventCallback.Factory.Create<MouseEventArgs>(this, () => { _editGroupDialogOpen = false; }), "Cancel");
                RenderDialogButton(footer, 1, ButtonAppearance.Primary, EventCallback.Factory.Create<MouseEventArgs>(this, SaveGroup), "Save Changes", string.IsNullOrWhiteSpace(_editGroupName));
            });
    }

    /// <summary>
    /// Shows a warning that subgroups go too and asks for confirmation. DeleteGroup acts on
    /// _deletingGroup.
    /// </summary>
    private void RenderDeleteGroupDialog(RenderTreeBuilder builder)
    {
        RenderDialog(builder, "Delete Group", null, _deleteGroupDialogOpen, value => { _deleteGroupDialogOpen = value; },
            body =>
            {
                body.OpenComponent<SxMessageBar>(0);
                body.AddComponentParameter(1, "Intent", MessageIntent.Error);
                body.AddComponentParameter(2, "ChildContent", (RenderFragment)(message =>
                {
                    RenderIcon(message, 0, "triangle-exclamation");
                    message.AddContent(1, " This will also delete all subgroups. Members will be removed from this group.");
                }));
                body.CloseComponent();

                body.OpenComponent<SxTypography>(3);
                body.AddComponentParameter(4, "Variant", TypographyVariant.Body1);
                body.AddComponentParameter(5, "ChildContent", (RenderFragment)(text =>
                {
                    text.AddContent(0, "Delete group ");
                    text.OpenElement(1, "strong");
                    // The dialog stays in the render tree even while it is closed and no group is
                    // set, so the name is read with a null-conditional operator.
                    text.AddContent(2, _deletingGroup?.Name);
                    text.CloseElement();
                    text.AddContent(3, "?");
                }));
                body.CloseComponent();
            },
            footer =>
            {
                RenderDialogButton(footer, 0, ButtonAppearance.Secondary, EventCallback.Factory.Create<MouseEventArgs>(this, () => { _deleteGroupDialogOpen = false; }), "Cancel");
                // Overriding the brand background variable tints this primary button red without
                // needing a separate appearance.
                RenderDialogButton(footer, 1, ButtonAppearance.Primary, EventCallback.Factory.Create<MouseEventArgs>(this, DeleteGroup), "Delete Group",
                    style: "--sx-colorBrandBackground: var(--sx-colorPaletteRedBackground3);");
            });
    }

    /// <summary>
    /// Searches users on every keystroke and lists at most ten non-members with checkboxes.
    /// AddMembers then adds every ticked id to the selected group.
    /// </summary>
    private void RenderAddMemberDialog(RenderTreeBuilder builder)
    {
        RenderDialog(builder, "Add Member", null, _addMemberDialogOpen, value => { _addMemberDialogOpen = value; },
            body =>
            {
                RenderText(body, 0, TypographyVariant.Body1, "Search for users to add to this group:");

                body.OpenComponent<SxSearch>(1);
                body.AddComponentParameter(2, "Placeholder", "Search users...");
                body.AddComponentParameter(3, "Immediate", true);
                body.AddComponentParameter(4, "Value", _userSearchText);
                // Each change stores the text and awaits a server search. Because the
                // EventCallback is bound to this page, Blazor re-renders it when the search
                // completes, which shows the new results.
                body.AddComponentParameter(5, "ValueChanged", EventCallback.Factory.Create<string>(this, async value =>
                {
                    _userSearchText = value;
                    await SearchUsersAsync();
                }));
                body.CloseComponent();

                if (_availableUsers.Count > 0)
                {
                    // The provider already caps the results at 10, and current members are
                    // filtered out. So 10 results that include 3 members show as 7 rows.
                    foreach (var user in _availableUsers.Take(10))
                    {
                        body.OpenComponent<SxStack>(6);
                        body.AddComponentParameter(7, "Orientation", StackOrientation.Horizontal);
                        body.AddComponentParameter(8, "Gap", ControlSize.Medium);
                        body.AddComponentParameter(9, "VerticalAlignment", VerticalAlignment.Center);
                        body.AddComponentParameter(10, "Class", "user-select-item");
                        // Clicking anywhere on the row toggles the selection. The checkbox only
                        // reflects whether the id is in _selectedUserIds.
                        body.AddComponentParameter(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ToggleUserSelection(user)));
                        body.AddComponentParameter(12, "ChildContent", (RenderFragment)(item =>
                        {
                            item.OpenComponent<SxCheckbox>(0);
                            item.AddComponentParameter(1, "Checked", _selectedUserIds.Contains(user.Id));
                            item.CloseComponent();
                            RenderUserInfo(item, 2, user, null);
                        }));
                        body.CloseComponent();
                    }
                }
                else if (!string.IsNullOrWhiteSpace(_userSearchText))
                {
                    RenderText(body, 13, TypographyVariant.Caption1, "No users found", "color: var(--sx-colorNeutralForeground3);");
                }
            },
            footer =>
            {
                RenderDialogButton(footer, 0, ButtonAppearance.Secondary, EventCallback.Factory.Create<MouseEventArgs>(this, () => { _addMemberDialogOpen = false; }), "Cancel");
                RenderDialogButton(footer, 1, ButtonAppearance.Primary, EventCallback.Factory.Create<MouseEventArgs>(this, AddMembers), "Add Selected", _selectedUserIds.Count == 0);
            });
    }

    /// <summary>
    /// Lists one checkbox per role not yet assigned, as prepared by OpenAddRoleDialog. AddRoles
    /// assigns all ticked roles in one call.
    /// </summary>
    private void RenderAddRoleDialog(RenderTreeBuilder builder)
    {
        RenderDialog(builder, "Add Role to Group", null, _addRoleDialogOpen, value => { _addRoleDialogOpen = value; },
            body =>
            {
                RenderText(body, 0, TypographyVariant.Body1, "Select roles to assign to this group:");

                foreach (var localRole in _availableRoles)
                {
                    body.OpenComponent<SxCheckbox>(1);
                    body.AddComponentParameter(2, "Value", localRole.IsSelected);
                    // localRole is a fresh variable on each iteration, so each callback updates
                    // its own RoleSelection entry.
                    body.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => OnRoleCheckboxChanged(localRole, value)));
                    body.AddComponentParameter(4, "Label", localRole.Role.Name);
                    // Keying by role id keeps each checkbox instance matched to its role if the
                    // list is rebuilt.
                    body.SetKey(localRole.Role.Id);
                    body.CloseComponent();
                }
            },
            footer =>
            {
                RenderDialogButton(footer, 0, ButtonAppearance.Secondary, EventCallback.Factory.Create<MouseEventArgs>(this, () => { _addRoleDialogOpen = false; }), "Cancel");
                // This button is never disabled. With nothing ticked, AddRoles skips the server
                // call and only closes the dialog.
                RenderDialogButton(footer, 1, ButtonAppearance.Primary, EventCallback.Factory.Create<MouseEventArgs>(this, AddRoles), "Add Selected");
            });
    }

    /// <summary>
    /// A shared shell for all five dialogs: a title, an optional extra CSS class, a visibility
    /// binding, the body stacked vertically and a footer.
    /// </summary>
    private void RenderDialog(RenderTreeBuilder builder, string title, string? cssClass, bool visible, Action<bool> visibleChanged, RenderFragment content, RenderFragment footer)
    {
        builder.OpenComponent<SxDialog>(0);
        builder.AddComponentParameter(1, "Title", title);
        // When cssClass is null, no Class parameter is passed at all, rather than an explicit
        // null.
        if (cssClass != null)
        {
            builder.AddComponentParameter(2, "Class", cssClass);
        }
        builder.AddComponentParameter(3, "Visible", visible);
        // The Action is wrapped in an EventCallback bound to this page. When the dialog closes
        // itself, the flag is cleared and the page re-renders.
        builder.AddComponentParameter(4, "VisibleChanged", EventCallback.Factory.Create<bool>(this, visibleChanged));
        builder.AddComponentParameter(5, "ChildContent", (RenderFragment)(dialog =>
        {
            dialog.OpenComponent<SxStack>(0);
            dialog.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
            dialog.AddComponentParameter(2, "Gap", ControlSize.Medium);
            dialog.AddComponentParameter(3, "ChildContent", content);
            dialog.CloseComponent();
        }));
        builder.AddComponentParameter(6, "Footer", footer);
        builder.CloseComponent();
    }

    /// <summary>
    /// Like the other static helpers below, this opens a region. The caller then uses a single
    /// sequence slot, and the numbers inside stay local to the helper.
    /// </summary>
    private static void RenderDialogButton(RenderTreeBuilder builder, int sequence, ButtonAppearance appearance, EventCallback<MouseEventArgs> onClick, string text, bool? disabled = null, string? style = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxButton>(0);
        builder.AddComponentParameter(1, "Appearance", appearance);
        builder.AddComponentParameter(2, "OnClick", onClick);
        // A null value leaves the Disabled parameter out entirely, so buttons that never pass it
        // keep the component's own default.
        if (disabled.HasValue)
        {
            builder.AddComponentParameter(3, "Disabled", disabled.Value);
        }
        if (style != null)
        {
            builder.AddComponentParameter(4, "Style", style);
        }
        builder.AddComponentParameter(5, "ChildContent", (RenderFragment)(button => button.AddContent(0, text)));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// A small subtle button that shows only an icon, with the title as its tooltip. An optional
    /// style is used, for example, to colour the delete button red.
    /// </summary>
    private static void RenderIconButton(RenderTreeBuilder builder, int sequence, EventCallback<MouseEventArgs> onClick, string title, string icon, string? style = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxButton>(0);
        builder.AddComponentParameter(1, "Appearance", ButtonAppearance.Subtle);
        builder.AddComponentParameter(2, "Size", ControlSize.Small);
        builder.AddComponentParameter(3, "OnClick", onClick);
        builder.AddComponentParameter(4, "Title", title);
        builder.AddComponentParameter(5, "IconStart", icon);
        if (style != null)
        {
            builder.AddComponentParameter(6, "Style", style);
        }
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// A small button with an icon followed by a space and a text label.
    /// </summary>
    private static void RenderLabeledButton(RenderTreeBuilder builder, int sequence, ButtonAppearance appearance, EventCallback<MouseEventArgs> onClick, string icon, string text)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxButton>(0);
        builder.AddComponentParameter(1, "Appearance", appearance);
        builder.AddComponentParameter(2, "Size", ControlSize.Small);
        builder.AddComponentParameter(3, "OnClick", onClick);
        builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(button =>
        {
            RenderIcon(button, 0, icon);
            button.AddContent(1, " " + text);
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Style is set only when given, so callers that omit it keep the icon's default look.
    /// </summary>
    private static void RenderIcon(RenderTreeBuilder builder, int sequence, string name, string? style = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxIcon>(0);
        builder.AddComponentParameter(1, "Name", name);
        if (style != null)
        {
            builder.AddComponentParameter(2, "Style", style);
        }
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Content is typed as object so that the stat cards can pass integer counts as well as
    /// strings.
    /// </summary>
    private static void RenderText(RenderTreeBuilder builder, int sequence, TypographyVariant variant, object? content, string? style = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxTypography>(0);
        builder.AddComponentParameter(1, "Variant", variant);
        if (style != null)
        {
            builder.AddComponentParameter(2, "Style", style);
        }
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(text => text.AddContent(0, content)));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// The value is either an int count from UpdateStats or a string for the per-group cards, such
    /// as "—" or a list count.
    /// </summary>
    private static void RenderStatCard(RenderTreeBuilder builder, int sequence, string icon, object value, string label)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxCard>(0);
        builder.AddComponentParameter(1, "Flat", true);
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(card =>
        {
            card.OpenComponent<SxStack>(0);
            card.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
            card.AddComponentParameter(2, "Gap", ControlSize.ExtraSmall);
            card.AddComponentParameter(3, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<SxIcon>(0);
                stack.AddComponentParameter(1, "Name", icon);
                stack.AddComponentParameter(2, "Size", IconSize.Large);
                stack.AddComponentParameter(3, "Style", "color: var(--sx-colorBrandForeground1);");
                stack.CloseComponent();
                RenderText(stack, 4, TypographyVariant.LargeTitle, value);
                RenderText(stack, 5, TypographyVariant.Caption1, label);
            }));
            card.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// A centred, padded card used for the loading and no-server states. It shares the
    /// groups-main-card class with the error and splitter cards.
    /// </summary>
    private static void RenderStatusCard(RenderTreeBuilder builder, int sequence, RenderFragment content)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxCard>(0);
        builder.AddComponentParameter(1, "Flat", true);
        builder.AddComponentParameter(2, "Class", "groups-main-card");
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(card =>
        {
            card.OpenComponent<SxStack>(0);
            card.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
            card.AddComponentParameter(2, "Gap", ControlSize.Medium);
            card.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Center);
            card.AddComponentParameter(4, "Style", "padding: var(--sx-spacing-xxl) 0;");
            card.AddComponentParameter(5, "ChildContent", content);
            card.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// A muted icon over a muted caption, used for the empty tree and the empty member list.
    /// </summary>
    private static void RenderEmptyState(RenderTreeBuilder builder, int sequence, string icon, TypographyVariant variant, string text)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Small);
        builder.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Center);
        builder.AddComponentParameter(4, "Style", "padding: var(--sx-spacing-l) 0;");
        builder.AddComponentParameter(5, "ChildContent", (RenderFragment)(stack =>
        {
            RenderIcon(stack, 0, icon, "font-size: 2rem; color: var(--sx-colorNeutralForeground3);");
            RenderText(stack, 1, variant, text, "color: var(--sx-colorNeutralForeground3);");
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// A full-width horizontal stack. Callers place an SxSpacer inside it to push the buttons to
    /// the right edge.
    /// </summary>
    private static void RenderHeaderStack(RenderTreeBuilder builder, int sequence, RenderFragment content)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(2, "Gap", ControlSize.Small);
        builder.AddComponentParameter(3, "VerticalAlignment", VerticalAlignment.Center);
        builder.AddComponentParameter(4, "Style", "width: 100%;");
        builder.AddComponentParameter(5, "ChildContent", content);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Wraps each tab's content in a padded vertical stack. The id distinguishes the Members, Roles
    /// and Settings panels.
    /// </summary>
    private static void RenderTabPanel(RenderTreeBuilder builder, int sequence, string id, string label, RenderFragment content)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxTabPanel>(0);
        builder.AddComponentParameter(1, "Id", id);
        builder.AddComponentParameter(2, "Label", label);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(panel =>
        {
            panel.OpenComponent<SxStack>(0);
            panel.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
            panel.AddComponentParameter(2, "Gap", ControlSize.Medium);
            panel.AddComponentParameter(3, "Style", "padding: var(--sx-spacing-m);");
            panel.AddComponentParameter(4, "ChildContent", content);
            panel.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// A caption label above a styled value. The value may be null.
    /// </summary>
    private static void RenderField(RenderTreeBuilder builder, int sequence, string label, string? value, string valueStyle)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Small);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(field =>
        {
            RenderText(field, 0, TypographyVariant.Caption1, label);
            RenderText(field, 1, TypographyVariant.Body1, value, valueStyle);
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Renders two siblings, an avatar and a name-and-email stack, inside one region so that
    /// callers spend a single sequence number.
    /// </summary>
    private static void RenderUserInfo(RenderTreeBuilder builder, int sequence, AdminUser user, string? detailsStyle)
    {
        // Null names concatenate as empty strings and the result is trimmed. A user with only
        // LastName "Smith" shows "Smith", and one with no names shows an empty string.
        var displayName = (user.FirstName + " " + user.LastName).Trim();

        builder.OpenRegion(sequence);
        builder.OpenComponent<SxAvatar>(0);
        builder.AddComponentParameter(1, "Name", displayName);
        builder.AddComponentParameter(2, "Size", ControlSize.Small);
        builder.CloseComponent();

        builder.OpenComponent<SxStack>(3);
        builder.AddComponentParameter(4, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(5, "Gap", ControlSize.None);
        if (detailsStyle != null)
        {
            builder.AddComponentParameter(6, "Style", detailsStyle);
        }
        builder.AddComponentParameter(7, "ChildContent", (RenderFragment)(details =>
        {
            RenderText(details, 0, TypographyVariant.Body1Strong, displayName);
            RenderText(details, 1, TypographyVariant.Caption1, user.Email);
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// The order matters. Subscribe first, make sure the context is initialized, take its server,
    /// build the provider, and load the groups, which also restores the selection. Only after that
    /// read the splitter position.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        CurrentUser.Changed += OnUserChanged;
        ContextService.ContextChanged += OnContextChanged;

        // The context is initialized only once. Later pages find IsInitialized set and read its
        // current server directly.
        if (!ContextService.IsInitialized)
        {
            await ContextService.InitializeAsync();
        }

        _selectedServer = ContextService.CurrentServer;
        await LoadProviderAsync();
        await LoadGroupsAsync();

        // If reading localStorage fails, the empty catch keeps the default splitter position and
        // lets the page finish initializing.
        try
        {
            var storedValue = await JS.InvokeAsync<string?>("localStorage.getItem", SplitterStorageKey);
            if (!string.IsNullOrEmpty(storedValue) && double.TryParse(storedValue, out var position))
            {
                // Unparsable text is ignored and 15 stays. A stored "55" becomes 40, and "5"
                // becomes 10.
                _splitterPosition = Math.Clamp(position, 10, 40);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// The field is updated before the storage write, so the new position holds even if the write
    /// throws.
    /// </summary>
    private async Task OnSplitterPositionChanged(double position)
    {
        _splitterPosition = position;
        try
        {
            // ToString here and double.TryParse on load both use the current culture, so the text
            // round-trips as long as the culture is the same.
            await JS.InvokeVoidAsync("localStorage.setItem", SplitterStorageKey, position.ToString());
        }
        catch
        {
        }
    }

    /// <summary>
    /// The user may change outside the renderer's synchronization context, so the re-render is
    /// marshalled through InvokeAsync. It lets the auth guard re-evaluate.
    /// </summary>
    private void OnUserChanged()
    {
        InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// An async void handler for the context event. It drops the selection and the detail lists
    /// before reloading, so nothing from the previous server shows while the new groups load.
    /// </summary>
    private async void OnContextChanged()
    {
        _selectedServer = ContextService.CurrentServer;
        _selectedGroup = null;
        _groupMembers = [];
        _groupRoles = [];
        await LoadProviderAsync();
        await LoadGroupsAsync();
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Builds a provider only for Keycloak servers and clears it otherwise. No await happens, so it
    /// returns a completed task.
    /// </summary>
    private Task LoadProviderAsync()
    {
        _provider = null;
        if (_selectedServer?.Type == ServerType.Keycloak)
        {
            _provider = ProviderFactory.CreateProvider(_selectedServer!);
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// Without a provider it empties the groups and stats and clears the error. Otherwise it loads
    /// the root groups, rebuilds stats and tree items, and restores the selection, while showing
    /// the loading state throughout.
    /// </summary>
    private async Task LoadGroupsAsync()
    {
        if (_provider == null)
        {
            _groups = [];
            _error = null;
            UpdateStats();
            return;
        }

        _loading = true;
        _error = null;
        // Rendering before the await lets the progress ring appear while the provider call is in
        // flight.
        await InvokeAsync(StateHasChanged);

        try
        {
            _groups = await _provider.GetGroupsAsync();
            UpdateStats();
            // The restore runs after UpdateStats, so the tree items already exist when SelectGroup
            // highlights one.
            await RestoreSelectedGroupAsync();
        }
        catch (Exception ex)
        {
            _error = $"Failed to load groups: {ex.Message}";
            // On failure the error bar takes over the main area and the group list is emptied. The
            // finally block still clears the loading flag.
            _groups = [];
        }
        finally
        {
            _loading = false;
            await InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>
    /// Selects the group whose id was last stored, provided it can be found among the loaded
    /// groups. Otherwise, or if the storage read fails, it selects the first root group. With no
    /// groups it only clears the selection.
    /// </summary>
    private async Task RestoreSelectedGroupAsync()
    {
        if (_groups.Count == 0)
        {
            _selectedGroup = null;
            return;
        }

        try
        {
            var storedGroupId = await JS.InvokeAsync<string?>("localStorage.getItem", SelectedGroupStorageKey);
            if (!string.IsNullOrEmpty(storedGroupId))
            {
                // GetGroupById searches only the groups loaded so far. A stored id that belongs to
                // a child that has not been fetched yet is not found, and the fallback applies.
                var groupToSelect = GetGroupById(storedGroupId);
                if (groupToSelect != null)
                {
                    await SelectGroup(groupToSelect);
                    return;
                }
            }
        }
        catch
        {
        }

        await SelectGroup(_groups[0]);
    }

    /// <summary>
    /// Recomputes both counters and rebuilds the tree items from _groups. Selection flags come from
    /// the current _selectedGroup.
    /// </summary>
    private void UpdateStats()
    {
        _totalGroups = CountAllGroups(_groups);
        _rootGroups = _groups.Count;
        _groupTreeItems = ConvertGroupsToTreeItems(_groups);
    }

    /// <summary>
    /// Counts each group once, recurses into loaded subgroups, and otherwise adds the reported
    /// SubGroupCount. For example, root A with loaded children B and C, plus root D with none
    /// loaded but SubGroupCount 3, gives 1+2 + 1+3 = 7, while _rootGroups is 2.
    /// </summary>
    private int CountAllGroups(List<AdminGroup> groups)
    {
        var count = 0;
        foreach (var g in groups)
        {
            count++;
            if (g.SubGroups.Count > 0)
            {
                count += CountAllGroups(g.SubGroups);
            }
            else if (g.SubGroupCount > 0)
            {
                count += g.SubGroupCount;
            }
        }
        return count;
    }

    /// <summary>
    /// Maps groups to tree nodes and keeps each AdminGroup in Data for the selection and expansion
    /// handlers. Loaded subgroups are converted recursively.
    /// </summary>
    private List<SxTreeItemData> ConvertGroupsToTreeItems(List<AdminGroup> groups)
    {
        return groups.Select(g => new SxTreeItemData
        {
            Id = g.Id,
            Text = g.Name,
            Icon = g.HasChildren ? "folder" : "users",
            IsExpanded = false,
            IsSelected = g == _selectedGroup,
            Children = g.SubGroups.Count > 0
                ? ConvertGroupsToTreeItems(g.SubGroups)
                : g.SubGroupCount > 0
                    ? [new SxTreeItemData { Id = g.Id + "_placeholder", Text = "Loading...", Icon = "spinner" }]
                    : [],
            Data = g
        }).ToList();
    }

    /// <summary>
    /// Compares by reference identity. After a reload, only nodes wrapping the freshly loaded
    /// object of the selected group can match.
    /// </summary>
    private void UpdateTreeItemSelection(List<SxTreeItemData> items, AdminGroup? selectedGroup)
    {
        foreach (var item in items)
        {
            item.IsSelected = ReferenceEquals(item.Data, selectedGroup);
            UpdateTreeItemSelection(item.Children, selectedGroup);
        }
    }

    /// <summary>
    /// Ignores nodes whose Data is not a group. After SelectGroup finishes loading members and
    /// roles, it applies the highlight to the tree items once more.
    /// </summary>
    private async Task OnGroupTreeSelected(SxTreeItemData item)
    {
        if (item.Data is AdminGroup group)
        {
            await SelectGroup(group);
            UpdateTreeItemSelection(_groupTreeItems, group);
        }
    }

    /// <summary>
    /// Fetches children only when the server reports some and none are loaded yet, so each node
    /// loads once. A failure is written to the console and the placeholder stays in place.
    /// </summary>
    private async Task OnGroupTreeExpanded(SxTreeItemData item)
    {
        if (item.Data is AdminGroup group && _provider != null && group.SubGroupCount > 0 && group.SubGroups.Count == 0)
        {
            try
            {
                var children = await _provider.GetGroupChildrenAsync(group.Id);
                // Storing the children on the group itself makes them visible to FlattenGroups,
                // GetGroupById, the parent options and later conversions.
                group.SubGroups = children;
                // Replacing the node's children swaps out the "Loading..." placeholder for the
                // real child nodes.
                item.Children = ConvertGroupsToTreeItems(children);
                StateHasChanged();
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Failed to load group children: {ex.Message}");
            }
        }
    }

    /// <summary>
    /// Sets the selection and empties the detail lists, then persists the id and highlights the
    /// node. After that it fetches members and roles and finally re-renders.
    /// </summary>
    private async Task SelectGroup(AdminGroup group)
    {
        _selectedGroup = group;
        _groupMembers = [];
        _groupRoles = [];
        try
        {
            // If storage fails, the selection still proceeds; only its persistence for the next
            // visit is lost.
            await JS.InvokeVoidAsync("localStorage.setItem", SelectedGroupStorageKey, group.Id);
        }
        catch
        {
        }

        UpdateTreeItemSelection(_groupTreeItems, group);

        if (_provider != null)
        {
            try
            {
                // The two calls run one after the other. If the member fetch throws, the role
                // fetch is skipped and both lists stay empty, with the failure only logged.
                _groupMembers = await _provider.GetGroupMembersAsync(group.Id);
                _groupRoles = await _provider.GetGroupRolesAsync(group.Id);
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Failed to load group details: {ex.Message}");
            }
        }

        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Yields the empty root option followed by the ids of every loaded group in depth-first order.
    /// Unexpanded children are not offered as parents.
    /// </summary>
    private IEnumerable<string> GetParentOptions()
    {
        yield return "";
        foreach (var g in GetFlatGroups())
        {
            yield return g.Id;
        }
    }

    /// <summary>
    /// Maps an empty value to the root caption. Otherwise it shows the group's path, or the raw id
    /// if no loaded group has that id.
    /// </summary>
    private string GetParentLabel(string? value)
    {
        if (string.IsNullOrEmpty(value))
            return "None (Root Group)";
        var group = GetGroupById(value);
        return group?.Path ?? value;
    }

    /// <summary>
    /// Captures the group and prefills the name before opening the dialog, so the input starts with
    /// the current name.
    /// </summary>
    private void EditGroup(AdminGroup group)
    {
        _editingGroup = group;
        _editGroupName = group.Name;
        _editGroupDialogOpen = true;
    }

    /// <summary>
    /// Captures the group that DeleteGroup will act on, even if the selection changes before the
    /// user confirms.
    /// </summary>
    private void ConfirmDeleteGroup(AdminGroup group)
    {
        _deletingGroup = group;
        _deleteGroupDialogOpen = true;
    }

    /// <summary>
    /// Creates a group under the chosen parent, or at the root when the parent is empty, and then
    /// reloads the whole tree. A failure sets the error bar.
    /// </summary>
    private async Task AddGroup()
    {
        if (_provider == null || string.IsNullOrWhiteSpace(_newGroupName))
            return;

        try
        {
            var newGroup = new AdminGroup { Name = _newGroupName };
            await _provider.CreateGroupAsync(newGroup, string.IsNullOrEmpty(_newGroupParent) ? null : _newGroupParent);
            await LoadGroupsAsync();
        }
        catch (Exception ex)
        {
            _error = $"Failed to create group: {ex.Message}";
        }

        // The dialog closes and the drafts reset whether creation succeeded or not.
        _addGroupDialogOpen = false;
        _newGroupName = "";
        _newGroupParent = "";
    }

    /// <summary>
    /// Writes the new name onto the captured group object, sends that object to the provider, and
    /// then reloads. The dialog state resets after success or failure.
    /// </summary>
    private async Task SaveGroup()
    {
        if (_provider == null || _editingGroup == null || string.IsNullOrWhiteSpace(_editGroupName))
            return;

        try
        {
            _editingGroup.Name = _editGroupName;
            await _provider.UpdateGroupAsync(_editingGroup.Id, _editingGroup);
            await LoadGroupsAsync();
        }
        catch (Exception ex)
        {
            _error = $"Failed to update group: {ex.Message}";
        }

        _editGroupDialogOpen = false;
        _editingGroup = null;
        _editGroupName = "";
    }

    /// <summary>
    /// Deletes the captured group. If it was selected, the detail state is cleared before the
    /// reload. The stored id then points at the deleted group, so RestoreSelectedGroupAsync falls
    /// back to the first root group.
    /// </summary>
    private async Task DeleteGroup()
    {
        if (_provider == null || _deletingGroup == null)
            return;

        try
        {
            await _provider.DeleteGroupAsync(_deletingGroup.Id);
            if (_selectedGroup == _deletingGroup)
            {
                _selectedGroup = null;
                _groupMembers = [];
                _groupRoles = [];
            }
            await LoadGroupsAsync();
        }
        catch (Exception ex)
        {
            _error = $"Failed to delete group: {ex.Message}";
        }

        _deleteGroupDialogOpen = false;
        _deletingGroup = null;
    }

    /// <summary>
    /// Removes the member on the server and then drops it from the local list without re-fetching.
    /// On failure the member stays and the error bar shows.
    /// </summary>
    private async Task RemoveMember(AdminUser member)
    {
        if (_provider == null || _selectedGroup == null)
            return;

        try
        {
            await _provider.RemoveUserFromGroupAsync(_selectedGroup.Id, member.Id);
            _groupMembers.Remove(member);
        }
        catch (Exception ex)
        {
            _error = $"Failed to remove member: {ex.Message}";
        }
    }

    private async Task RemoveRole(AdminRole role)
    {
        if (_provider == null || _selectedGroup == null)
            return;

        try
        {
            // The provider takes a collection of role ids, so the single id is wrapped in a
            // one-element collection.
            await _provider.RemoveGroupRolesAsync(_selectedGroup.Id, [role.Id]);
            _groupRoles.Remove(role);
        }
        catch (Exception ex)
        {
            _error = $"Failed to remove role: {ex.Message}";
        }
    }

    /// <summary>
    /// Flips membership of the user's id in the selection set: one click adds it, and a second
    /// click removes it.
    /// </summary>
    private void ToggleUserSelection(AdminUser user)
    {
        if (_selectedUserIds.Contains(user.Id))
        {
            _selectedUserIds.Remove(user.Id);
        }
        else
        {
            _selectedUserIds.Add(user.Id);
        }
    }

    /// <summary>
    /// Blank text or no provider clears the results. Otherwise it requests the first page of 10
    /// matches and drops users already in the group. For example, results {u1, u2, u3} with u2 as a
    /// member give {u1, u3}. A failure is logged and leaves an empty list.
    /// </summary>
    private async Task SearchUsersAsync()
    {
        if (_provider == null || string.IsNullOrWhiteSpace(_userSearchText))
        {
            _availableUsers = [];
            return;
        }

        try
        {
            var query = new UserQuery { Search = _userSearchText, Page = 0, PageSize = 10 };
            var result = await _provider.GetUsersAsync(query);
            var memberIds = _groupMembers.Select(m => m.Id).ToHashSet();
            _availableUsers = result.Items.Where(u => !memberIds.Contains(u.Id)).ToList();
        }
        catch (Exception ex)
        {
            Console.WriteLine($"Failed to search users: {ex.Message}");
            _availableUsers = [];
        }
    }

    /// <summary>
    /// Adds the ticked users one call at a time and then re-fetches the members. If a call throws,
    /// the users added before it stay added, the loop stops, the member list is not refreshed, and
    /// the error bar shows. The dialog state resets either way.
    /// </summary>
    private async Task AddMembers()
    {
        if (_provider == null || _selectedGroup == null)
            return;

        try
        {
            foreach (var userId in _selectedUserIds)
            {
                await _provider.AddUserToGroupAsync(_selectedGroup.Id, userId);
            }

            _groupMembers = await _provider.GetGroupMembersAsync(_selectedGroup.Id);
        }
        catch (Exception ex)
        {
            _error = $"Failed to add members: {ex.Message}";
        }

        _addMemberDialogOpen = false;
        _selectedUserIds.Clear();
        _userSearchText = "";
        _availableUsers = [];
    }

    /// <summary>
    /// Offers every role that is not already assigned to the selected group, with nothing ticked.
    /// The dialog opens only if fetching the roles succeeds; a failure is only logged.
    /// </summary>
    private async Task OpenAddRoleDialog()
    {
        if (_provider == null || _selectedGroup == null)
            return;

        try
        {
            var allRoles = await _provider.GetRolesAsync();
            var assignedRoleIds = _groupRoles.Select(r => r.Id).ToHashSet();
            _availableRoles = allRoles
                .Where(r => !assignedRoleIds.Contains(r.Id))
                .Select(r => new RoleSelection { Role = r, IsSelected = false })
                .ToList();

            _addRoleDialogOpen = true;
        }
        catch (Exception ex)
        {
            Console.WriteLine($"Failed to load roles: {ex.Message}");
            _availableRoles = [];
        }
    }

    /// <summary>
    /// Updates the selection object in place and re-renders so that the checkbox reflects the new
    /// value.
    /// </summary>
    private void OnRoleCheckboxChanged(RoleSelection role, bool value)
    {
        role.IsSelected = value;
        StateHasChanged();
    }

    /// <summary>
    /// Collects the ids of the ticked roles and assigns them in one call, then re-fetches the
    /// group's roles so the tab matches the server. The dialog closes whatever the outcome.
    /// </summary>
    private async Task AddRoles()
    {
        if (_provider == null || _selectedGroup == null)
            return;

        try
        {
            var selectedRoles = _availableRoles.Where(r => r.IsSelected).Select(r => r.Role.Id).ToList();
            if (selectedRoles.Count > 0)
            {
                await _provider.AssignGroupRolesAsync(_selectedGroup.Id, selectedRoles);
                _groupRoles = await _provider.GetGroupRolesAsync(_selectedGroup.Id);
            }
        }
        catch (Exception ex)
        {
            _error = $"Failed to add roles: {ex.Message}";
        }

        _addRoleDialogOpen = false;
    }

    /// <summary>
    /// Returns a new list of all loaded groups at every depth. Changing the list does not affect
    /// _groups.
    /// </summary>
    private List<AdminGroup> GetFlatGroups()
    {
        var result = new List<AdminGroup>();
        FlattenGroups(_groups, result);
        return result;
    }

    /// <summary>
    /// Depth-first and parent before children. For A with children B and C, followed by D, the
    /// result is A, B, C, D.
    /// </summary>
    private void FlattenGroups(List<AdminGroup> groups, List<AdminGroup> result)
    {
        foreach (var group in groups)
        {
            result.Add(group);
            FlattenGroups(group.SubGroups, result);
        }
    }

    /// <summary>
    /// Walks the flattened loaded groups on every call, so children that have not been fetched yet
    /// are never found.
    /// </summary>
    private AdminGroup? GetGroupById(string id)
    {
        return GetFlatGroups().FirstOrDefault(g => g.Id == id);
    }

    /// <summary>
    /// Detaches both handlers so that the services do not keep invoking this page after it has been
    /// disposed.
    /// </summary>
    public void Dispose()
    {
        CurrentUser.Changed -= OnUserChanged;
        ContextService.ContextChanged -= OnContextChanged;
    }

    /// <summary>
    /// The notice shown to users who are not admins, with the same title and description as the
    /// normal page.
    /// </summary>
    private RenderFragment RenderUnauthorized()
    {
        return builder =>
        {
            builder.OpenComponent<SxPageHeader>(0);
            builder.AddComponentParameter(1, "Title", "Group Management");
            builder.AddComponentParameter(2, "Description", "Organize users into groups for easier permission management.");
            builder.CloseComponent();

            builder.OpenComponent<SxSection>(3);
            builder.AddComponentParameter(4, "GutterSize", ControlSize.Large);
            builder.AddComponentParameter(5, "Fill", true);
            builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(section =>
            {
                section.OpenComponent<SxPageBox>(0);
                section.AddComponentParameter(1, "Fill", true);
                section.AddComponentParameter(2, "PaddingSize", ControlSize.Large);
                section.AddComponentParameter(3, "ChildContent", (RenderFragment)(box =>
                {
                    box.OpenComponent<SxStack>(0);
                    box.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
                    box.AddComponentParameter(2, "Gap", ControlSize.Large);
                    box.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Center);
                    box.AddComponentParameter(4, "Style", "padding: var(--sx-spacing-xxl) 0;");
                    box.AddComponentParameter(5, "ChildContent", (RenderFragment)(stack =>
                    {
                        RenderIcon(stack, 0, "users-rectangle", "font-size: 4rem; color: var(--sx-colorNeutralForeground3);");
                        RenderText(stack, 1, TypographyVariant.Title2, "Access Denied");
                        RenderText(stack, 2, TypographyVariant.Body1, "You need administrator privileges to manage groups.", "text-align: center; max-width: 400px;");
                        // Only anonymous users get a login button. A signed-in user without the
                        // admin role sees the message alone.
                        if (!CurrentUser.IsAuthenticated)
                        {
                            stack.OpenComponent<SxLoginButton>(3);
                            stack.AddComponentParameter(4, "Text", "Login as Admin");
                            stack.CloseComponent();
                        }
                    }));
                    box.CloseComponent();
                }));
                section.CloseComponent();
            }));
            builder.CloseComponent();
        };
    }
}
