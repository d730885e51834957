/*
 * Builds a workbench page that demonstrates the SxCalendar component: a title header, then a
 * playground holding a live, configurable calendar, fixed scenario examples and a generated code
 * snippet. The private fields are the shared state. OnInitialized seeds the property inspector
 * from them. The inspector reports edits through HandleUpdate, which writes the fields and calls
 * UpdateSnippets to rebuild the markup shown as current code. The render fragments read the same
 * fields each time they run, so the live preview and the basic and advanced scenarios follow
 * edited values, and a calendar's ValueChanged writes the picked date back into _value.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using BrinoRex.App.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// The page has no Razor template here; all of its markup comes from BuildRenderTree and the
/// RenderFragment properties below.
/// </summary>
[Route("/components/SxCalendar")]
public class SxCalendarPage : ComponentBase
{
    /// <summary>
    /// Shared by the live preview and the basic scenario, so a date picked in either shows in both
    /// on the next render. It is not in the inspector and HandleUpdate never sets it; only the
    /// ValueChanged callbacks change it.
    /// </summary>
    private DateTime? _value = DateTime.Today;
    /// <summary>
    /// Together with _max this gives a default 15-day window, from seven days before today to seven
    /// days after. Both values are fixed when the page instance is created. A null bound is omitted
    /// from the snippet and passed to the calendar as null.
    /// </summary>
    private DateTime? _min = DateTime.Today.AddDays(-7);
    private DateTime? _max = DateTime.Today.AddDays(7);
    private bool _disabled = false;
    private bool _readonly = false;
    /// <summary>
    /// An empty string here means UpdateSnippets leaves the attribute out of the snippet. The live
    /// preview still receives the empty string as the parameter value.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Replaced in OnInitialized and never rebuilt afterwards, so the item values stay as they were
    /// seeded while the fields change.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// These three strings are recomputed only by UpdateSnippets and handed to the playground on
    /// each page render.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    /// <summary>
    /// Nothing in this page changes it, so the current-code pane is always labelled as razor.
    /// </summary>
    private string _codeLang = "razor";

    /// <summary>
    /// These strings are display text only, shown beside the matching effect fragment in a scenario
    /// group. They are not compiled or rendered as components.
    /// </summary>
    private readonly string _blazorBasicCode = """
    <SxCalendar @bind-Value="_value" />
    """;

    private readonly string _blazorStateCode = """
    <SxCalendar Disabled="true" />
    """;

    private readonly string _blazorAdvancedCode = """
    <SxCalendar Min="DateTime.Today.AddDays(-7)" Max="DateTime.Today.AddDays(7)" />
    """;

    /// <summary>
    /// The same placeholder is used for all three HTML scenarios. UpdateSnippets also copies the
    /// basic one into _htmlSnippet.
    /// </summary>
    private readonly string _htmlBasicCode = "<!-- HTML preview not available for SxCalendar -->";
    private readonly string _htmlStateCode = "<!-- HTML preview not available for SxCalendar -->";
    private readonly string _htmlAdvancedCode = "<!-- HTML preview not available for SxCalendar -->";

    /// <summary>
    /// Renders two sections: a header with the title and description, and a filling section hosting
    /// the playground. Sequence numbers are constant literals so the renderer's diff can match
    /// frames between renders. Nested fragments get their own builder (section, box, text) but draw
    /// from one number range, so reusing a number at another location would confuse that matching.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxSection>(0);
        __builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        __builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        // Child content is passed as a RenderFragment through AddAttribute under the ChildContent
        // name.
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(4);
            section.AddComponentParameter(5, "PaddingSize", ControlSize.Xs);
            section.AddAttribute(6, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxTypography>(7);
                box.AddComponentParameter(8, "Variant", TypographyVariant.Title);
                box.AddAttribute(9, "ChildContent", (RenderFragment)(text =>
                {
                    text.AddMarkupContent(10, "SxCalendar (日历面板)");
                }));
                box.CloseComponent();
                box.OpenComponent<SxTypography>(12);
                box.AddComponentParameter(13, "Variant", TypographyVariant.Code);
                box.AddAttribute(14, "ChildContent", (RenderFragment)(text =>
                {
                    text.AddMarkupContent(15, "完整的日历展示与选择面板。遵循 Fluent UI Blazor API 规格。");
                }));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        __builder.CloseComponent();

        // This section fills the remaining height and puts the playground edge to edge, with no
        // padding and the safe area turned off.
        __builder.OpenComponent<SxSection>(17);
        __builder.AddComponentParameter(18, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(19, "Fill", true);
        __builder.AddAttribute(20, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(21);
            section.AddComponentParameter(22, "Fill", true);
            section.AddComponentParameter(23, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(24, "EnableSafeArea", false);
            section.AddAttribute(25, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(26);
                box.AddComponentParameter(27, "ComponentName", "SxCalendar");
                // RenderShowcase and RenderBlazor are properties that return a new delegate on
                // each access. They read the fields when the playground invokes them, not when
                // this parameter is set.
                box.AddComponentParameter(28, "Showcase", RenderShowcase);
                box.AddComponentParameter(29, "BlazorPreview", RenderBlazor);
                // These strings are passed by value at render time, so changes made by
                // UpdateSnippets reach the playground only when this page renders again.
                box.AddComponentParameter(30, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(31, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(32, "CurrentCode", _currentCode);
                box.AddComponentParameter(33, "CodeLanguage", _codeLang);
                box.AddComponentParameter(34, "InspectorGroups", _inspectorGroups);
                // The callback is created with this page as receiver. After HandleUpdate returns,
                // ComponentBase re-renders the page, which pushes the new snippets and field
                // values down.
                box.AddComponentParameter(35, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render. UpdateSnippets must run here, because the snippet fields
    /// start empty and the first render reads them.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = [
            new SxPropertyInspector.PropertyResultGroup {
                // Each item Id must match a case label in HandleUpdate or its edits are ignored.
                // Min and max are shown as yyyy-MM-dd text, and a null bound shows as an empty
                // string.
                Title = "配置",
                Properties = [
                    new SxPropertyInspector.PropertyItem { Id = "disabled", Label = "禁用", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled },
                    new SxPropertyInspector.PropertyItem { Id = "readonly", Label = "只读", Type = SxPropertyInspector.PropertyType.Boolean, Value = _readonly },
                    new SxPropertyInspector.PropertyItem { Id = "min", Label = "最小日期 (Min)", Type = SxPropertyInspector.PropertyType.String, Value = _min?.ToString("yyyy-MM-dd") ?? "" },
                    new SxPropertyInspector.PropertyItem { Id = "max", Label = "最大日期 (Max)", Type = SxPropertyInspector.PropertyType.String, Value = _max?.ToString("yyyy-MM-dd") ?? "" }
                ]
            },
            new SxPropertyInspector.PropertyResultGroup {
                Title = "基础属性 (继承)",
                Properties = [
                    new SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                    new SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                    new SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                    new SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                    new SxPropertyInspector.PropertyItem { Id = "tabIndex", Label = "TabIndex", Type = SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true },
                    new SxPropertyInspector.PropertyItem { Id = "accessKey", Label = "AccessKey", Type = SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true },
                    new SxPropertyInspector.PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                ]
            }
        ];
        // Fills _htmlSnippet, _configSnippet and _currentCode from the seeded field values.
        UpdateSnippets();
    }

    /// <summary>
    /// Any Id without a case, including the read-only tabIndex, accessKey and additionalAttributes
    /// items, changes nothing, but the snippets are still regenerated.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null value for either boolean item becomes false.
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "readonly": _readonly = (bool)(args.Value ?? false); break;
            // Min and max go through ParseDate. Blank or unparseable text clears the bound to
            // null, which drops it from the snippet and passes null to the calendar.
            case "min": _min = ParseDate(args.Value?.ToString()); break;
            case "max": _max = ParseDate(args.Value?.ToString()); break;
            // For the four string items, a null value becomes an empty string, which
            // UpdateSnippets treats as not set.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // Runs after every update so _currentCode always reflects the field values just written.
        UpdateSnippets();
    }

    /// <summary>
    /// The live preview passes every inspector-backed field plus _value. It is the only fragment
    /// here that applies Disabled, ReadOnly, Id, Class, Style and Title from the fields.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenElement(36, "div");
        __builder.AddAttribute(37, "class", "sx-calendar-demo");
        __builder.OpenComponent<SxCalendar>(39);
        __builder.AddComponentParameter(40, "Disabled", _disabled);
        __builder.AddComponentParameter(41, "ReadOnly", _readonly);
        __builder.AddComponentParameter(42, "Min", _min);
        __builder.AddComponentParameter(43, "Max", _max);
        __builder.AddComponentParameter(44, "Id", _id);
        __builder.AddComponentParameter(45, "Class", _class);
        __builder.AddComponentParameter(46, "Style", _style);
        __builder.AddComponentParameter(47, "Title", _title);
        __builder.AddComponentParameter(48, "Value", _value);
        // Assigns the picked date to _value. Because the callback targets this page, the page
        // re-renders, and the basic scenario's selected-date text updates too.
        __builder.AddComponentParameter(49, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, (DateTime? newValue) => { _value = newValue; }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Builds underlined tabs with one Blazor and one HTML panel. Each panel stacks three scenario
    /// groups, and each group pairs an effect fragment with code text and a language name.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(50);
        __builder.AddComponentParameter(51, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(52, "Gap", ControlSize.Md);
        __builder.AddAttribute(53, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxTabs>(54);
            stack.AddComponentParameter(55, "Appearance", TabsAppearance.Underline);
            stack.AddAttribute(56, "ChildContent", (RenderFragment)(tabs =>
            {
                tabs.OpenComponent<SxTabPanel>(57);
                tabs.AddComponentParameter(58, "Id", "blazor-group");
                tabs.AddComponentParameter(59, "Label", "Blazor");
                tabs.AddComponentParameter(60, "ContentPadding", "var(--sx-spacing-md) 0");
                tabs.AddAttribute(61, "ChildContent", (RenderFragment)(panel =>
                {
                    panel.OpenComponent<SxStack>(62);
                    panel.AddComponentParameter(63, "Orientation", StackOrientation.Vertical);
                    panel.AddComponentParameter(64, "Gap", ControlSize.Sm);
                    panel.AddComponentParameter(65, "HorizontalAlignment", HorizontalAlignment.Stretch);
                    panel.AddAttribute(66, "ChildContent", (RenderFragment)(groups =>
                    {
                        // The Blazor groups render a real calendar, while their code text comes
                        // from the fixed strings above.
                        groups.OpenComponent<WorkbenchScenarioGroup>(67);
                        groups.AddComponentParameter(68, "Title", "基础使用场景");
                        groups.AddComponentParameter(69, "Effect", RenderBlazorBasicEffect);
                        groups.AddComponentParameter(70, "Code", _blazorBasicCode);
                        groups.AddComponentParameter(71, "Language", "razor");
                        groups.CloseComponent();
                        groups.OpenComponent<WorkbenchScenarioGroup>(73);
                        groups.AddComponentParameter(74, "Title", "状态与异常场景");
                        groups.AddComponentParameter(75, "Effect", RenderBlazorStateEffect);
                        groups.AddComponentParameter(76, "Code", _blazorStateCode);
                        groups.AddComponentParameter(77, "Language", "razor");
                        groups.CloseComponent();
                        groups.OpenComponent<WorkbenchScenarioGroup>(79);
                        groups.AddComponentParameter(80, "Title", "组合与高级场景");
                        groups.AddComponentParameter(81, "Effect", RenderBlazorAdvancedEffect);
                        groups.AddComponentParameter(82, "Code", _blazorAdvancedCode);
                        groups.AddComponentParameter(83, "Language", "razor");
                        groups.CloseComponent();
                    }));
                    panel.CloseComponent();
                }));
                tabs.CloseComponent();
                tabs.OpenComponent<SxTabPanel>(85);
                tabs.AddComponentParameter(86, "Id", "html-group");
                tabs.AddComponentParameter(87, "Label", "HTML");
                tabs.AddComponentParameter(88, "ContentPadding", "var(--sx-spacing-md) 0");
                tabs.AddAttribute(89, "ChildContent", (RenderFragment)(panel =>
                {
                    panel.OpenComponent<SxStack>(90);
                    panel.AddComponentParameter(91, "Orientation", StackOrientation.Vertical);
                    panel.AddComponentParameter(92, "Gap", ControlSize.Sm);
                    panel.AddComponentParameter(93, "HorizontalAlignment", HorizontalAlignment.Stretch);
                    panel.AddAttribute(94, "ChildContent", (RenderFragment)(groups =>
                    {
                        // The HTML groups show placeholder text both as their effect and as their
                        // code.
                        groups.OpenComponent<WorkbenchScenarioGroup>(95);
                        groups.AddComponentParameter(96, "Title", "基础使用场景");
                        groups.AddComponentParameter(97, "Effect", RenderHtmlBasicEffect);
                        groups.AddComponentParameter(98, "Code", _htmlBasicCode);
                        groups.AddComponentParameter(99, "Language", "html");
                        groups.CloseComponent();
                        groups.OpenComponent<WorkbenchScenarioGroup>(101);
                        groups.AddComponentParameter(102, "Title", "状态与异常场景");
                        groups.AddComponentParameter(103, "Effect", RenderHtmlStateEffect);
                        groups.AddComponentParameter(104, "Code", _htmlStateCode);
                        groups.AddComponentParameter(105, "Language", "html");
                        groups.CloseComponent();
                        groups.OpenComponent<WorkbenchScenarioGroup>(107);
                        groups.AddComponentParameter(108, "Title", "组合与高级场景");
                        groups.AddComponentParameter(109, "Effect", RenderHtmlAdvancedEffect);
                        groups.AddComponentParameter(110, "Code", _htmlAdvancedCode);
                        groups.AddComponentParameter(111, "Language", "html");
                        groups.CloseComponent();
                    }));
                    panel.CloseComponent();
                }));
                tabs.CloseComponent();
            }));
            stack.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    // --- Blazor Effects ---
    private RenderFragment RenderBlazorBasicEffect => __builder =>
    {
        // Binds a calendar to the shared _value and writes the selection below it.
        // ToShortDateString uses the current culture's format, and a null value prints the
        // fallback text instead.
        __builder.OpenElement(112, "div");
        __builder.AddAttribute(113, "class", "sx-calendar-card");
        __builder.OpenComponent<SxCalendar>(115);
        __builder.AddComponentParameter(116, "Value", _value);
        __builder.AddComponentParameter(117, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, (DateTime? newValue) => { _value = newValue; }));
        __builder.CloseComponent();
        __builder.OpenComponent<SxTypography>(119);
        __builder.AddComponentParameter(120, "Variant", TypographyVariant.BodyText2);
        __builder.AddAttribute(121, "ChildContent", (RenderFragment)(text =>
        {
            text.AddMarkupContent(122, "选中日期: ");
            text.AddContent(123, _value?.ToShortDateString() ?? "无");
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Disabled is hard-coded to true, so this scenario ignores _disabled and gets no Value,
    /// leaving the calendar's other parameters at their defaults.
    /// </summary>
    private RenderFragment RenderBlazorStateEffect => __builder =>
    {
        __builder.OpenElement(124, "div");
        __builder.AddAttribute(125, "class", "sx-calendar-card");
        __builder.OpenComponent<SxCalendar>(127);
        __builder.AddComponentParameter(128, "Disabled", true);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Reads the current _min and _max, so inspector edits to the bounds show here, while
    /// _blazorAdvancedCode keeps its fixed text.
    /// </summary>
    private RenderFragment RenderBlazorAdvancedEffect => __builder =>
    {
        __builder.OpenElement(129, "div");
        __builder.AddAttribute(130, "class", "sx-calendar-card");
        __builder.OpenComponent<SxCalendar>(132);
        __builder.AddComponentParameter(133, "Min", _min);
        __builder.AddComponentParameter(134, "Max", _max);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    // --- HTML Effects ---
    private RenderFragment RenderHtmlBasicEffect => __builder =>
    {
        // This and the next two HTML effects render identical placeholder text in code style.
        __builder.OpenComponent<SxTypography>(135);
        __builder.AddComponentParameter(136, "Variant", TypographyVariant.Code);
        __builder.AddAttribute(137, "ChildContent", (RenderFragment)(text =>
        {
            text.AddContent(138, "HTML preview is not available for SxCalendar.");
        }));
        __builder.CloseComponent();
    };

    private RenderFragment RenderHtmlStateEffect => __builder =>
    {
        __builder.OpenComponent<SxTypography>(139);
        __builder.AddComponentParameter(140, "Variant", TypographyVariant.Code);
        __builder.AddAttribute(141, "ChildContent", (RenderFragment)(text =>
        {
            text.AddContent(142, "HTML preview is not available for SxCalendar.");
        }));
        __builder.CloseComponent();
    };

    private RenderFragment RenderHtmlAdvancedEffect => __builder =>
    {
        __builder.OpenComponent<SxTypography>(143);
        __builder.AddComponentParameter(144, "Variant", TypographyVariant.Code);
        __builder.AddAttribute(145, "ChildContent", (RenderFragment)(text =>
        {
            text.AddContent(146, "HTML preview is not available for SxCalendar.");
        }));
        __builder.CloseComponent();
    };

    private void UpdateSnippets()
    {
        _htmlSnippet = _htmlBasicCode;
        _configSnippet = "No additional config preview.";
        
        string disSnip = _disabled ? " Disabled=\"true\"" : "";
        string roSnip = _readonly ? " ReadOnly=\"true\"" : "";
        // Bounds are written as new DateTime(year, month, day), so any time of day that ParseDate
        // kept is left out of the snippet.
        string minSnip = _min != null ? $" Min=\"@(new DateTime({_min.Value.Year}, {_min.Value.Month}, {_min.Value.Day}))\"" : "";
        string maxSnip = _max != null ? $" Max=\"@(new DateTime({_max.Value.Year}, {_max.Value.Month}, {_max.Value.Day}))\"" : "";
        // The text is inserted as typed, and attributes always appear in this fixed order
        // regardless of the order they were edited.
        string idSnip = string.IsNullOrEmpty(_id) ? "" : " Id=\"" + _id + "\"";
        string classSnip = string.IsNullOrEmpty(_class) ? "" : " Class=\"" + _class + "\"";
        string styleSnip = string.IsNullOrEmpty(_style) ? "" : " Style=\"" + _style + "\"";
        string titleSnip = string.IsNullOrEmpty(_title) ? "" : " Title=\"" + _title + "\"";
        _currentCode = $"<SxCalendar @bind-Value=\"_value\"{disSnip}{roSnip}{minSnip}{maxSnip}{idSnip}{classSnip}{styleSnip}{titleSnip} />";
    }

    /// <summary>
    /// Null, empty or whitespace input returns null without parsing. Otherwise DateTime.TryParse
    /// uses the current culture, a failed parse gives null, and a successful one keeps any time
    /// part. The yyyy-MM-dd text seeded into the inspector is accepted on the way back.
    /// </summary>
    private static DateTime? ParseDate(string? input)
    {
        if (string.IsNullOrWhiteSpace(input)) return null;
        return DateTime.TryParse(input, out var d) ? d : null;
    }
}
