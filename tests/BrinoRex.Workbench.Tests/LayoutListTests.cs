/*
 * Layout, list and tree pages as a user tries them: the tree expands and selects, the infinite
 * list loads more, the sortable list reorders, pull-to-refresh refreshes, the table sorts, the
 * splitter and overflow show their items; and the rules these rest on.
 */
using AngleSharp.Dom;
using BrinoRex.Workbench.Pages;

namespace BrinoRex.Workbench.Tests;

/// <summary>
/// The layout, list and tree family through its real pages.
/// </summary>
public class LayoutListTests : WorkbenchContext
{
    /// <summary>The first tree's node showing <paramref name="text"/>, or null.</summary>
    private static IElement? Node(IRenderedComponent<TreePage> cut, string text) =>
        cut.FindAll(".sx-tree")[0].QuerySelectorAll(".sx-tree-item")
            .FirstOrDefault(li => li.QuerySelector(".sx-tree-text")?.TextContent == text);

    [Fact]
    public void TreeExpandsAndSelects()
    {
        var cut = Render<TreePage>();
        // Node searches only the first tree. A child node is not in the markup until its parent is
        // expanded.
        Assert.Null(Node(cut, "BrinoRex.Workbench"));

        // The toggle, not the node text, expands the node.
        Node(cut, "workbench")!.QuerySelector(".sx-tree-toggle")!.Click();
        Assert.NotNull(Node(cut, "BrinoRex.Workbench"));

        // Clicking the node text selects the node.
        Node(cut, "README.md")!.QuerySelector(".sx-tree-text")!.Click();
        Assert.Contains("sx-tree-item--selected", Node(cut, "README.md")!.ClassName);
        // Only the clicked node carries the selected class; another node, src, is checked to lack
        // it.
        Assert.DoesNotContain("sx-tree-item--selected", Node(cut, "src")!.ClassName);
        // The selection is also written back to the inspector's "selected" field.
        Assert.Equal("README.md", cut.Find("[data-prop-id=selected]").GetAttribute("value"));
    }

    [Fact]
    public void InfiniteListLoadsMoreAtItsEnd()
    {
        var cut = Render<SxInfiniteListPage>();
        // The lambda re-queries on every call because each load re-renders. It picks the list that
        // has a load-more button, skipping any list without one.
        var list = () => cut.FindAll(".sx-infinite-list").First(l => l.QuerySelector(".sx-infinite-list-more") is not null);
        // The list starts with 12 items.
        Assert.Equal(12, list().QuerySelectorAll(".sx-infinite-list-item").Length);

        list().QuerySelector(".sx-infinite-list-more")!.Click();

        // Loading finishes asynchronously, so WaitForAssertion retries for up to 5 seconds until
        // 24 items show.
        cut.WaitForAssertion(() => Assert.Equal(24, list().QuerySelectorAll(".sx-infinite-list-item").Length), TimeSpan.FromSeconds(5));
        // Items are numbered from 1, so after two batches of 12 the last item reads "Item 24".
        Assert.Equal("Item 24", list().QuerySelectorAll(".sx-infinite-list-item").Last().TextContent.Trim());
    }

    [Fact]
    public void InfiniteListWhileLoadingOffersNoLoadMore()
    {
        var cut = Render<SxInfiniteListPage>();

        // The page renders a list in its loading state. That list must show a role=status element
        // and offer no load-more button.
        var loading = cut.Find(".sx-infinite-list--loading");

        Assert.NotNull(loading.QuerySelector("[role=status]"));
        Assert.Null(loading.QuerySelector(".sx-infinite-list-more"));
    }

    /// <summary>
    /// Rows: moving the first item down swaps A and B, while moving the first item up or the last
    /// item down leaves the order unchanged.
    /// </summary>
    [Theory]
    [InlineData(0, ".sx-sortable-down", "项目 B,项目 A,项目 C,项目 D")]
    [InlineData(0, ".sx-sortable-up", "项目 A,项目 B,项目 C,项目 D")]
    [InlineData(3, ".sx-sortable-down", "项目 A,项目 B,项目 C,项目 D")]
    public void SortableListMovesAnItemWithinItsEnds(int index, string button, string expected)
    {
        var cut = Render<SortableListPage>();

        // Only the first list on the page is clicked.
        cut.FindAll(".sx-sortable-list")[0].QuerySelectorAll(".sx-sortable-item")[index].QuerySelector(button)!.Click();

        // Every sortable list on the page must show the expected order after the click. Item text
        // is trimmed of spaces and the arrow glyphs of the move buttons before comparing.
        foreach (var list in cut.FindAll(".sx-sortable-list"))
            Assert.Equal(expected, string.Join(",", list.QuerySelectorAll(".sx-sortable-item").Select(i => i.TextContent.Trim(' ', '↑', '↓'))));
    }

