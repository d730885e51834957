/*
 * Theme, colour and error pages: the colour preview follows its sidebar, applies to the app's
 * theme and shows no colours for a seed that is not one, /theme-test drives the theme runtime
 * module, and /services/errors shows the raised error.
 */
using BrinoRex.Core;
using BrinoRex.Workbench.Pages;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;

namespace BrinoRex.Workbench.Tests;

/// <summary>
/// Theme, colour and error jobs.
/// </summary>
public class ThemeTests : WorkbenchContext
{
    [Fact]
    public void ColorPreviewFollowsSidebarAndAppliesToTheTheme()
    {
        var cut = Render<ColorDesignPreviewPage>();
        // Before any click the preview scope's inline style already carries #F7630C, so the page
        // starts from that seed.
        Assert.Contains("#F7630C", cut.Find(".sx-theme-scope").GetAttribute("style"));

        // Picking the #0078D4 preset updates the preview scope's primary variable and the palette
        // strip at once, with no apply step.
        cut.Find(".color-sidebar-presets .preset-btn[title='#0078D4']").Click();
        Assert.Contains("--sx-primary-500: #0078D4", cut.Find(".sx-theme-scope").GetAttribute("style"));
        Assert.Contains("#0078D4", cut.Find(".palette-strip").TextContent);

        // IThemeState changes only after this button is pressed, so the next assertion checks the
        // global state rather than the preview.
        cut.FindAll("button").Single(b => b.TextContent.Contains("应用到全局")).Click();
        Assert.Equal("#0078D4", Services.GetRequiredService<IThemeState>().PrimarySeedHex);

        // The first preset of the second sidebar section sets a background seed, which applying
        // makes non-null in IThemeState.
        cut.Find(".color-sidebar-section:nth-of-type(2) .preset-btn").Click();
        cut.FindAll("button").Single(b => b.TextContent.Contains("应用到全局")).Click();
        Assert.NotNull(Services.GetRequiredService<IThemeState>().BackgroundSeedHex);
        // Clearing takes effect globally only after another apply, which is why the apply button
        // is pressed again before checking for null.
        cut.FindAll("button").Single(b => b.TextContent.Contains("清除背景色")).Click();
        cut.FindAll("button").Single(b => b.TextContent.Contains("应用到全局")).Click();
        Assert.Null(Services.GetRequiredService<IThemeState>().BackgroundSeedHex);
    }

    [Fact]
    public void ColorPreviewShowsNoColoursForASeedThatIsNotOne()
    {
        var cut = Render<ColorDesignPreviewPage>();
        // A colour name is typed as the seed; the checks expect no primary variables and no hex
        // text, so it is not taken as a colour.
        cut.Find(".color-sidebar-input .sx-input input").Change("red");

        Assert.DoesNotContain("--sx-primary", cut.Find(".sx-theme-scope").GetAttribute("style"));
        Assert.DoesNotContain("#", cut.Find(".palette-strip").TextContent);
    }

    [Fact]
    public void ThemeTestButtonsCallTheThemeRuntime()
    {
        // The module setup records calls to this path so they can be inspected, and the two
        // getters are given fixed results.
        var module = JSInterop.SetupModule("./_content/BrinoRex.Blazor/js/theme-runtime.js");
        module.Setup<string>("ThemeRuntime.getPrimaryColor").SetResult("#3B82F6");
        module.Setup<string>("ThemeRuntime.getThemeMode").SetResult("dark");
        var cut = Render<ThemeTestPage>();

        cut.Find(".preset-color-btn[title='Red']").Click();
        // Passes when any recorded setPrimaryColor call has #EF4444 as its first argument.
        Assert.Contains(module.Invocations["ThemeRuntime.setPrimaryColor"], i => Equals(i.Arguments[0], "#EF4444"));
    }

    [Fact]
    public void ErrorPageShowsTheRaisedErrorInTheShell()
    {
        // Navigating before rendering makes the shell start on the error page instead of home.
        Services.GetRequiredService<NavigationManager>().NavigateTo("/services/errors");
        var cut = Render<WorkbenchApp>();

        // The button exists only once the routed page has rendered, so finding and clicking it is
        // retried inside WaitForAssertion.
        cut.WaitForAssertion(() => cut.FindAll("button").Single(b => b.TextContent.Contains("模拟 C# 异常")).Click());
        Assert.Contains("手动触发的 C# 异常", cut.Find(".sx-error-boundary").TextContent);

        // Dismissing removes the error boundary's markup entirely.
        cut.Find(".sx-error-boundary-dismiss").Click();
        Assert.Empty(cut.FindAll(".sx-error-boundary"));
    }
}
