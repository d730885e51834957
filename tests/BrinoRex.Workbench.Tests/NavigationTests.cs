/*
 * Navigation, menu, overlay and toast pages as a user tries them: overlays open and close, the
 * accordion switches, a menu item's click reaches the page, pagination shows another page, toasts
 * appear and go away, the nav-test page goes a level deeper; and the rules these rest on.
 */
using AngleSharp.Dom;
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Components.App;
using BrinoRex.Blazor.Services;
using BrinoRex.Workbench.Pages;
using Microsoft.AspNetCore.Components;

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
        Assert.Empty(dialog.FindAll(".sx-playground-preview .sx-dialog"));
        Button(dialog, "打开对话框演示").Click();
        Assert.Equal("提交反馈", dialog.Find(".sx-playground-preview .sx-dialog .sx-dialog-title").TextContent);
        dialog.Find(".sx-playground-preview .sx-dialog-secondary").Click();
        Assert.Empty(dialog.FindAll(".sx-playground-preview .sx-dialog"));

        var drawer = Render<DrawerPage>();
        Assert.True(drawer.Find(".sx-playground-preview .sx-drawer").HasAttribute("hidden"));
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
        var items = () => cut.Find(".sx-playground-preview .sx-accordion").QuerySelectorAll(".sx-accordion-item");
        Assert.Contains("sx-expanded", items()[0].ClassName);

        items()[1].QuerySelector(".sx-accordion-heading")!.Click();
        Assert.DoesNotContain("sx-expanded", items()[0].ClassName);
        Assert.Contains("面板 2 的内容", items()[1].TextContent);

        items()[1].QuerySelector(".sx-accordion-heading")!.Click();
        Assert.Empty(cut.FindAll(".sx-playground-preview .sx-accordion-panel"));
    }

    [Fact]
    public void DisabledAccordionItemRaisesNothing()
    {
        var raised = 0;
        var cut = Render<SxAccordion>(p => p
            .Add(a => a.ActiveIdChanged, (string _) => raised++)
            .Add(a => a.ChildContent, (RenderFragment)(b =>
            {
                b.OpenComponent<SxAccordionItem>(0);
                b.AddComponentParameter(1, "Id", "off");
                b.AddComponentParameter(2, "Disabled", true);
                b.CloseComponent();
            })));

        cut.Find(".sx-accordion-heading").Click();

        Assert.Equal(0, raised);
        Assert.Empty(cut.FindAll(".sx-expanded"));
    }

    [Fact]
    public void MenuItemClickReachesThePage()
    {
        var cut = Render<MenuPage>();
        Assert.Empty(cut.FindAll(".sx-playground-preview .sx-menu-item"));

        cut.Find(".sx-playground-preview button").Click();
        cut.FindAll(".sx-playground-preview .sx-menu-item").First(i => i.TextContent.Contains("新建文件")).Click();

        Assert.Contains("菜单项选择: 新建文件 (ID: new_file, Value: new_file)", cut.Markup);
        Assert.Empty(cut.FindAll(".sx-playground-preview .sx-menu-item"));
    }

    [Fact]
    public void PaginationShowsAnotherPage()
    {
        var cut = Render<PaginationPage>();
        var preview = () => cut.Find(".sx-playground-preview");

        preview().QuerySelectorAll(".sx-pagination-page").First(b => b.TextContent == "3").Click();

        Assert.Contains("当前显示第 3 页", preview().TextContent);
        Assert.Equal("3", preview().QuerySelector("[aria-current=page]")!.TextContent);
        preview().QuerySelector(".sx-pagination-next")!.Click();
        Assert.Contains("当前显示第 4 页", preview().TextContent);
    }

    [Fact]
    public void ToastsAppearAtTheirPositionAndGoAwayAfterTheirTimeout()
    {
        var cut = Render<SxAppRoot>(p => p.Add(r => r.ChildContent, (RenderFragment)(b =>
        {
            b.OpenComponent<ToastPage>(0);
            b.CloseComponent();
        })));

        Button(cut, "BottomLeft").Click();
        cut.WaitForAssertion(() => Assert.Contains("来自 BottomLeft 的通知",
            cut.Find(".sx-toast-host [data-position=BottomLeft] .sx-toast-accent").TextContent));

        Button(cut, "1 秒").Click();
        cut.WaitForAssertion(() => Assert.Contains("一闪即逝", cut.Find(".sx-toast-neutral").TextContent));
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".sx-toast-neutral")), TimeSpan.FromSeconds(3));
        Assert.NotEmpty(cut.FindAll(".sx-toast-accent"));
    }

    [Fact]
    public void ToastIsRemovedOnlyAfterItsOwnTimeoutAndNotWhileHeld()
    {
        var toasts = new SxToastService();
        toasts.Notify("same", timeout: 30);
        toasts.Notify("same", timeout: 60_000);
        toasts.Notify("held", timeout: 30);
        var held = toasts.Toasts[2];
        toasts.Pause(held);

        SpinWait.SpinUntil(() => toasts.Toasts.Count < 3, TimeSpan.FromSeconds(5));
        Thread.Sleep(100);
        Assert.Equal(new[] { 60_000, 30 }, toasts.Toasts.Select(t => t.Timeout));

        toasts.Resume(held);
        SpinWait.SpinUntil(() => toasts.Toasts.Count < 2, TimeSpan.FromSeconds(5));
        Assert.Equal(60_000, Assert.Single(toasts.Toasts).Timeout);
    }

    [Fact]
    public void NavTestGoesALevelDeeperAndKeepsItsState()
    {
        var cut = Render<InternalNavTestPage>(p => p.Add(n => n.Level, 1));
        Assert.NotNull(cut.Find("a[href$='/internal/nav-test/2']"));
        Button(cut, "点击计数: 0").Click();

        cut.Render(p => p.Add(n => n.Level, 2));
        Assert.Contains("第 2 级", cut.Markup);
        Assert.NotNull(Button(cut, "点击计数: 1"));
        Assert.NotNull(cut.Find("a[href$='/internal/nav-test/3']"));

        cut.Render(p => p.Add(n => n.Level, 3));
        Assert.Empty(cut.FindAll("a[href*='/internal/nav-test/']"));
    }
}