    [Fact]
    public void PullToRefreshRefreshesUntilThePageIsDone()
    {
        var cut = Render<PullToRefreshPage>();
        // The lambda re-reads the first pull-to-refresh after each render.
        var first = () => cut.FindAll(".sx-pull-to-refresh")[0];
        Assert.DoesNotContain("sx-pull-to-refresh--refreshing", first().ClassName);

        first().QuerySelector(".sx-pull-to-refresh-button")!.Click();

        // The refreshing class is set as soon as the button is clicked.
        Assert.Contains("sx-pull-to-refresh--refreshing", first().ClassName);
        // The class is cleared once the page's refresh completes, which must happen within 5
        // seconds.
        cut.WaitForAssertion(() => Assert.DoesNotContain("sx-pull-to-refresh--refreshing", first().ClassName), TimeSpan.FromSeconds(5));
    }

    [Fact]
    public void DisabledPullToRefreshRaisesNothing()
    {
        var cut = Render<PullToRefreshPage>();
        // The preview's control is disabled through the inspector, so the button click below must
        // not start a refresh.
        cut.Find("[data-prop-id=disabled]").Change(true);
        var preview = () => cut.Find(".sx-playground-preview .sx-pull-to-refresh");

        preview().QuerySelector(".sx-pull-to-refresh-button")!.Click();

        Assert.DoesNotContain("sx-pull-to-refresh--refreshing", preview().ClassName);
    }

    [Fact]
    public void TableHeaderSortsAndReverses()
    {
        var cut = Render<TablePage>();
        // Names are in the second column. Both lambdas re-query the first table after each sort.
        var names = () => cut.FindAll(".sx-table")[0].QuerySelectorAll("tbody tr td:nth-child(2)").Select(td => td.TextContent).ToList();
        // The sort button is found by its text starting with the name column's header.
        var sortByName = () => cut.FindAll(".sx-table")[0].QuerySelectorAll("th .sx-table-sort").First(b => b.TextContent.StartsWith("姓名")).Click();

        // The first click sorts ascending and the second reverses the order.
        sortByName();
        Assert.Equal(["Alice", "Bob", "Charlie", "David"], names());
        sortByName();
        Assert.Equal(["David", "Charlie", "Bob", "Alice"], names());
    }

    [Fact]
    public void SplitterShowsBothPanelsAndFollowsItsHandle()
    {
        var cut = Render<SplitterPage>();
        var splitter = cut.Find(".sx-splitter");
        Assert.Contains("左侧面板", splitter.QuerySelector(".sx-splitter-panel1")!.TextContent);
        Assert.Contains("右侧面板", splitter.QuerySelector(".sx-splitter-panel2")!.TextContent);

        // The handle's Input carries a percentage, which panel1 shows with one decimal place: 45
        // gives "45.0%".
        cut.Find(".sx-splitter-handle").Input("45");

        Assert.Contains("45.0%", cut.Find(".sx-splitter-panel1").TextContent);
    }

    [Fact]
    public void OverflowShowsEveryItemAndTheOverflowEntry()
    {
        var cut = Render<OverflowPage>();

        // Of the overflow demos on the page, the one with a menu entry is taken.
        var overflow = cut.FindAll(".sx-overflow").First(o => o.QuerySelector(".sx-overflow-menu") is not null);

        // All five items are rendered, alongside the menu entry checked on the next line.
        Assert.Equal(["按钮 A", "按钮 B", "按钮 C", "按钮 D", "按钮 E"],
            overflow.QuerySelectorAll(".sx-overflow-item").Select(i => i.TextContent.Trim()));
        Assert.Contains("更多", overflow.QuerySelector(".sx-overflow-menu")!.TextContent);
    }

    [Fact]
    public void LayoutPlacesSiderBesideContentAndCollapsesIt()
    {
        var cut = Render<LayoutPage>();
        // The ":scope >" selectors require the sider and the content to be direct children of the
        // same layout.
        var inner = cut.Find(".sx-layout--has-sider");
        Assert.NotNull(inner.QuerySelector(":scope > .sx-sider"));
        Assert.NotNull(inner.QuerySelector(":scope > .sx-content"));

        // The toggle button inside the content collapses the sider.
        cut.FindAll(".sx-content .sx-button").First(b => b.TextContent.Contains("切换侧边栏")).Click();

        Assert.Contains("sx-sider--collapsed", cut.Find(".sx-sider").ClassName);
    }
}
