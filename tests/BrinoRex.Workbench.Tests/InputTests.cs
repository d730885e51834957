/*
 * The input family's pages as a user tries them: typing, choosing, sliding, rating, entering a
 * security code, picking dates, times and files, an inspector edit reaching the preview and a
 * preview change reaching the code; then the rules they rest on, each through its page (disabled
 * controls raise nothing, empty text is refused, numbers and days stay within their bounds, files
 * over the maximum count are refused).
 */
using BrinoRex.Workbench.Pages;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Workbench.Tests;

/// <summary>
/// Text inputs, choices and pickers through their pages.
/// </summary>
public class InputTests : WorkbenchContext
{
    /// <summary>Renders a page by its type.</summary>
    private IRenderedComponent<IComponent> RenderPage(Type page) =>
        Render(b => { b.OpenComponent(0, page); b.CloseComponent(); });

    /// <summary>
    /// Each row pairs a page with the selector of its text field. The value "42" is both valid text
    /// and a valid number, so one value serves every row, NumberInputPage included.
    /// </summary>
    [Theory]
    [InlineData(typeof(InputPage), ".sx-input input")]
    [InlineData(typeof(TextAreaPage), ".sx-text-area textarea")]
    [InlineData(typeof(SearchPage), ".sx-search input")]
    [InlineData(typeof(NumberInputPage), ".sx-number-input input")]
    public void TypingUpdatesTheBoundText(Type page, string field)
    {
        // RenderPage builds the page from its Type, so one theory can cover several page classes
        // without a generic argument.
        var cut = RenderPage(page);
        // The ".sx-playground-preview" scope keeps the selector on the control under test rather
        // than on a like element elsewhere on the page. Change raises the field's change event
        // with the text.
        cut.Find($".sx-playground-preview {field}").Change("42");
        // The field is found again after the event, so the value is read from the markup rendered
        // afterwards.
        Assert.Equal("42", cut.Find($".sx-playground-preview {field}").GetAttribute("value"));
    }

    /// <summary>
    /// Both rows are checkbox-type inputs. The test reads the starting state instead of assuming
    /// it, so it works whichever default the page picks.
    /// </summary>
    [Theory]
    [InlineData(typeof(CheckboxPage), ".sx-checkbox input")]
    [InlineData(typeof(SwitchPage), ".sx-switch input")]
    public void TogglingFlipsTheShownState(Type page, string box)
    {
        var cut = RenderPage(page);
        // The presence of "checked" is the state before the event. Change then sends its negation,
        // so the box always flips.
        var wasOn = cut.Find($".sx-playground-preview {box}").HasAttribute("checked");
        cut.Find($".sx-playground-preview {box}").Change(!wasOn);
        Assert.NotEqual(wasOn, cut.Find($".sx-playground-preview {box}").HasAttribute("checked"));
    }

    /// <summary>
    /// Every listed page must have an inspector field with data-prop-id=label whose value ends up
    /// as text somewhere in the preview.
    /// </summary>
    [Theory]
    [InlineData(typeof(InputPage))]
    [InlineData(typeof(NumberInputPage))]
    [InlineData(typeof(TextAreaPage))]
    [InlineData(typeof(SearchPage))]
    [InlineData(typeof(CheckboxPage))]
    [InlineData(typeof(RadioGroupPage))]
    [InlineData(typeof(SwitchPage))]
    [InlineData(typeof(SelectPage))]
    [InlineData(typeof(ColorPickerPage))]
    [InlineData(typeof(DateRangePickerPage))]
    [InlineData(typeof(DateTimePickerPage))]
    [InlineData(typeof(TimePickerPage))]
    [InlineData(typeof(TimeRangePickerPage))]
    [InlineData(typeof(SxListboxPage))]
    [InlineData(typeof(SxComboboxPage))]
    public void InspectorLabelEditReachesThePreview(Type page)
    {
        var cut = RenderPage(page);
        // Inspector fields carry data-prop-id set to the property name, and the label editor is
        // picked by that id.
        cut.Find("[data-prop-id=label]").Change("Edited label");
        // The whole preview's TextContent is searched, so the label may render anywhere inside it.
        Assert.Contains("Edited label", cut.Find(".sx-playground-preview").TextContent);
    }

