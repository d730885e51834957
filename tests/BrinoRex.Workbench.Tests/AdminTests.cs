/*
 * Tests of the admin pages (users, roles, clients, groups, sessions, server detail, data browser,
 * profiles) signed in as the demo admin through their real markup, and of the guard that keeps
 * them shut otherwise.
 */
using System.Text.Json;
using AngleSharp.Dom;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using BrinoRex.Identity.Admin.Models;
using BrinoRex.Identity.Admin.Providers;
using BrinoRex.Identity.Admin.Services;
using BrinoRex.Identity.Builtin;
using BrinoRex.Workbench.Pages.Admin;

namespace BrinoRex.Workbench.Tests;

/// <summary>
/// The admin family's jobs and rules.
/// </summary>
public class AdminTests : WorkbenchContext
{
    /// <summary>
    /// Resolves the realm store from the test's container on every access, so each expected count
    /// is read from whatever the store holds at that moment rather than being fixed in the test.
    /// </summary>
    private KeycloakRealmStore Realm => Services.GetRequiredService<KeycloakRealmStore>();

    /// <summary>
    /// Matches the demo user on Username with Single, so a name that is missing or shared by two
    /// demo users throws here. The task from LoginAsAsync is not awaited.
    /// </summary>
    private void SignIn(string username) =>
        Services.GetRequiredService<BuiltinIdentityService>().LoginAsAsync(DemoUsers.GetAll().Single(u => u.Username == username));

    /// <summary>
    /// Renders any admin page with the demo admin already signed in, so the page's first render
    /// sees an admin.
    /// </summary>
    private IRenderedComponent<T> RenderAsAdmin<T>(Action<ComponentParameterCollectionBuilder<T>>? parameters = null) where T : IComponent
    {
        // Signing in before Render matters because the guard is checked as the page renders; a
        // page rendered first shows the denied content instead.
        SignIn("admin");
        // A null builder is replaced by a no-op one, so callers without parameters still pass
        // Render a delegate.
        return Render(parameters ?? (_ => { }));
    }

    /// <summary>The number on the stat card with the caption.</summary>
    private static string Stat<T>(IRenderedComponent<T> cut, string caption) where T : IComponent =>
        cut.FindAll(".sx-card").First(c => c.QuerySelector("[class*=sx-typography--caption]")?.TextContent == caption)
            .QuerySelector("[class*=sx-typography]:not([class*=caption])")!.TextContent;

    /// <summary>
    /// Matches either the title attribute or the trimmed text, so icon-only buttons that carry only
    /// a title can be found. First throws when nothing matches, and when several match, the
    /// earliest in document order wins. This is why the dialog buttons in the sessions and profiles
    /// tests are searched inside .sx-dialog instead.
    /// </summary>
    private static IElement Button<T>(IRenderedComponent<T> cut, string text) where T : IComponent =>
        cut.FindAll("button").First(b => b.GetAttribute("title") == text || b.TextContent.Trim() == text);

    /// <summary>
    /// Compares the stat cards and list rows of the users, roles and clients pages with the realm
    /// store. It then switches the server selector to a server without an admin provider.
    /// </summary>
    [Fact]
    public void UsersRolesAndClientsPagesCountTheRealm()
    {
        var users = RenderAsAdmin<AdminUsersPage>();
        // WaitForAssertion retries until the card shows the store's count, since the first render
        // may come before the page has loaded its users.
        users.WaitForAssertion(() => Assert.Equal(Realm.GetAllUsers().Count.ToString(), Stat(users, "Total Users")));
        Assert.Equal("1", Stat(users, "Admins"));
        // The summary covers the first five users, so the list shows five rows per page. The
        // separator is an en dash, not a hyphen.
        Assert.Equal($"1–5 of {Realm.GetAllUsers().Count} users", users.Find(".sx-admin-user-list-summary").TextContent);
        // Typing "manager@" in the search box leaves only the user whose email starts that way.
        // Its first cell holds the username "manager".
        users.Find(".sx-admin-user-list-search").Change("manager@");
        Assert.Equal("manager", users.Find(".sx-admin-user-list-connected tbody td").TextContent);

        // No new sign-in is needed: the admin session from RenderAsAdmin lives in the shared
        // services and still holds for this page.
        var roles = Render<AdminRolesPage>();
        roles.WaitForAssertion(() => Assert.Equal(Realm.GetRoles().Count.ToString(), Stat(roles, "Total Roles")));
        Assert.Equal(Realm.GetRoles().Count(r => r.IsSystem).ToString(), Stat(roles, "System Roles"));
        // One table row per role, so with this realm the role list is not cut to a page.
        Assert.Equal(Realm.GetRoles().Count, roles.FindAll(".sx-admin-role-list-connected tbody tr").Count);

        var clients = Render<AdminClientsPage>();
        clients.WaitForAssertion(() => Assert.Equal(Realm.GetClients().Count.ToString(), Stat(clients, "Total Clients")));
        // The Public card counts only clients whose PublicClient flag is set.
        Assert.Equal(Realm.GetClients().Count(c => c.PublicClient).ToString(), Stat(clients, "Public"));
        Assert.Contains("brinorex-workbench", clients.Find(".sx-admin-client-list-connected").TextContent);

        // The selector writes the chosen server into AdminContextService, which is shared with
        // every page. The next assertion checks the service, not the markup.
        clients.Find(".sx-admin-server-selector").Change("data-server-local");
        Assert.Equal("data-server-local", Services.GetRequiredService<AdminContextService>().CurrentServer!.Id);
        // The data server has no admin provider, so the client count drops to 0 and the list shows
        // a message in place of rows.
        clients.WaitForAssertion(() => Assert.Equal("0", Stat(clients, "Total Clients")));
        Assert.Contains("has no admin provider", clients.Find(".sx-admin-client-list-connected").TextContent);
    }

