/*
 * The app shell: WorkbenchApp with Program's services shows the sidebar and the home page, follows
 * a navigation, shows its not-found text for an unknown address, opens the settings drawer from
 * the user bar, and switches its texts when the language changes in the settings view.
 */
using BrinoRex.Core;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;

namespace BrinoRex.Workbench.Tests;

/// <summary>
/// The shell every page lives in.
/// </summary>
public class ShellTests : WorkbenchContext
{
    [Fact]
    public void ShellShowsSidebarAndHomePageAndFollowsNavigation()
    {
        var cut = Render<WorkbenchApp>();

        cut.WaitForAssertion(() => Assert.NotEmpty(cut.FindAll(".sx-home-hero")));
        Assert.NotEmpty(cut.FindAll(".sx-workbench-nav a[href='/tokens']"));

        Services.GetRequiredService<NavigationManager>().NavigateTo("/components/SxStack");
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".sx-home-hero")));
        Assert.Contains("active", cut.Find(".sx-workbench-nav a[href='/components/SxStack']").ClassName);
    }

    [Fact]
    public void UnknownAddressShowsNotFoundText()
    {
        Services.GetRequiredService<NavigationManager>().NavigateTo("/no/such/page");
        var cut = Render<WorkbenchApp>();

        cut.WaitForAssertion(() => Assert.Contains("页面未找到", cut.Find(".sx-workbench-not-found").TextContent));
    }

    [Fact]
    public void ChoosingEnglishTurnsTheShellTextsToEnglishAndBack()
    {
        var cut = Render<WorkbenchApp>();
        cut.WaitForAssertion(() => Assert.Contains("BrinoRex 工作台", cut.Find(".sx-app-shell-title").TextContent));

        cut.Find(".sx-identity-user-bar-settings").Click();
        cut.Find(".sx-settings-language").Change("en-US");
        Assert.Equal("en-US", Services.GetRequiredService<ILocaleState>().CultureName);
        cut.WaitForAssertion(() => Assert.Contains("BrinoRex Workbench", cut.Find(".sx-app-shell-title").TextContent));

        cut.Find(".sx-settings-language").Change("zh-CN");
        cut.WaitForAssertion(() => Assert.Contains("BrinoRex 工作台", cut.Find(".sx-app-shell-title").TextContent));
    }
}
