/*
 * Chart pages: each chart page shows the data its own code builds, and edits made in a chart
 * page's property inspector reach the chart in the preview.
 */
using BrinoRex.Workbench.Pages;

namespace BrinoRex.Workbench.Tests;

/// <summary>
/// The chart pages through their real markup.
/// </summary>
public class ChartTests : WorkbenchContext
{
    /// <summary>
    /// Each case pairs a chart page with a text taken from that page's own sample data. Some of
    /// these texts are in Chinese because the data is.
    /// </summary>
    [Theory]
    [InlineData(typeof(AreaChartPage), "1330")]
    [InlineData(typeof(BarChartPage), "Sat")]
    [InlineData(typeof(BoxplotChartPage), "Team E")]
    [InlineData(typeof(CalendarChartPage), "2024-01-31")]
    [InlineData(typeof(CandlestickChartPage), "2024-01-30")]
    [InlineData(typeof(ChartPage), "110, 130")]
    [InlineData(typeof(FunnelChartPage), "Inquiry")]
    [InlineData(typeof(GaugeChartPage), "完成率")]
    [InlineData(typeof(GraphChartPage), "Node 4")]
    [InlineData(typeof(LineChartPage), "300")]
    [InlineData(typeof(LinesChartPage), "[90, 10]")]
    [InlineData(typeof(LiquidfillChartPage), "磁盘")]
    [InlineData(typeof(MapChartPage), "北京")]
    [InlineData(typeof(ParallelChartPage), "Battery (mAh)")]
    [InlineData(typeof(PictorialBarChartPage), "苹果")]
    [InlineData(typeof(PieChartPage), "Category C")]
    [InlineData(typeof(RadarChartPage), "Support")]
    [InlineData(typeof(SankeyChartPage), "Natural Gas")]
    [InlineData(typeof(ScatterChartPage), "Series B")]
    [InlineData(typeof(SunburstChartPage), "Q3")]
    [InlineData(typeof(ThemeRiverChartPage), "区块链")]
    [InlineData(typeof(TreeChartPage), "Leaf A2")]
    [InlineData(typeof(TreeMapChartPage), "A3")]
    [InlineData(typeof(WordcloudChartPage), "数据可视化")]
    public void ChartPageShowsItsData(Type page, string expected)
    {
        // Opens the page by Type through a builder, since the theory supplies the type only at run
        // time.
        var cut = Render(builder => { builder.OpenComponent(0, page); builder.CloseComponent(); });

        // Pages may hold several charts; it is enough that any one of them shows the text.
        Assert.Contains(cut.FindAll(".sx-chart"), chart => chart.TextContent.Contains(expected));
    }

    /// <summary>
    /// Edits three inspector properties of the area chart page and reads the results back from the
    /// preview chart.
    /// </summary>
    [Fact]
    public void InspectorEditsReachTheChart()
    {
        var cut = Render<AreaChartPage>();

        cut.Find("[data-prop-id=title]").Change("Weekly visits");
        cut.Find("[data-prop-id=smooth]").Change(false);
        // The comma list becomes seven data cells: spaces dropped, order kept.
        cut.Find("[data-prop-id=data]").Change("1, 2, 3, 4, 5, 6, 7");

        var chart = cut.Find(".sx-playground-preview .sx-area-chart");
        Assert.Equal("Weekly visits", chart.QuerySelector(".sx-chart-title")?.TextContent);
        // The smooth flag is shown through bool's ToString, so false reads "False".
        Assert.Equal("False", chart.QuerySelector("[data-setting=Smooth]")?.TextContent);
        Assert.Equal(["1", "2", "3", "4", "5", "6", "7"], chart.QuerySelectorAll(".sx-chart-data td").Select(td => td.TextContent));
    }
}
