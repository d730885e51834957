/*
 * The button, display and content pages as a user tries them: toggle, split, menu and tile
 * buttons; the markdown viewer and editor; the QR code following its value. Each goes through the
 * real page (its preview and its property inspector), with the branches they rest on: a disabled
 * toggle raising nothing, empty markdown and an empty QR value drawing nothing.
 */
using BrinoRex.Workbench.Pages;
using Bunit;

namespace BrinoRex.Workbench.Tests;

/// <summary>
/// Buttons, markdown and QR code pages.
/// </summary>
public class DisplayTests : WorkbenchContext
{
    [Fact]
    public void ToggleButtonPressReachesThePageAndSurvivesAnInspectorEdit()
    {
        var cut = Render<ToggleButtonPage>();
        cut.Find(".sx-playground-preview .sx-toggle-button").Click();

        // The label edit re-renders the page, which hands the preview the state it was told of.
        cut.Find("[data-prop-id=label]").Change("Bold");
        var button = cut.Find(".sx-playground-preview .sx-toggle-button");
        Assert.Equal("true", button.GetAttribute("aria-pressed"));
        Assert.Contains("Bold", button.TextContent);
    }

    [Fact]
    public void DisabledToggleButtonIgnoresClicks()
    {
        var cut = Render<ToggleButtonPage>();
        cut.Find("[data-prop-id=disabled]").Change(true);

        cut.Find(".sx-playground-preview .sx-toggle-button").Click();
        cut.Find("[data-prop-id=label]").Change("Bold");
        Assert.Equal("false", cut.Find(".sx-playground-preview .sx-toggle-button").GetAttribute("aria-pressed"));
    }

    [Fact]
    public void MenuOfASplitButtonOpensFromItsToggle()
    {
        var cut = Render<SplitButtonPage>();
        var preview = () => cut.Find(".sx-playground-preview");
        Assert.DoesNotContain("菜单项 1", preview().TextContent);

        preview().QuerySelector(".sx-split-button-toggle")!.Click();
        Assert.Contains("菜单项 1", preview().TextContent);
    }

    [Fact]
    public void MenuButtonPickReachesThePageLogAndClosesTheMenu()
    {
        var cut = Render<MenuButtonPage>();
        cut.Find(".sx-playground-preview .sx-menu-button-trigger").Click();
        cut.FindAll(".sx-playground-preview .sx-menu-item").Single(i => i.TextContent.Contains("打开")).Click();

        Assert.Contains("打开 (Value: open)", cut.Find(".sx-menu-button-log-item").TextContent);
        Assert.Empty(cut.FindAll(".sx-playground-preview .sx-menu-item"));
    }

    [Fact]
    public void TileButtonBecomesALinkWhenTheInspectorGivesItAnHref()
    {
        var cut = Render<TileButtonPage>();
        Assert.Equal("BUTTON", cut.Find(".sx-playground-preview .sx-tile-button").TagName);

        cut.Find("[data-prop-id=href]").Change("/docs");
        Assert.Equal("/docs", cut.Find(".sx-playground-preview a.sx-tile-button").GetAttribute("href"));
    }

    [Fact]
    public void MarkdownViewerShowsHeadingsAndListsAndNothingForEmptyMarkdown()
    {
        var cut = Render<MarkdownViewerPage>();
        cut.Find("[data-prop-id=Value]").Change("# Title\n\n- one\n- two");
        var viewer = cut.Find(".sx-playground-preview .sx-markdown-viewer");
        Assert.Equal("Title", viewer.QuerySelector("h1")!.TextContent);
        Assert.Equal(2, viewer.QuerySelectorAll("ul > li").Length);

        cut.Find("[data-prop-id=Value]").Change("");
        Assert.Empty(cut.Find(".sx-playground-preview .sx-markdown-viewer").InnerHtml.Trim());
    }

    [Fact]
    public void MarkdownEditorPreviewFollowsTyping()
    {
        var cut = Render<SxMarkdownEditorPage>();
        cut.Find(".sx-playground-preview .sx-markdown-editor-source").Input("## Typed");

        Assert.Equal("Typed", cut.Find(".sx-playground-preview .sx-markdown-editor-preview h2").TextContent);
    }

    [Fact]
    public void QrCodeChangesWithItsValueAndDrawsNothingWhenEmpty()
    {
        var cut = Render<QRCodePage>();
        var before = cut.Find(".sx-playground-preview .sx-qr-code svg").OuterHtml;

        cut.Find("[data-prop-id=value]").Change("https://example.org/other");
        Assert.NotEqual(before, cut.Find(".sx-playground-preview .sx-qr-code svg").OuterHtml);

        cut.Find("[data-prop-id=value]").Change("");
        Assert.Empty(cut.FindAll(".sx-playground-preview .sx-qr-code svg"));
    }
}
