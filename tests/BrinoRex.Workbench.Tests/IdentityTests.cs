/*
 * Tests of the identity pages (demo sign-in, user bar, auth guard, shared profile, preferences,
 * tenant switcher, /authentication) through their real markup, and of the rules they rest on.
 */
using AngleSharp.Dom;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using BrinoRex.Identity.Builtin;
using BrinoRex.Workbench.Pages;
using BrinoRex.Workbench.Pages.Identity;

namespace BrinoRex.Workbench.Tests;

/// <summary>
/// The identity family's jobs and rules.
/// </summary>
public class IdentityTests : WorkbenchContext
{
    /// <summary>
    /// Matches demo users on UserId (for example "demo-admin"), unlike the admin tests, which match
    /// on Username.
    /// </summary>
    private void SignIn(string userId) =>
        Services.GetRequiredService<BuiltinIdentityService>().LoginAsAsync(DemoUsers.GetAll().Single(u => u.UserId == userId));

    /// <summary>
    /// Matches on a substring, so "Regular User" also hits "Regular User (user)"; the earliest
    /// button in the document wins.
    /// </summary>
    private static void Click<T>(IRenderedComponent<T> cut, string text) where T : IComponent =>
        cut.FindAll(".sx-button").First(b => b.TextContent.Contains(text)).Click();

    /// <summary>
    /// Last rather than First, so when a card encloses another card with the same text, the later,
    /// inner one is used.
    /// </summary>
    private static IElement Card<T>(IRenderedComponent<T> cut, string title) where T : IComponent =>
        cut.FindAll(".sx-card").Last(c => c.TextContent.Contains(title));

    [Fact]
    public void OverviewSignsInAsDemoAdminAndOut()
    {
        var cut = Render<IdentityOverviewPage>();
        Assert.Contains("You are not logged in", cut.Markup);

        // The first demo card signs in as the admin. The status then lists name, group and a
        // permission, and the cards disappear.
        cut.FindAll(".demo-user-card")[0].Click();
        var status = Card(cut, "Current User Status").TextContent;
        Assert.Contains("Admin User", status);
        Assert.Contains("Administrators", status);
        Assert.Contains("admin:settings", status);
        Assert.Empty(cut.FindAll(".demo-user-card"));

        Click(cut, "Logout");
        Assert.Contains("You are not logged in", cut.Markup);
    }

    [Fact]
    public void ShellUserBarLogsInAsTheFirstDemoUser()
    {
        var cut = Render<WorkbenchApp>();
        // The click is retried until the shell has rendered its login button; it signs in as the
        // first demo user, the admin.
        cut.WaitForAssertion(() => cut.Find(".sx-identity-user-bar-login").Click());
        Assert.Equal("Admin User", cut.Find(".sx-identity-user-bar-name").TextContent);
    }

    [Fact]
    public void UserBarPageInspectorDrivesThePreview()
    {
        var cut = Render<BrinoRex.Workbench.Pages.UserBarPage>();
        cut.Find("[data-prop-id=userName]").Change("Li Si");
        Assert.Equal("Li Si", cut.Find(".sx-playground-preview .sx-user-bar-name").TextContent);
        // Collapsing the user bar removes the name element altogether.
        cut.Find("[data-prop-id=isCollapsed]").Change(true);
        Assert.Empty(cut.FindAll(".sx-playground-preview .sx-user-bar-name"));
    }

    [Fact]
    public void GuardPageOpensForTheSignedInUsersRolesAndPermissions()
    {
        // With no one signed in, the admin guard denies. The regular user passes the write check
        // but fails admin settings.
        var cut = Render<AuthGuardPage>();
        Assert.Contains("Admin access required", cut.Markup);

        Click(cut, "Regular User (user)");
        Assert.Contains("Admin access required", cut.Markup);
        Assert.Contains("You have write permission", cut.Markup);
        Assert.Contains("Insufficient permissions for admin settings", cut.Markup);
    }

    [Theory]
    [InlineData("demo-guest", "This content requires 'admin' or 'user' role.")]
    [InlineData("demo-admin", "Full access granted. You can modify system settings.")]
    public void GuardPageNeedsASignInOneOfTheGuardsRolesAndItsPermission(string userId, string shown)
    {
        // Sign-in comes before render, so the guard's first render already sees the user.
        SignIn(userId);
        var cut = Render<AuthGuardPage>();
        Assert.Contains(shown, cut.Markup);
    }