    /// <summary>
    /// Walks one group through create, rename, add member, add role, remove both and delete. Each
    /// step is checked in the markup and again in the realm store.
    /// </summary>
    [Fact]
    public void GroupsPageCreatesRenamesFillsEmptiesAndDeletesAGroup()
    {
        var page = RenderAsAdmin<AdminGroupsPage>();
        // Single fails while the group is missing or listed twice, so each lookup also checks the
        // tree holds exactly one node with that name.
        IElement TreeNode(string name) => page.FindAll(".sx-tree-text").Single(t => t.TextContent == name);
        // Looks the group up by name on every call, so after the rename the new name finds the
        // same group.
        AdminGroup Group(string name) => Realm.GetAllGroups().Single(g => g.Name == name);

        Button(page, "Add Group").Click();
        page.Find(".sx-dialog input").Change("QA");
        Button(page, "Create Group").Click();
        // Clicking the tree node selects the group. Edit, Add and Delete below act on the selected
        // group.
        TreeNode("QA").Click();
        Button(page, "Edit").Click();
        page.Find(".sx-dialog input").Change("QA Team");
        Button(page, "Save Changes").Click();
        // The node is clicked again under its new name to open the renamed group's details panel.
        TreeNode("QA Team").Click();
        Assert.Equal("QA Team", page.Find(".groups-details-panel h2").TextContent);

        Button(page, "Add").Click();
        // Input (not Change) fires the picker's per-keystroke search. The first .user-select-item
        // is then a user matching "Regular", as the member assertion confirms.
        page.Find(".sx-dialog input").Input("Regular");
        page.Find(".user-select-item").Click();
        Button(page, "Add Selected").Click();
        Assert.Contains("Regular User", page.Find(".member-item").TextContent);
        Assert.Single(Realm.GetMembers(Group("QA Team").Id));

        page.Find("[data-tab-id=roles]").Click();
        Button(page, "Add Role").Click();
        // Single requires exactly one role checkbox in the dialog whose label mentions "manager".
        // Its inner input is ticked.
        page.FindAll(".sx-dialog .sx-checkbox").Single(c => c.TextContent.Contains("manager")).QuerySelector("input")!.Change(true);
        Button(page, "Add Selected").Click();
        Assert.Contains("manager", page.Find(".sx-tab-panel[data-tab-id=roles]").TextContent);
        Assert.Equal("manager", Realm.GetGroupRoles(Group("QA Team").Id).Single().Name);

        // Button takes the first "Remove" in the document. The checks that follow show it removed
        // the role while the roles tab is open.
        Button(page, "Remove").Click();
        Assert.DoesNotContain("manager", page.Find(".sx-tab-panel[data-tab-id=roles]").TextContent);
        Assert.Empty(Realm.GetGroupRoles(Group("QA Team").Id));
        page.Find("[data-tab-id=members]").Click();
        // With the members tab open, the first "Remove" removes the only member.
        Button(page, "Remove").Click();
        Assert.Empty(page.FindAll(".member-item"));
        Assert.Empty(Realm.GetMembers(Group("QA Team").Id));

        // Delete opens a confirmation, and "Delete Group" confirms it. Only then is the group
        // removed from tree and store.
        Button(page, "Delete").Click();
        Button(page, "Delete Group").Click();
        Assert.DoesNotContain(page.FindAll(".sx-tree-text"), t => t.TextContent == "QA Team");
        Assert.DoesNotContain(Realm.GetAllGroups(), g => g.Name == "QA Team");
    }

