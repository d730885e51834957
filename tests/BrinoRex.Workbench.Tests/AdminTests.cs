/*
 * Tests of the admin pages (users, roles, clients, groups, sessions, server detail, data browser,
 * profiles) signed in as the demo admin through their real markup, of the guard that keeps them
 * shut otherwise, and of the rules the in-memory servers rest on.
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
    private KeycloakRealmStore Realm => Services.GetRequiredService<KeycloakRealmStore>();

    private void SignIn(string username) =>
        Services.GetRequiredService<BuiltinIdentityService>().LoginAsAsync(DemoUsers.GetAll().Single(u => u.Username == username));

    private IRenderedComponent<T> RenderAsAdmin<T>(Action<ComponentParameterCollectionBuilder<T>>? parameters = null) where T : IComponent
    {
        SignIn("admin");
        return Render(parameters ?? (_ => { }));
    }

    /// <summary>The number on the stat card with the caption.</summary>
    private static string Stat<T>(IRenderedComponent<T> cut, string caption) where T : IComponent =>
        cut.FindAll(".sx-card").First(c => c.QuerySelector("[class*=sx-typography--caption]")?.TextContent == caption)
            .QuerySelector("[class*=sx-typography]:not([class*=caption])")!.TextContent;

    private static IElement Button<T>(IRenderedComponent<T> cut, string text) where T : IComponent =>
        cut.FindAll("button").First(b => b.GetAttribute("title") == text || b.TextContent.Trim() == text);

    [Fact]
    public void UsersRolesAndClientsPagesCountTheRealm()
    {
        var users = RenderAsAdmin<AdminUsersPage>();
        users.WaitForAssertion(() => Assert.Equal(Realm.GetAllUsers().Count.ToString(), Stat(users, "Total Users")));
        Assert.Equal("1", Stat(users, "Admins"));
        Assert.Equal($"1–5 of {Realm.GetAllUsers().Count} users", users.Find(".sx-admin-user-list-summary").TextContent);
        users.Find(".sx-admin-user-list-search").Change("manager@");
        Assert.Equal("manager", users.Find(".sx-admin-user-list-connected tbody td").TextContent);

        var roles = Render<AdminRolesPage>();
        roles.WaitForAssertion(() => Assert.Equal(Realm.GetRoles().Count.ToString(), Stat(roles, "Total Roles")));
        Assert.Equal(Realm.GetRoles().Count(r => r.IsSystem).ToString(), Stat(roles, "System Roles"));
        Assert.Equal(Realm.GetRoles().Count, roles.FindAll(".sx-admin-role-list-connected tbody tr").Count);

        var clients = Render<AdminClientsPage>();
        clients.WaitForAssertion(() => Assert.Equal(Realm.GetClients().Count.ToString(), Stat(clients, "Total Clients")));
        Assert.Equal(Realm.GetClients().Count(c => c.PublicClient).ToString(), Stat(clients, "Public"));
        Assert.Contains("brinorex-workbench", clients.Find(".sx-admin-client-list-connected").TextContent);
    }
}