    [Fact]
    public void SharedProfileSavesLanguageThemeAndTimezone()
    {
        // Each select is found again after a Change, because every change re-renders the form.
        var cut = Render<SharedProfilePage>();
        Click(cut, "Regular User");
        var form = Card(cut, "Edit Shared Profile");
        form.QuerySelectorAll("select")[0].Change("ja-JP");
        Card(cut, "Edit Shared Profile").QuerySelectorAll("select")[1].Change("dark");
        Card(cut, "Edit Shared Profile").QuerySelectorAll("select")[2].Change("Asia/Tokyo");
        Click(cut, "Save Changes");

        // A second render of the page shows the saved values, so the profile outlives the first
        // component.
        var again = Render<SharedProfilePage>();
        var shown = again.Find(".sx-grid").TextContent;
        Assert.Contains("ja-JP", shown);
        Assert.Contains("dark", shown);
        Assert.Contains("Asia/Tokyo", shown);
    }

    [Fact]
    public void ProfileAdminEditsAnotherUsersProfile()
    {
        // Two sign-ins create two profiles, which the admin page then lists.
        SignIn("demo-user");
        SignIn("demo-admin");
        var cut = Render<SharedProfileAdminPage>();
        Assert.Contains("Showing 2 of 2 profiles", cut.Markup);

        // The first button in the demo-user row opens the edit dialog; its first input is the
        // display name.
        cut.FindAll("tr").Single(r => r.TextContent.Contains("demo-user")).QuerySelector(".sx-button")!.Click();
        cut.Find("[role=dialog] input").Change("Renamed User");
        Click(cut, "Save Changes");
        Assert.Contains("Renamed User", cut.FindAll("tr").Single(r => r.TextContent.Contains("demo-user")).TextContent);
    }

    [Fact]
    public void PreferencesInheritFromTheNearestScopeAndFallBackWhenCleared()
    {
        SignIn("demo-user");
        var cut = Render<PreferencesPage>();
        // Picks the scope, then the theme, then saves. The scope must be chosen first so the theme
        // is saved under it.
        void Save(string scope, string theme)
        {
            cut.FindAll("select")[0].Change(scope);
            cut.FindAll("select")[1].Change(theme);
            Click(cut, "Save");
        }
        Save("/", "light");
        Save("/devtools", "dark");

        // /devtools/ide has no values of its own, so it resolves from the nearest saved ancestor,
        // /devtools (dark).
        Click(cut, "/devtools/ide");
        string ResolvedFrom() => cut.FindAll(".sx-typography").Last(e => e.TextContent.Contains("Resolved from scopes")).TextContent.Trim();
        Assert.Equal("Resolved from scopes: /devtools", ResolvedFrom());
        Assert.Contains("dark", Card(cut, "Resolved Preferences").TextContent);

        // After Clear Scope, resolution falls back to the root scope's light theme.
        Click(cut, "Clear Scope");
        Assert.Equal("Resolved from scopes: /", ResolvedFrom());
        Assert.Contains("light", Card(cut, "Resolved Preferences").TextContent);
    }

    [Fact]
    public void TenantSwitchChangesTheRolesShown()
    {
        var cut = Render<TenantSwitcherPage>();
        Click(cut, "Multi-Tenant User");
        Assert.Contains("Acme Corporation", Card(cut, "Current Tenant Context").TextContent);

        // Switching to Globex shows a member role and no Owner, so roles follow the chosen tenant.
        cut.Find("select.sx-tenant-switcher").Change("globex");
        var current = Card(cut, "Current Tenant Context").TextContent;
        Assert.Contains("Globex Inc.", current);
        Assert.Contains("member", current);
        Assert.DoesNotContain("Owner", current);
    }

    [Theory]
    [InlineData("logged-out", "You have been successfully logged out.")]
    [InlineData("login-failed", "There was an error during the login process.")]
    public void AuthenticationPageShowsItsOwnMessages(string action, string message)
    {
        // The Action parameter chooses which message the authentication page shows.
        var cut = Render<Authentication>(p => p.Add(a => a.Action, action));
        Assert.Contains(message, cut.Find(".authentication-message").TextContent);
    }
}