    /// <summary>
    /// Three sign-ins (user, manager, then admin inside RenderAsAdmin) give three sessions, so a
    /// later sign-in adds a session rather than replacing the last.
    /// </summary>
    [Fact]
    public void SessionsPageListsSignInsEndsOneThenAll()
    {
        SignIn("user");
        SignIn("manager");
        var page = RenderAsAdmin<AdminSessionsPage>();
        // Cast to the concrete toast service to read its Toasts list; the cast throws if a
        // different implementation is registered.
        var toasts = (BrinoRex.Blazor.Services.SxToastService)Services.GetRequiredService<BrinoRex.Blazor.Services.ISxToastService>();
        Assert.Equal("3", Stat(page, "Active Sessions"));
        Assert.Contains("Showing 3 of 3 sessions", page.Markup);

        // The first button in the manager's row asks for confirmation, and "Terminate" confirms.
        // Only that one session ends: 3 becomes 2.
        page.FindAll("tr").First(r => r.TextContent.Contains("manager")).QuerySelector("button")!.Click();
        Button(page, "Terminate").Click();
        Assert.Equal("2", Stat(page, "Active Sessions"));
        Assert.DoesNotContain(page.FindAll("tr"), r => r.TextContent.Contains("manager"));
        // The toast quotes the ended user's name in single quotes.
        Assert.Contains("'manager'", toasts.Toasts.Last().Message);

        Button(page, "Terminate All").Click();
        // "Terminate All" labels both the page button and the confirm button. The confirm is
        // therefore sought inside .sx-dialog with an exact text match.
        page.FindAll(".sx-dialog button").Single(b => b.TextContent.Trim() == "Terminate All").Click();
        Assert.Equal("0", Stat(page, "Active Sessions"));
        // Terminating all also ends the admin's own session, so the store holds no sessions
        // afterward.
        Assert.Empty(Realm.GetSessions());
        Assert.Equal("All sessions terminated.", toasts.Toasts.Last().Message);
    }

    [Fact]
    public void ServerDetailTestsTheConnectionAndCountsTheRealm()
    {
        var page = RenderAsAdmin<AdminServerDetailPage>(p => p.Add(x => x.ServerId, "keycloak-local"));
        // The stats and the connection state are checked in one retried block, because all of them
        // wait on the page's load from the Keycloak server.
        page.WaitForAssertion(() =>
        {
            Assert.Equal(Realm.GetAllUsers().Count.ToString(), page.Find(".sx-admin-server-stat--users .sx-admin-server-stat-value").TextContent);
            Assert.Contains("sx-admin-server-connection--ok", page.Markup);
            Assert.Equal(Realm.GetRoles().Count.ToString(), page.Find(".sx-admin-server-stat--roles .sx-admin-server-stat-value").TextContent);
            Assert.Equal(Realm.GetGroups().Count.ToString(), page.Find(".sx-admin-server-stat--groups .sx-admin-server-stat-value").TextContent);
        });

        // The button is found by title or text; after the test, the connection banner reads
        // "Connected".
        Button(page, "Test connection").Click();
        page.WaitForAssertion(() => Assert.Contains("Connected", page.Find(".sx-admin-server-connection").TextContent));
    }

    /// <summary>
    /// Points the Keycloak server at a local address where nothing answers, and saves it through
    /// config storage before rendering, so the page reads the changed address.
    /// </summary>
    [Fact]
    public async Task ConnectionTestFailsWhereNoServerAnswers()
    {
        var storage = Services.GetRequiredService<IAdminConfigStorage>();
        // Single requires exactly one Keycloak-type server in storage.
        var keycloak = (await storage.GetServersAsync()).Single(s => s.Type == ServerType.Keycloak);
        keycloak.BaseUrl = "http://127.0.0.1:9";
        await storage.SaveServerAsync(keycloak);

        var page = RenderAsAdmin<AdminServerDetailPage>(p => p.Add(x => x.ServerId, keycloak.Id));
        page.WaitForAssertion(() => Assert.Contains("Connection failed", page.Find(".sx-admin-server-connection").TextContent));
        // A failed connection leaves the user count as an em dash, not a number.
        Assert.Equal("—", page.Find(".sx-admin-server-stat--users .sx-admin-server-stat-value").TextContent);
    }

