/*
 * Tests of the component playground family: the inspector of a real page drives its preview and
 * code, each editor kind hands back the value pages read, the docs tab shows a component's doc,
 * tabs switch (and a disabled tab set stays put), and the workbench panel's buttons change its
 * state.
 */
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using BrinoRex.Workbench.Pages;
using static BrinoRex.Blazor.Components.SxPropertyInspector;

namespace BrinoRex.Workbench.Tests;

/// <summary>
/// The playground, its inspector, docs and tabs, through real pages.
/// </summary>
public class PlaygroundTests : WorkbenchContext
{
    [Fact]
    public void InspectorEditsOnButtonPageReachPreviewAndCode()
    {
        var cut = Render<ButtonPage>();
        AngleSharp.Dom.IElement PreviewButton() => cut.Find(".sx-playground-preview .sx-button");

        cut.Find("[data-prop-id=text]").Change("Go now");
        cut.Find("[data-prop-id=disabled]").Change(true);
        cut.Find("[data-prop-id=appearance]").Change("Outline");
        cut.Find("[data-prop-id=tabIndex]").Change("3");

        Assert.Equal("Go now", PreviewButton().TextContent.Trim());
        Assert.True(PreviewButton().HasAttribute("disabled"));
        Assert.Contains("sx-button--outline", PreviewButton().ClassName);
        Assert.Equal("3", PreviewButton().GetAttribute("tabindex"));
        var code = cut.Find(".sx-playground-code").TextContent;
        Assert.Contains("Go now", code);
        Assert.Contains("Disabled=\"true\"", code);
        Assert.Contains("ButtonAppearance.Outline", code);
        Assert.Contains("TabIndex=\"3\"", code);

        var readOnly = cut.Find("[data-prop-id=onClick]");
        Assert.True(readOnly.HasAttribute("disabled"));
        Assert.Throws<MissingEventHandlerException>(() => readOnly.Change("x"));
    }

    /// <summary>Each editor kind: its element, what the user enters, and the value handed back.</summary>
    public static TheoryData<PropertyType, string, object, object?> EditorCases() => new()
    {
        { PropertyType.Text, "input[type=text]", "hello", "hello" },
        { PropertyType.Switch, "input[type=checkbox]", true, true },
        { PropertyType.Integer, "input[type=number]", "2.5", 2.5 },
        { PropertyType.Enum, "select", "B", "B" },
        { PropertyType.DateTime, "input[type=datetime-local]", "2024-05-06T07:08", new DateTime(2024, 5, 6, 7, 8, 0) },
        { PropertyType.TextList, "input[type=text]", "a, b,,c", new List<string> { "a", "b", "c" } },
    };

    [Theory]
    [MemberData(nameof(EditorCases))]
    public void EachEditorKindHandsBackTheValuePagesRead(PropertyType type, string selector, object input, object? expected)
    {
        PropertyUpdateArgs? raised = null;
        var cut = Render<SxPropertyInspector>(p => p
            .Add(x => x.Groups, [new PropertyResultGroup { Title = "G", Properties = [new PropertyItem { Id = "p", Type = type, Options = ["A", "B"] }] }])
            .Add(x => x.OnPropertyUpdate, (PropertyUpdateArgs a) => raised = a));

        cut.Find($"{selector}[data-prop-id=p]").Change(input);

        Assert.Equal("p", raised?.Id);
        Assert.Equal(expected, raised!.Value);
    }

    [Fact]
    public void NumberBoxWithoutNumberRaisesNothing()
    {
        var raised = false;
        var cut = Render<SxPropertyInspector>(p => p
            .Add(x => x.Groups, [new PropertyResultGroup { Properties = [new PropertyItem { Id = "n", Type = PropertyType.Number, Value = 4 }] }])
            .Add(x => x.OnPropertyUpdate, (PropertyUpdateArgs _) => raised = true));

        cut.Find("[data-prop-id=n]").Change("");

        Assert.False(raised);
    }

    [Fact]
    public void DocsTabShowsTheComponentsDocOrTheNotFoundText()
    {
        var button = Render<ButtonPage>();
        button.Find(".sx-playground-tab[data-tab=docs]").Click();
        Assert.Equal("SxButton", button.Find(".sx-playground-docs h1").TextContent);

        var tabs = Render<TabsPage>();
        tabs.Find(".sx-playground-tab[data-tab=docs]").Click();
        Assert.Contains("Docs.SxTabs.md", tabs.Find(".sx-playground-docs").TextContent);
    }

    [Fact]
    public void TabsSwitchAndADisabledSetStaysPut()
    {
        var cut = Render<TabsPage>();

        cut.Find(".sx-playground-preview .sx-tab[data-tab-id=tab2]").Click();
        Assert.Contains("sx-tab--active", cut.Find(".sx-playground-preview .sx-tab[data-tab-id=tab2]").ClassName);
        Assert.DoesNotContain("sx-tab--active", cut.Find(".sx-playground-preview .sx-tab[data-tab-id=tab1]").ClassName);

        cut.Find(".sx-tab[data-tab-id=dis-tab2]").Click();
        Assert.Equal("dis-tab1", cut.Find(".sx-tab-panel[data-tab-id^=dis-]").GetAttribute("data-tab-id"));
    }

    [Fact]
    public void ScenarioGroupTabsSwitchBetweenPreviewAndCode()
    {
        var cut = Render<WorkbenchScenarioGroup>(p => p
            .Add(x => x.Title, "Demo")
            .Add(x => x.Code, "<SxButton />")
            .Add(x => x.Effect, "<b class=\"effect\">live</b>"));
        Assert.NotEmpty(cut.FindAll(".effect"));

        cut.FindAll(".sx-tab")[1].Click();

        Assert.Empty(cut.FindAll(".effect"));
        Assert.Equal("<SxButton />", cut.Find(".sx-code-snippet code").TextContent);
    }

    [Fact]
    public void WorkbenchPanelButtonsChangeItsState()
    {
        var cut = Render<SxWorkbenchPanel>(p => p.AddChildContent("<p>body</p>"));
        var buttons = cut.FindAll(".sx-wb-panel-actions .sx-button");

        buttons[0].Click();
        Assert.Contains("sx-wb-panel--minimized", cut.Find(".sx-wb-panel").ClassName);
        cut.FindAll(".sx-wb-panel-actions .sx-button")[2].Click();
        Assert.Contains("sx-wb-panel--full", cut.Find(".sx-wb-panel").ClassName);
        cut.FindAll(".sx-wb-panel-actions .sx-button")[1].Click();
        Assert.Contains("sx-wb-panel--split", cut.Find(".sx-wb-panel").ClassName);
    }

    [Fact]
    public void ArtboardResizeReachesThePageAndKeepsItsLeastWidth()
    {
        var cut = Render<ArtboardPage>();

        cut.Find(".sx-playground-preview .sx-artboard-width").Change("700");
        Assert.Contains("700 x 576", cut.Find(".sx-playground-preview").TextContent);

        cut.Find(".sx-playground-preview .sx-artboard-width").Change("10");
        Assert.Contains("384 x 576", cut.Find(".sx-playground-preview").TextContent);
    }

    [Fact]
    public void DisabledButtonRaisesNothing()
    {
        var clicks = 0;
        var cut = Render<SxButton>(p => p
            .Add(x => x.Disabled, true)
            .Add(x => x.OnClick, () => clicks++)
            .AddChildContent("Save"));

        cut.Find("button").Click();

        Assert.Equal(0, clicks);
    }
}
