/*
 * Navigation, menu, overlay and toast pages as a user tries them: overlays open and close, the
 * accordion switches, a menu item's or nav menu link's click reaches the page, pagination shows
 * another page, toasts appear with the typed title and go away, the toast code names the optional
 * arguments it writes, the nav-test page goes a level deeper; and the rules these rest on.
 */
using AngleSharp.Dom;
using BrinoRex.Workbench.Pages;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;

namespace BrinoRex.Workbench.Tests;

/// <summary>
/// The navigation and overlay family through its real pages.
/// </summary>
public class NavigationTests : WorkbenchContext
{
    /// <summary>The first button (of the whole page) whose text is <paramref name="text"/>.</summary>
    private static IElement Button<T>(IRenderedComponent<T> cut, string text) where T : IComponent =>
        cut.FindAll("button").First(b => b.TextContent.Trim() == text);

    [Fact]
    public void DialogAndDrawerOpenFromTheirButtonsAndClose()
    {
        var dialog = Render<DialogPage>();
        // Before opening, no dialog markup exists in the preview at all.
        Assert.Empty(dialog.FindAll(".sx-playground-preview .sx-dialog"));
        // Button searches the whole page by trimmed text and takes the first match.
        Button(dialog, "打开对话框演示").Click();
        Assert.Equal("提交反馈", dialog.Find(".sx-playground-preview .sx-dialog .sx-dialog-title").TextContent);
        // The secondary action closes the dialog and removes it from the markup.
        dialog.Find(".sx-playground-preview .sx-dialog-secondary").Click();
        Assert.Empty(dialog.FindAll(".sx-playground-preview .sx-dialog"));

        var drawer = Render<DrawerPage>();
        // The drawer, unlike the dialog, is always rendered; opening and closing only toggle its
        // hidden attribute.
        Assert.True(drawer.Find(".sx-playground-preview .sx-drawer").HasAttribute("hidden"));
        // The first button in the preview opens the drawer.
        drawer.Find(".sx-playground-preview button").Click();
        Assert.False(drawer.Find(".sx-playground-preview .sx-drawer").HasAttribute("hidden"));
        drawer.Find(".sx-playground-preview .sx-drawer-close").Click();
        Assert.True(drawer.Find(".sx-playground-preview .sx-drawer").HasAttribute("hidden"));
    }

    [Fact]
    public void TooltipShowsOnHoverAndReportsBothWays()
    {
        var cut = Render<TooltipPage>();
        var tooltip = () => cut.Find(".sx-playground-preview .sx-tooltip");

        // Hovering renders a role=tooltip element, and the page writes the event's name into the
        // preview.
        tooltip().MouseEnter();
        Assert.NotNull(tooltip().QuerySelector("[role=tooltip]"));
        Assert.Contains("OnTooltipOpened", cut.Find(".sx-playground-preview").TextContent);

        tooltip().MouseLeave();
        Assert.Null(tooltip().QuerySelector("[role=tooltip]"));
        Assert.Contains("OnTooltipClosed", cut.Find(".sx-playground-preview").TextContent);
    }

    [Fact]
    public void AccordionSwitchesItsExpandedPanel()
    {
        var cut = Render<AccordionPage>();
        // The lambda re-reads the items after each click.
        var items = () => cut.Find(".sx-playground-preview .sx-accordion").QuerySelectorAll(".sx-accordion-item");
        // The first panel starts expanded.
        Assert.Contains("sx-expanded", items()[0].ClassName);

        // Opening the second panel collapses the first, so only one panel is open at a time.
        items()[1].QuerySelector(".sx-accordion-heading")!.Click();
        Assert.DoesNotContain("sx-expanded", items()[0].ClassName);
        Assert.Contains("面板 2 的内容", items()[1].TextContent);

        // Clicking the open heading again closes it, leaving no panel in the markup.
        items()[1].QuerySelector(".sx-accordion-heading")!.Click();
        Assert.Empty(cut.FindAll(".sx-playground-preview .sx-accordion-panel"));
    }

    [Fact]
    public void DisabledAccordionItemRaisesNothing()
    {
        var cut = Render<AccordionPage>();
        // With the accordion disabled, a click on the first heading must leave that item expanded.
        cut.Find("[data-prop-id=disabled]").Change(true);

        cut.Find(".sx-playground-preview .sx-accordion-heading").Click();

        Assert.Contains("sx-expanded", cut.Find(".sx-playground-preview .sx-accordion-item").ClassName);
    }

    [Fact]
    public void MenuItemClickReachesThePage()
    {
        var cut = Render<MenuPage>();
        // Menu items are absent until the menu is opened.
        Assert.Empty(cut.FindAll(".sx-playground-preview .sx-menu-item"));

        // The first button in the preview opens the menu.
        cut.Find(".sx-playground-preview button").Click();
        cut.FindAll(".sx-playground-preview .sx-menu-item").First(i => i.TextContent.Contains("新建文件")).Click();

        // The page writes the chosen item's text, id and value into its markup, and the menu
        // closes after the choice.
        Assert.Contains("菜单项选择: 新建文件 (ID: new_file, Value: new_file)", cut.Markup);
        Assert.Empty(cut.FindAll(".sx-playground-preview .sx-menu-item"));
    }