    /// <summary>
    /// Fills the groups table past one page, then checks paging, a user filter and the JSON export
    /// that goes out through JS interop.
    /// </summary>
    [Fact]
    public void DataBrowserListsTablesPagesFiltersAndExports()
    {
        // Adds 56 groups named "Team 00" to "Team 55". With the groups the realm already holds,
        // the table reaches the 60 rows asserted below.
        for (var i = 0; i < 56; i++) Realm.CreateGroup(new AdminGroup { Name = $"Team {i:00}" }, null);
        var page = RenderAsAdmin<AdminDataBrowserPage>(p => p.Add(x => x.ServerId, "data-server-local"));
        // The first option has an empty value (no namespace chosen), followed by the three
        // namespaces.
        Assert.Equal(["", "identity", "profiles", "preferences"], page.FindAll(".sx-admin-data-browser-namespace option").Select(o => o.GetAttribute("value")));

        page.Find(".sx-admin-data-browser-namespace").Change("identity");
        page.Find(".sx-admin-data-browser-table").Change("groups");
        // 60 rows at 50 per page: page 1 shows 50, page 2 shows the remaining 10, and Next is then
        // disabled.
        Assert.Equal(50, page.FindAll(".sx-admin-data-browser-rows tbody tr").Count);
        Assert.Equal("Page 1 of 2 (60 rows)", page.Find(".sx-admin-data-browser-summary").TextContent);
        page.Find(".sx-admin-data-browser-next").Click();
        Assert.Equal(10, page.FindAll(".sx-admin-data-browser-rows tbody tr").Count);
        Assert.True(page.Find(".sx-admin-data-browser-next").HasAttribute("disabled"));

        page.Find(".sx-admin-data-browser-table").Change("users");
        // The user filter only takes effect after the Search button is clicked.
        page.Find(".sx-admin-data-browser-user-filter").Change("demo-manager");
        page.Find(".sx-admin-data-browser-search").Click();
        Assert.Equal("demo-manager", page.Find(".sx-admin-data-browser-rows tbody td").TextContent);
        Assert.Single(page.FindAll(".sx-admin-data-browser-rows tbody tr"));

        page.Find(".sx-admin-data-browser-export").Click();
        // The export runs as an eval call. Its first argument is the script, which carries the
        // data as a base64 data URL.
        var script = (string)JSInterop.Invocations.Last(i => i.Identifier == "eval").Arguments[0]!;
        // Takes the text after "base64," up to the next single quote, which is the encoded file
        // body.
        var base64 = script.Split("base64,")[1].Split('\'')[0];
        using var json = JsonDocument.Parse(Convert.FromBase64String(base64));
        // The export holds only the filtered row: a one-element JSON array whose email belongs to
        // demo-manager.
        Assert.Equal("manager@brinorex.dev", json.RootElement.EnumerateArray().Single().GetProperty("email").GetString());
        // The file name joins namespace, table and filter value.
        Assert.Contains("identity_users_demo-manager_export.json", script);
    }

    /// <summary>
    /// Creates, renames and deletes one profile through the dialogs, checking the table and the
    /// profile service after each step.
    /// </summary>
    [Fact]
    public void ProfilesPageCreatesEditsAndDeletesAProfile()
    {
        var page = RenderAsAdmin<AdminProfilesPage>();
        var profiles = Services.GetRequiredService<BrinoRex.Identity.Admin.ISharedProfileAdminService>();
        // Single requires exactly one row mentioning "qa-user". After the delete, the row is
        // checked with DoesNotContain instead.
        IElement Row() => page.FindAll("tr").Single(r => r.TextContent.Contains("qa-user"));
        // Limits buttons to the dialog, since "Create Profile" also labels the page's own button.
        IElement DialogButton(string text) => page.FindAll(".sx-dialog button").Single(b => b.TextContent.Trim() == text);

        Button(page, "Create Profile").Click();
        page.Find(".sx-dialog input[placeholder='user-uuid-here']").Change("qa-user");
        page.Find(".sx-dialog input[placeholder='John Doe']").Change("QA User");
        // The dialog's first select is the language, as the PreferredLanguage check below
        // confirms.
        page.FindAll(".sx-dialog select").First().Change("ja-JP");
        DialogButton("Create Profile").Click();
        Assert.Contains("QA User", Row().TextContent);
        Assert.Equal("ja-JP", profiles.GetProfileAsync("qa-user").Result!.PreferredLanguage);

        // The edit and delete buttons are found through their pen and trash icons' parent
        // elements.
        Row().QuerySelector("[data-icon=pen]")!.ParentElement!.Click();
        page.Find(".sx-dialog input[placeholder='Enter display name']").Change("QA Lead");
        DialogButton("Save Changes").Click();
        Assert.Contains("QA Lead", Row().TextContent);

        Row().QuerySelector("[data-icon=trash]")!.ParentElement!.Click();
        DialogButton("Delete").Click();
        Assert.DoesNotContain(page.FindAll("tr"), r => r.TextContent.Contains("qa-user"));
        // .Result blocks on the service call; a deleted profile comes back null.
        Assert.Null(profiles.GetProfileAsync("qa-user").Result);
    }