    /// <summary>
    /// Each row names the control, the event to raise ("input" for the slider, "change" elsewhere),
    /// the value to send, and a fragment the generated code must then contain.
    /// </summary>
    [Theory]
    [InlineData(typeof(SwitchPage), ".sx-switch input", "change", "false", "Value=\"false\"")]
    [InlineData(typeof(CheckboxPage), ".sx-checkbox input", "change", "true", "Value=\"true\"")]
    [InlineData(typeof(SliderPage), ".sx-slider input", "input", "70", "Value=\"70\"")]
    [InlineData(typeof(ColorPickerPage), "input[type=color]", "change", "#ff0000", "Value=\"#ff0000\"")]
    public void PreviewValueChangeReachesTheCode(Type page, string control, string trigger, string value, string code)
    {
        var cut = RenderPage(page);
        var element = cut.Find($".sx-playground-preview {control}");
        // The row's trigger picks which event is raised, because the slider is driven by Input
        // while the other controls are driven by Change.
        if (trigger == "input") element.Input(value);
        else element.Change(value);
        // ".sx-playground-code" holds the generated markup as text, so the quotes in the expected
        // fragment are literal characters.
        Assert.Contains(code, cut.Find(".sx-playground-code").TextContent);
    }

    /// <summary>
    /// The count property (max for rating, length for the security code) is set to 4. The preview
    /// must then render exactly four stars or cells.
    /// </summary>
    [Theory]
    [InlineData(typeof(RatingPage), "max", ".sx-rating-star")]
    [InlineData(typeof(SecurityCodePage), "length", ".sx-security-code-cell")]
    public void InspectorCountEditReachesThePreview(Type page, string prop, string part)
    {
        var cut = RenderPage(page);
        // The count goes in as the string "4", because a change event carries the text of the
        // input box.
        cut.Find($"[data-prop-id={prop}]").Change("4");
        Assert.Equal(4, cut.FindAll($".sx-playground-preview {part}").Count);
    }

    [Fact]
    public void ChoosingInSelectRadioListboxAndComboboxShowsTheChoice()
    {
        var select = Render<SelectPage>();
        select.Find(".sx-playground-preview select").Change("Option 3");
        Assert.Equal("Option 3", select.Find(".sx-playground-preview select").GetAttribute("value"));
        // Turning on the multiple property re-renders the select. The next line finds it only by
        // [multiple], so it fails if the toggle did not take effect.
        select.Find("[data-prop-id=multiple]").Change(true);
        // A string array stands for a multi-selection. The page joins the chosen values with ", ",
        // so Option 2 and Option 4 give "Option 2, Option 4".
        select.Find(".sx-playground-preview select[multiple]").Change(new[] { "Option 2", "Option 4" });
        Assert.Equal("Option 2, Option 4", select.Find(".sx-playground-preview .sx-select-chosen").TextContent);

        var radios = Render<RadioGroupPage>();
        // The radio to pick is located by its value attribute.
        radios.Find(".sx-playground-preview input[value=banana]").Change(true);
        Assert.True(radios.Find(".sx-playground-preview input[value=banana]").HasAttribute("checked"));

        var listbox = Render<SxListboxPage>();
        // Single throws unless exactly one item reads "Item 3", so a missing or duplicated item
        // fails here.
        listbox.FindAll(".sx-playground-preview li").Single(li => li.TextContent == "Item 3").Click();
        // The selected item is the one marked aria-selected=true, and Find fails if there is none.
        Assert.Equal("Item 3", listbox.Find(".sx-playground-preview li[aria-selected=true]").TextContent);

        var combobox = Render<SxComboboxPage>();
        // Clicking the toggle opens the list so that one of its items can be clicked.
        combobox.Find(".sx-playground-preview .sx-combobox-toggle").Click();
        combobox.FindAll(".sx-playground-preview li").Single(li => li.TextContent == "Cherry").Click();
        Assert.Equal("Cherry", combobox.Find(".sx-playground-preview .sx-combobox input").GetAttribute("value"));
        // After a choice the dropdown list is gone from the markup, not merely hidden.
        Assert.Empty(combobox.FindAll(".sx-playground-preview .sx-combobox-list"));
    }

