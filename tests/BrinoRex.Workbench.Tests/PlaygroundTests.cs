/*
 * Tests of the component playground family: the inspector of a real page drives its preview and
 * code, the date and list editors hand back the values pages read and an empty number box nothing,
 * the code snippet page keeps its starting code's quotes inside the attribute,
 * the docs tab shows a component's doc, tabs switch (and a disabled tab set stays put), the
 * workbench panel's buttons change its state, and a disabled button raises nothing.
 */
using BrinoRex.Identity.Builtin;
using BrinoRex.Workbench.Components;
using BrinoRex.Workbench.Pages;
using BrinoRex.Workbench.Pages.Admin;
using Microsoft.Extensions.DependencyInjection;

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
        // The local function re-finds the preview button after each inspector edit.
        AngleSharp.Dom.IElement PreviewButton() => cut.Find(".sx-playground-preview .sx-button");

        cut.Find("[data-prop-id=text]").Change("Go now");
        cut.Find("[data-prop-id=disabled]").Change(true);
        cut.Find("[data-prop-id=appearance]").Change("Outline");
        // The number editor takes text, so the tab index is sent as "3".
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

        // The onClick editor is read-only: it is disabled and has no change handler, so bUnit
        // throws MissingEventHandlerException.
        var readOnly = cut.Find("[data-prop-id=onClick]");
        Assert.True(readOnly.HasAttribute("disabled"));
        Assert.Throws<MissingEventHandlerException>(() => readOnly.Change("x"));
    }

    [Fact]
    public void DateAndListEditorsHandBackTheValuesTheirPagesRead()
    {
        var dates = Render<DateRangePickerPage>();
        // The code keeps only the date part: "2024-05-06T07:08" becomes new DateTime(2024, 5, 6),
        // with the time dropped.
        dates.Find("input[type=datetime-local][data-prop-id=startValue]").Change("2024-05-06T07:08");
        Assert.Contains("StartValue=\"@(new DateTime(2024, 5, 6))\"", dates.Find(".sx-playground-code").TextContent);

        var overflow = Render<OverflowPage>();
        // The list editor splits on commas, trims each entry and drops empty ones, so "a, b,,c"
        // gives a, b and c.
        overflow.Find("input[type=text][data-prop-id=items]").Change("a, b,,c");
        Assert.Equal(["a", "b", "c"], overflow.FindAll(".sx-playground-preview .sx-overflow-item").Select(b => b.TextContent.Trim()));
    }

    [Fact]
    public void CodeSnippetCodeKeepsItsQuotesInsideTheAttribute()
    {
        var cut = Render<CodeSnippetPage>();
        // Quotes inside the starting code are written as &quot;, so the Code attribute stays one
        // quoted string in the shown text.
        Assert.Contains("Code=\"Console.WriteLine(&quot;Hello BrinoRex&quot;);\"", cut.Find(".sx-playground-code").TextContent);
    }

    [Fact]
    public void NumberBoxWithoutNumberRaisesNothing()
    {
        var cut = Render<ButtonPage>();
        cut.Find("[data-prop-id=tabIndex]").Change("3");

        // Empty text in the number box is ignored, so the earlier value 3 stays in the code.
        cut.Find("[data-prop-id=tabIndex]").Change("");

        Assert.Contains("TabIndex=\"3\"", cut.Find(".sx-playground-code").TextContent);
    }

    [Fact]
    public void DocsTabShowsTheComponentsDocOrTheNotFoundText()
    {
        var button = Render<ButtonPage>();
        // The docs tab renders the component's document, whose h1 is the component name.
        button.Find(".sx-playground-tab[data-tab=docs]").Click();
        Assert.Equal("SxButton", button.Find(".sx-playground-docs h1").TextContent);

        var tabs = Render<TabsPage>();
        tabs.Find(".sx-playground-tab[data-tab=docs]").Click();
        // When a page has no document, the text names the resource that was looked for.
        Assert.Contains("Docs.SxTabs.md", tabs.Find(".sx-playground-docs").TextContent);
    }

    [Fact]
    public void TabsSwitchAndADisabledSetStaysPut()
    {
        var cut = Render<TabsPage>();

        // Clicking tab2 makes it active and deactivates tab1.
        cut.Find(".sx-playground-preview .sx-tab[data-tab-id=tab2]").Click();
        Assert.Contains("sx-tab--active", cut.Find(".sx-playground-preview .sx-tab[data-tab-id=tab2]").ClassName);
        Assert.DoesNotContain("sx-tab--active", cut.Find(".sx-playground-preview .sx-tab[data-tab-id=tab1]").ClassName);

        // The set whose ids start with "dis-" is disabled, so clicking dis-tab2 leaves the
        // dis-tab1 panel shown.
        cut.Find(".sx-tab[data-tab-id=dis-tab2]").Click();
        Assert.Equal("dis-tab1", cut.Find(".sx-tab-panel[data-tab-id^=dis-]").GetAttribute("data-tab-id"));
    }

    [Fact]
    public void ScenarioGroupTabsSwitchBetweenPreviewAndCode()
    {
        // The group is rendered directly, with its code and live effect given as markup strings.
        var cut = Render<WorkbenchScenarioGroup>(p => p
            .Add(x => x.Title, "Demo")
            .Add(x => x.Code, "<SxButton />")
            .Add(x => x.Effect, "<b class=\"effect\">live</b>"));
        // The first tab shows the live effect.
        Assert.NotEmpty(cut.FindAll(".effect"));

        // The second tab shows the code and removes the effect from the markup.
        cut.FindAll(".sx-tab")[1].Click();

        Assert.Empty(cut.FindAll(".effect"));
        Assert.Equal("<SxButton />", cut.Find(".sx-code-snippet code").TextContent);
    }

    [Fact]
    public void WorkbenchPanelButtonsChangeItsState()
    {
        // The panel is given child content; its action buttons are addressed by position.
        var cut = Render<SxWorkbenchPanel>(p => p.AddChildContent("<p>body</p>"));
        var buttons = cut.FindAll(".sx-wb-panel-actions .sx-button");

        // Button 0 minimizes, button 2 goes full, and button 1 splits. The buttons are re-found
        // after each click.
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

        // A width of 700 is reported by the page together with the height, as "700 x 576".
        cut.Find(".sx-playground-preview .sx-artboard-width").Change("700");
        Assert.Contains("700 x 576", cut.Find(".sx-playground-preview").TextContent);

        // A width of 10 is below the least width, so the page reports 384 instead.
        cut.Find(".sx-playground-preview .sx-artboard-width").Change("10");
        Assert.Contains("384 x 576", cut.Find(".sx-playground-preview").TextContent);
    }

    [Fact]
    public void DisabledButtonRaisesNothing()
    {
        // The demo admin user is signed in before the admin page is rendered.
        Services.GetRequiredService<BuiltinIdentityService>().LoginAsAsync(DemoUsers.GetAll().Single(u => u.UserId == "demo-admin"));
        var cut = Render<AdminGroupsPage>();
        // The local Button matches a button by its title attribute or by its trimmed text.
        AngleSharp.Dom.IElement Button(string text) => cut.FindAll("button").First(b => b.GetAttribute("title") == text || b.TextContent.Trim() == text);
        // Selecting the Managers group in the tree, then clicking Add, opens the member dialog.
        cut.FindAll(".sx-tree-text").First(t => t.TextContent == "Managers").Click();
        Button("Add").Click();

        // "Add Selected" is disabled while no user is ticked; a click on it would close the dialog.
        Button("Add Selected").Click();

        // The dialog is still open, its title text still present after the disabled click.
        Assert.Contains("Add Member", cut.Find(".sx-dialog").TextContent);
    }
}