    /// <summary>
    /// Each page must reload and drop its progress ring when the user and the server change from
    /// outside the renderer.
    /// </summary>
    [Theory]
    [InlineData(typeof(AdminUsersPage))]
    [InlineData(typeof(AdminRolesPage))]
    [InlineData(typeof(AdminGroupsPage))]
    [InlineData(typeof(AdminClientsPage))]
    [InlineData(typeof(AdminSessionsPage))]
    [InlineData(typeof(AdminProfilesPage))]
    [InlineData(typeof(BrinoRex.Workbench.Pages.Identity.SharedProfileAdminPage))]
    public void AdminPagesReloadOnUserAndServerChangesFromOutsideTheRenderer(Type page)
    {
        // DynamicComponent renders the theory's page type, which a generic Render call can't take
        // at run time.
        var cut = RenderAsAdmin<DynamicComponent>(p => p.Add(d => d.Type, page));
        var context = Services.GetRequiredService<AdminContextService>();
        // Both changes are raised here, off the renderer's dispatcher.
        SignIn("admin");
        // Passing the current server back is enough to raise a server change.
        context.SetServer(context.CurrentServer);
        // Passes once no progress ring is left, so a page that never finished its reload fails
        // here.
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll("[class*=sx-progress-ring]")));
    }

    /// <summary>
    /// No sign-in first: each admin page must show a denied message and none of its admin content.
    /// </summary>
    [Theory]
    [InlineData(typeof(AdminUsersPage))]
    [InlineData(typeof(AdminRolesPage))]
    [InlineData(typeof(AdminGroupsPage))]
    [InlineData(typeof(AdminClientsPage))]
    [InlineData(typeof(AdminSessionsPage))]
    [InlineData(typeof(AdminActivityPage))]
    [InlineData(typeof(AdminProfilesPage))]
    [InlineData(typeof(BrinoRex.Workbench.Pages.Identity.SharedProfileAdminPage))]
    [InlineData(typeof(AdminServerDetailPage))]
    [InlineData(typeof(AdminDataBrowserPage))]
    public void AdminPagesRefuseVisitorsAndNonAdmins(Type page)
    {
        // The third denied title comes from the localizer, for pages that use the localized
        // servers-page text.
        var denied = new[] { "Access Denied", "Authentication Required", Services.GetRequiredService<BrinoRex.Core.IBrinoRexLocalizer>()["Admin.ServersPage.Unauthorized.Title"] };
        // A builder opens the page by Type. ServerId is passed only to page types that declare
        // such a property, checked by reflection.
        var cut = Render(b =>
        {
            b.OpenComponent(0, page);
            if (page.GetProperty("ServerId") is not null) b.AddComponentParameter(1, "ServerId", "keycloak-local");
            b.CloseComponent();
        });
        // Passes when the markup contains at least one of the three denied texts.
        Assert.Contains(denied, cut.Markup.Contains);
        Assert.Empty(cut.FindAll(".sx-admin-server-selector, .sx-admin-server-detail-page, .sx-admin-data-browser-page"));

        // Signing in as a non-admin runs on the renderer's dispatcher, and the page must still
        // refuse.
        cut.InvokeAsync(() => SignIn("user"));
        Assert.Contains(denied, cut.Markup.Contains);
        Assert.Empty(cut.FindAll(".sx-admin-server-selector, .sx-admin-server-detail-page, .sx-admin-data-browser-page"));
    }
}
