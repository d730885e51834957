/*
 * Tests of the data grid family through its real pages: rows from the page's data, sorting by the
 * page's own comparer and sort chain, paging, rows through an items provider, selection and
 * filtering; plus a number range filter, single selection and a failing provider's error content.
 */
using AngleSharp.Dom;
using BrinoRex.Workbench.Models;
using BrinoRex.Workbench.Pages.DataGrid;
using Bunit;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Workbench.Tests;

/// <summary>
/// The data grid pages show, sort, page, select and filter their data.
/// </summary>
public class DataGridTests : WorkbenchContext
{
    /// <summary>The grid table whose header holds the given title.</summary>
    private static IElement Grid<T>(IRenderedComponent<T> cut, string headerTitle) where T : IComponent =>
        cut.FindAll("table.sx-datagrid-table").First(t => t.QuerySelectorAll("th").Any(th => th.TextContent.Contains(headerTitle)));

    /// <summary>The texts of one column's cells, top to bottom.</summary>
    private static List<string> Column(IElement table, int index) =>
        table.QuerySelectorAll("tbody tr.sx-datagrid-row").Select(tr => tr.QuerySelectorAll("td")[index].TextContent.Trim()).ToList();

    /// <summary>The sort button in the header cell with the given title.</summary>
    private static IElement SortButton(IElement table, string title) =>
        table.QuerySelectorAll("th").First(th => th.TextContent.Contains(title)).QuerySelector("button.sx-datagrid-sort-button")!;

    /// <summary>
    /// The grid opens in generator order. The first header click sorts by name length ascending and
    /// the second descending. OrderBy is stable, so names of equal length keep their original
    /// order, and the grid must do the same.
    /// </summary>
    [Fact]
    public void CustomComparerSort_HeaderClickSortsByTheComparerAndASecondClickReverses()
    {
        var cut = Render<DataGridCustomComparerSortPage>();
        const string title = "Name (sort by length)";
        // The expected order comes from the same generator the page uses, so the generator must
        // give the same list on every call.
        var names = CountryMedalsGenerator.GetOlympicMedals().Select(c => c.Name).ToList();
        Assert.Equal(names, Column(Grid(cut, title), 1));

        SortButton(Grid(cut, title), title).Click();
        Assert.Equal(names.OrderBy(n => n.Length), Column(Grid(cut, title), 1));

        SortButton(Grid(cut, title), title).Click();
        Assert.Equal(names.OrderByDescending(n => n.Length), Column(Grid(cut, title), 1));
    }

    /// <summary>
    /// The grid opens sorted by Department, then Age descending. One header click flips both keys,
    /// and a second click restores the chain.
    /// </summary>
    [Fact]
    public void CustomGridSort_GridOpensInThePageSortChainAndAHeaderClickReversesIt()
    {
        var cut = Render<DataGridCustomGridSortPage>();
        const string title = "部门 (Multi-Sort)";
        var people = DataGridSampleDataGenerator.Generate(30);
        var chain = people.OrderBy(p => p.Department).ThenByDescending(p => p.Age).Select(p => p.Id.ToString()).ToList();
        Assert.Equal(chain, Column(Grid(cut, title), 0));

        SortButton(Grid(cut, title), title).Click();
        // Reversed means Department descending and then Age ascending, compared by Id in column 0.
        var reversed = people.OrderByDescending(p => p.Department).ThenBy(p => p.Age).Select(p => p.Id.ToString());
        Assert.Equal(reversed, Column(Grid(cut, title), 0));

        SortButton(Grid(cut, title), title).Click();
        Assert.Equal(chain, Column(Grid(cut, title), 0));
    }

    /// <summary>
    /// Ten rows per page: Next on the first grid's paginator moves from ids 1–10 of the list to ids
    /// 11–20.
    /// </summary>
    [Fact]
    public void CustomPaging_PaginatorShowsTheNextPage()
    {
        var cut = Render<DataGridCustomPagingPage>();
        var ids = DataGridSampleDataGenerator.Generate(100).Select(p => p.Id.ToString()).ToList();
        Assert.Equal(ids.Take(10), Column(cut.FindAll("table.sx-datagrid-table")[0], 0));

        cut.FindAll(".sx-paginator-next")[0].Click();

        Assert.Equal(ids.Skip(10).Take(10), Column(cut.FindAll("table.sx-datagrid-table")[0], 0));
    }

    /// <summary>
    /// The provider serves the first 20 of a 500-person list after a delay, so the check retries
    /// for up to five seconds.
    /// </summary>
    [Fact]
    public void RemoteData_RowsComeThroughTheItemsProvider()
    {
        var cut = Render<DataGridRemoteDataPage>();
        var names = DataGridSampleDataGenerator.Generate(500).Take(20).Select(p => p.Name).ToList();

        cut.WaitForAssertion(() => Assert.Equal(names, Column(Grid(cut, "姓名"), 1)), TimeSpan.FromSeconds(5));
    }

    /// <summary>
    /// Ticking rows 0 and 2 shows the count and both names, joined by ", " in tick order.
    /// </summary>
    [Fact]
    public void Selection_ShowsTheRowsTickedInTheSelectColumn()
    {
        var cut = Render<DataGridSelectionPage>();
        var people = DataGridSampleDataGenerator.Generate(100);

        Grid(cut, "状态").QuerySelectorAll("input.sx-datagrid-select")[0].Click();
        Grid(cut, "状态").QuerySelectorAll("input.sx-datagrid-select")[2].Click();

        Assert.Contains($"已选择: 2 项", cut.Markup);
        Assert.Contains($"{people[0].Name}, {people[2].Name}", cut.Markup);
        Assert.Equal(2, Grid(cut, "状态").QuerySelectorAll("tr.sx-datagrid-row--selected").Length);
    }

