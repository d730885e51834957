/*
 * Theme, colour and error pages: the colour preview follows its sidebar and applies to the app's
 * theme, /theme-test drives the theme runtime module, /services/errors shows the raised error, and
 * the colour rules they rest on.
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
        Assert.Contains("#F7630C", cut.Find(".sx-theme-scope").GetAttribute("style"));

        cut.Find(".color-sidebar-presets .preset-btn[title='#0078D4']").Click();
        Assert.Contains("--sx-primary-500: #0078D4", cut.Find(".sx-theme-scope").GetAttribute("style"));
        Assert.Contains("#0078D4", cut.Find(".palette-strip").TextContent);

        cut.FindAll("button").Single(b => b.TextContent.Contains("应用到全局")).Click();
        Assert.Equal("#0078D4", Services.GetRequiredService<IThemeState>().PrimarySeedHex);
    }

    [Fact]
    public void ThemeTestButtonsCallTheThemeRuntime()
    {
        var module = JSInterop.SetupModule("./_content/BrinoRex.Blazor/js/theme-runtime.js");
        module.Setup<string>("ThemeRuntime.getPrimaryColor").SetResult("#3B82F6");
        module.Setup<string>("ThemeRuntime.getThemeMode").SetResult("dark");
        var cut = Render<ThemeTestPage>();

        cut.Find(".preset-color-btn[title='Red']").Click();
        Assert.Contains(module.Invocations["ThemeRuntime.setPrimaryColor"], i => Equals(i.Arguments[0], "#EF4444"));
    }

    [Fact]
    public void ErrorPageShowsTheRaisedErrorInTheShell()
    {
        Services.GetRequiredService<NavigationManager>().NavigateTo("/services/errors");
        var cut = Render<WorkbenchApp>();

        cut.WaitForAssertion(() => cut.FindAll("button").Single(b => b.TextContent.Contains("模拟 C# 异常")).Click());
        Assert.Contains("手动触发的 C# 异常", cut.Find(".sx-error-boundary").TextContent);

        cut.Find(".sx-error-boundary-dismiss").Click();
        Assert.Empty(cut.FindAll(".sx-error-boundary"));
    }

    [Theory]
    [InlineData("#12345")]
    [InlineData("not a colour")]
    [InlineData("")]
    public void ParseHexRefusesABadValue(string hex) =>
        Assert.Throws<FormatException>(() => SxColor.ParseHex(hex));

    [Fact]
    public void PaletteStepsRunFromLightToDarkAroundTheSeed()
    {
        var palette = SxColor.GeneratePalette("#0F6CBD");
        Assert.Equal([50, 100, 200, 300, 400, 500, 600, 700, 800, 900], palette.Keys);
        Assert.Equal("#0F6CBD", palette[500]);
        var lightness = palette.Values.Select(h => { var (r, g, b) = SxColor.ParseHex(h); return SxColor.RgbToHsl(r, g, b).L; }).ToList();
        Assert.Equal(lightness.OrderByDescending(l => l), lightness);
    }

    [Theory]
    [InlineData("#FFFF00", "#000000")]
    [InlineData("#0F6CBD", "#FFFFFF")]
    public void ContrastColourIsBlackOnLightAndWhiteOnDark(string background, string expected) =>
        Assert.Equal(expected, SxColor.GetContrastColor(background));
}