    [Fact]
    public void SliderAndRatingMoveTheValue()
    {
        var slider = Render<SliderPage>();
        // Input is used rather than Change, since the slider follows the input event, as in the
        // theory above.
        slider.Find(".sx-playground-preview input[type=range]").Input("70");
        Assert.Equal("70", slider.Find(".sx-playground-preview .sx-slider-value").TextContent);

        var rating = Render<RatingPage>();
        // Index 4 is the fifth star. Clicking it must fill stars one to five, counted by the
        // sx-filled class.
        rating.FindAll(".sx-playground-preview .sx-rating-star")[4].Click();
        Assert.Equal(5, rating.FindAll(".sx-playground-preview .sx-rating-star.sx-filled").Count);
    }

    [Fact]
    public void SecurityCodeReportsCompletionOnlyWhenEveryCellIsFilled()
    {
        var cut = Render<SecurityCodePage>();
        // The number of cells comes from the page's default length, and the loop below fills all
        // of them but the last.
        var cells = cut.FindAll(".sx-playground-preview .sx-security-code-cell");
        // The cells are queried afresh after each input because every input re-renders the
        // preview. Cell i gets the digit i + 1, so with six cells this types 1 to 5.
        for (var i = 0; i < cells.Count - 1; i++) cut.FindAll(".sx-playground-preview .sx-security-code-cell")[i].Input((i + 1).ToString());
        // While any cell is still empty, no completion marker may be rendered.
        Assert.Empty(cut.FindAll(".sx-playground-preview .sx-security-code-complete"));
        // [^1] is the last cell, and filling it completes the code.
        cut.FindAll(".sx-playground-preview .sx-security-code-cell")[^1].Input("6");
        // A single selector checks both the sx-complete class on the root and the completion child
        // inside it.
        Assert.NotNull(cut.Find(".sx-playground-preview .sx-security-code.sx-complete .sx-security-code-complete"));
    }

    [Fact]
    public void PickersHandTheirValues()
    {
        var time = Render<TimePickerPage>();
        // A time input takes HH:mm text, which must come back unchanged as the value.
        time.Find(".sx-playground-preview input[type=time]").Change("14:30");
        Assert.Equal("14:30", time.Find(".sx-playground-preview input[type=time]").GetAttribute("value"));

        var dateTime = Render<DateTimePickerPage>();
        // Datetime text in the yyyy-MM-ddTHH:mm form must be echoed back as the input's value.
        dateTime.Find(".sx-playground-preview input").Change("2026-03-04T05:06");
        Assert.Equal("2026-03-04T05:06", dateTime.Find(".sx-playground-preview input").GetAttribute("value"));

        var color = Render<ColorPickerPage>();
        color.Find(".sx-playground-preview input[type=color]").Change("#ff0000");
        // The chosen colour is read from the page's separate value text, not from the colour input
        // itself.
        Assert.Equal("#ff0000", color.Find(".sx-playground-preview .sx-color-picker-value").TextContent);
    }

    [Fact]
    public void FileUploadHandsOnAcceptedFilesAndRefusesTooMany()
    {
        var cut = Render<FileUploadPage>();
        // Multiple is switched on and maxCount set to 2 before any upload, so the limit applies to
        // the batch below.
        cut.Find("[data-prop-id=multiple]").Change(true);
        cut.Find("[data-prop-id=maxCount]").Change("2");
        // FindComponent reaches the framework's InputFile inside the page. UploadFiles then hands
        // it three text files in the order a, b, c.
        cut.FindComponent<Microsoft.AspNetCore.Components.Forms.InputFile>().UploadFiles(
            InputFileContent.CreateFromText("a", "a.txt"), InputFileContent.CreateFromText("b", "b.txt"), InputFileContent.CreateFromText("c", "c.txt"));
        // With maxCount 2, the first two files are listed as accepted, without sx-refused.
        Assert.Equal(2, cut.FindAll(".sx-playground-preview .sx-file-upload-item:not(.sx-refused)").Count);
        // The third file, c.txt, is the one listed with sx-refused.
        Assert.Contains("c.txt", cut.Find(".sx-playground-preview .sx-refused").TextContent);
    }