    [Fact]
    public void NavMenuLinkClickMarksItSelectedOnThePage()
    {
        // The navigation manager's URI is set before rendering, so link matching starts from the
        // component page's address.
        Services.GetRequiredService<NavigationManager>().NavigateTo("/components/SxNavMenu");
        var cut = Render<NavMenuPage>();
        var home = () => cut.FindAll(".sx-playground-preview .sx-nav-menu-link").First(a => a.TextContent.Contains("首页 Home"));
        Assert.DoesNotContain("active", home().ClassList);

        home().Click();

        Assert.Contains("active", home().ClassList);
    }

    [Fact]
    public void PaginationShowsAnotherPage()
    {
        var cut = Render<PaginationPage>();
        var preview = () => cut.Find(".sx-playground-preview");

        // The page button reading "3" is clicked.
        preview().QuerySelectorAll(".sx-pagination-page").First(b => b.TextContent == "3").Click();

        // The page reports the current page in text and marks its button with aria-current=page.
        Assert.Contains("当前显示第 3 页", preview().TextContent);
        Assert.Equal("3", preview().QuerySelector("[aria-current=page]")!.TextContent);
        // The next button moves on from page 3 to page 4.
        preview().QuerySelector(".sx-pagination-next")!.Click();
        Assert.Contains("当前显示第 4 页", preview().TextContent);
    }

    /// <summary>The shell showing the toast page, as a user reaches it.</summary>
    private IRenderedComponent<WorkbenchApp> ToastPageInShell()
    {
        // The whole app is rendered after navigating, so the router shows the toast page and the
        // toast host is part of the markup.
        Services.GetRequiredService<NavigationManager>().NavigateTo("/components/SxToast");
        var cut = Render<WorkbenchApp>();
        // Button throws through First while the page's button is absent, so WaitForAssertion
        // retries until the routed page has rendered.
        cut.WaitForAssertion(() => Button(cut, "BottomLeft"));
        return cut;
    }

    [Fact]
    public void ToastsAppearAtTheirPositionAndGoAwayAfterTheirTimeout()
    {
        var cut = ToastPageInShell();

        Button(cut, "BottomLeft").Click();
        // The toast must appear in the host under the container marked data-position=BottomLeft.
        cut.WaitForAssertion(() => Assert.Contains("来自 BottomLeft 的通知",
            cut.Find(".sx-toast-host [data-position=BottomLeft] .sx-toast-accent").TextContent));
        // The accent toast is hovered before the short one is raised. At the end it is still
        // shown, while the neutral one has gone.
        cut.Find(".sx-toast-accent").MouseEnter();

        Button(cut, "1 秒").Click();
        cut.WaitForAssertion(() => Assert.Contains("一闪即逝", cut.Find(".sx-toast-neutral").TextContent));
        // The 1-second toast must be removed within 5 seconds.
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".sx-toast-neutral")), TimeSpan.FromSeconds(5));
        Assert.NotEmpty(cut.FindAll(".sx-toast-accent"));
    }

    [Fact]
    public void ToastShowsTheTitleTypedInTheInspector()
    {
        var cut = ToastPageInShell();

        // The title typed in the inspector is what the trigger button's toast shows.
        cut.Find("[data-prop-id=title]").Change("已保存草稿");
        Button(cut, "触发通知").Click();

        cut.WaitForAssertion(() => Assert.Equal("已保存草稿", cut.Find(".sx-toast-host .sx-toast-title").TextContent));

        cut.Find("[data-prop-id=appearance]").Change("Neutral");
        cut.Find("[data-prop-id=duration]").Change("8000");
        // The title is written as a plain argument and the duration as the named timeout argument;
        // the markup is searched directly.
        Assert.Contains("\"已保存草稿\", timeout: 8000);", cut.Markup);
    }

    [Fact]
    public void NavTestGoesALevelDeeperAndKeepsItsState()
    {
        // The page takes its level as a parameter, starting at 1.
        var cut = Render<InternalNavTestPage>(p => p.Add(n => n.Level, 1));
        Assert.NotNull(cut.Find("a[href$='/internal/nav-test/2']"));
        // The click counter starts at 0 and is clicked once.
        Button(cut, "点击计数: 0").Click();

        // Re-rendering with new parameters keeps the same component instance, so the count of 1
        // survives the level change.
        cut.Render(p => p.Add(n => n.Level, 2));
        Assert.Contains("第 2 级", cut.Markup);
        Assert.NotNull(Button(cut, "点击计数: 1"));
        Assert.NotNull(cut.Find("a[href$='/internal/nav-test/3']"));

        // At level 3 no link to a deeper level is rendered.
        cut.Render(p => p.Add(n => n.Level, 3));
        Assert.Empty(cut.FindAll("a[href*='/internal/nav-test/']"));
    }
}