    /// <summary>
    /// The single-select grid is the table with radio inputs. Clicking row 3 after row 0 leaves
    /// only row 3 selected.
    /// </summary>
    [Fact]
    public void SingleSelect_ARowClickReplacesTheSelection()
    {
        var cut = Render<DataGridSelectionPage>();
        IElement Single() => cut.FindAll("table.sx-datagrid-table").First(t => t.QuerySelector("input[type=radio]") is not null);

        Single().QuerySelectorAll("input.sx-datagrid-select")[0].Click();
        Single().QuerySelectorAll("input.sx-datagrid-select")[3].Click();

        var selected = Single().QuerySelectorAll("tr.sx-datagrid-row--selected");
        // Assert.Single returns the one selected row; its second cell is the name.
        Assert.Equal(DataGridSampleDataGenerator.Generate(100)[3].Name, Assert.Single(selected).QuerySelectorAll("td")[1].TextContent);
    }

    /// <summary>
    /// The column menu must be opened first to show the name filter. The filter keeps names
    /// containing the typed text, ignoring case, and an empty filter brings back all 50 rows.
    /// </summary>
    [Fact]
    public void Filter_NarrowsToTheTypedTextAndShowsAllRowsWhenEmptied()
    {
        var cut = Render<DataGridFilterPage>();
        var names = DataGridSampleDataGenerator.Generate(50).Select(p => p.Name).ToList();
        IElement Basic() => cut.FindAll("table.sx-datagrid-table").First(t => t.QuerySelectorAll("th").Any(th => th.TextContent.Contains("状态")));
        var header = Basic().QuerySelectorAll("th").First(th => th.TextContent.Contains("姓名"));
        header.QuerySelector(".sx-datagrid-menu-trigger")!.Click();
        // The filter text is the first three characters of the eighth name, so at least that row
        // matches.
        var typed = names[7][..3];

        Basic().QuerySelector(".sx-datagrid-filter-input")!.Input(typed);
        Assert.Equal(names.Where(n => n.Contains(typed, StringComparison.OrdinalIgnoreCase)), Column(Basic(), 1));

        Basic().QuerySelector(".sx-datagrid-filter-input")!.Input("");
        Assert.Equal(names, Column(Basic(), 1));
    }

    /// <summary>
    /// The grid without an "年龄" column is the one whose provider the page's loadDelayMs property
    /// drives.
    /// </summary>
    [Fact]
    public void RemoteData_AFailingProviderShowsTheGridsErrorContent()
    {
        var cut = Render<DataGridRemoteDataPage>();
        IElement States() => cut.FindAll("table.sx-datagrid-table").Single(t => t.QuerySelectorAll("th").All(th => !th.TextContent.Contains("年龄")));

        // The first load (half a second) ends before the test acts, so no re-render races the click.
        cut.WaitForAssertion(() => Assert.NotEmpty(States().QuerySelectorAll("tr.sx-datagrid-row")), TimeSpan.FromSeconds(5));

        // A negative delay makes the page's provider fail in Task.Delay on the next load.
        cut.Find("[data-prop-id=loadDelayMs]").Change("-5");
        // The sort click runs on the renderer's dispatcher and starts a new load with the negative
        // delay.
        cut.InvokeAsync(() => SortButton(States(), "姓名").Click());

        // The provider's failure shows in the grid's message cell, prefixed "Error: ".
        cut.WaitForAssertion(() => Assert.Contains("Error: ", States().QuerySelector("td.sx-datagrid-message")!.TextContent));
    }

    /// <summary>
    /// The expected rows come from the grid's own quantity column before filtering. The range is
    /// inclusive, so 20 and 40 both stay.
    /// </summary>
    [Fact]
    public void Filter_TakesTheNumberRangeOfThePagesSyntaxCard()
    {
        var cut = Render<DataGridFilterPage>();
        IElement Typed() => Grid(cut, "数量");
        var inRange = Column(Typed(), 3).Where(q => int.Parse(q) is >= 20 and <= 40).ToList();
        Typed().QuerySelectorAll("th").First(th => th.TextContent.Contains("数量")).QuerySelector(".sx-datagrid-menu-trigger")!.Click();

        Typed().QuerySelector(".sx-datagrid-filter-input")!.Input("20-40");
        Assert.Equal(inRange, Column(Typed(), 3));
    }

    /// <summary>
    /// Reads ShowColumnOptions off the first SxDataGrid instance, the preview grid. It starts off,
    /// and the inspector toggle turns it on.
    /// </summary>
    [Fact]
    public void Filter_TheGeneralColumnMenuToggleReachesThePreviewGrid()
    {
        var cut = Render<DataGridFilterPage>();
        bool PreviewShowsColumnOptions() =>
            cut.FindComponents<BrinoRex.Blazor.Components.SxDataGrid<DataGridPersonData>>().First().Instance.ShowColumnOptions;
        Assert.False(PreviewShowsColumnOptions());

        cut.Find("[data-prop-id=showColumnOptions]").Change(true);
        Assert.True(PreviewShowsColumnOptions());
    }
}