    /// <summary>
    /// Each row names a control, how to trigger it and the value to send. Value is null for clicks,
    /// which carry none.
    /// </summary>
    [Theory]
    [InlineData(typeof(InputPage), ".sx-input input", "change", "typed")]
    [InlineData(typeof(CheckboxPage), ".sx-checkbox input", "change", "true")]
    [InlineData(typeof(SwitchPage), ".sx-switch input", "change", "false")]
    [InlineData(typeof(SliderPage), ".sx-slider input", "input", "70")]
    [InlineData(typeof(RatingPage), ".sx-rating-star:last-of-type", "click", null)]
    [InlineData(typeof(SxListboxPage), ".sx-listbox li:last-child", "click", null)]
    [InlineData(typeof(SelectPage), ".sx-select select", "change", "Option 3")]
    public void DisabledControlsRaiseNothing(Type page, string control, string trigger, string? value)
    {
        var cut = RenderPage(page);
        // The control is disabled through the inspector before anything else happens.
        cut.Find("[data-prop-id=disabled]").Change(true);
        // The snapshot is taken after disabling, so the event that follows must leave the markup
        // exactly as it is.
        var shown = cut.Markup;

        var element = cut.Find($".sx-playground-preview {control}");
        if (trigger == "click") element.Click();
        else if (trigger == "input") element.Input(value);
        else element.Change(value);
        // MarkupMatches compares the markup semantically. Any change the event causes, such as a
        // filled star or a new selection, fails here.
        cut.MarkupMatches(shown);
    }

    /// <summary>
    /// Rows: empty text keeps the shown 10, -5 is raised to 0, and 150 is lowered to 100. Together
    /// they imply a page that starts at 10 with bounds 0 and 100.
    /// </summary>
    [Theory]
    [InlineData("", "10")]
    [InlineData("-5", "0")]
    [InlineData("150", "100")]
    public void NumberInputRefusesEmptyTextAndKeepsWithinMinAndMax(string typed, string shown)
    {
        var cut = Render<NumberInputPage>();
        cut.Find(".sx-playground-preview .sx-number-input input").Change(typed);
        Assert.Equal(shown, cut.Find(".sx-playground-preview .sx-number-input input").GetAttribute("value"));
    }

    [Fact]
    public void CalendarTakesADayInItsRangeAndRefusesOneBeforeItsMinimum()
    {
        // The page allows a week either side of today, so last month's first day is out of range.
        var cut = Render<SxCalendarPage>();
        // A day inside the week-wide range and in the current month: yesterday, or tomorrow when
        // today is the 1st. For example, on the 15th it is the 14th, and on the 1st it is the 2nd.
        var day = DateTime.Today.AddDays(DateTime.Today.Day > 1 ? -1 : 1).ToString("yyyy-MM-dd");
        cut.Find($".sx-playground-preview [data-date='{day}']").Click();
        // The first of last month lies at least 28 days before today, even when today is the 1st,
        // so it is always outside the range.
        var firstOfLastMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1);
        // Moving back a month makes that day's cell exist in the grid.
        cut.Find(".sx-playground-preview .sx-calendar-prev").Click();
        // Clicking the out-of-range day must leave the selection as it was.
        cut.Find($".sx-playground-preview [data-date='{firstOfLastMonth:yyyy-MM-dd}']").Click();
        // Returning to the current month brings the selected day back into view for the assertion.
        cut.Find(".sx-playground-preview .sx-calendar-next").Click();
        // The cell marked sx-selected must still be the day chosen first.
        Assert.Equal(day, cut.Find(".sx-playground-preview .sx-calendar-day.sx-selected").GetAttribute("data-date"));
    }

    [Fact]
    public void DateRangeRefusesAnEndBeforeItsStart()
    {
        var cut = Render<DateRangePickerPage>();
        // The start is read from the rendered input, so the test does not depend on the page's
        // default date.
        var start = cut.Find(".sx-playground-preview .sx-date-range-start").GetAttribute("value");
        // An end before the start is refused, so the end input keeps a value other than the one
        // typed.
        cut.Find(".sx-playground-preview .sx-date-range-end").Change("2000-01-01");
        Assert.NotEqual("2000-01-01", cut.Find(".sx-playground-preview .sx-date-range-end").GetAttribute("value"));
        // An end equal to the start is accepted and counted as "1 d", so the day count includes
        // both ends.
        cut.Find(".sx-playground-preview .sx-date-range-end").Change(start);
        Assert.Equal("1 d", cut.Find(".sx-playground-preview .sx-date-range-picker-days").TextContent);
    }
}
