/*
 * Builds a workbench page for the SxLineChart component entirely in C# render-tree code. The page
 * has a header section, then a playground that shows a live chart, scenario tabs, the current
 * markup and a property inspector. OnInitialized seeds the inspector groups from the field
 * defaults and computes the snippets. When the inspector reports an edit, HandleUpdate writes the
 * parsed value into one field and recomputes the snippets. The render fragments read those same
 * fields at render time, so the live preview and the scenario charts follow edited data and
 * labels, while Id, Class, Style and Title reach only the live preview.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using System;
using System.Linq;
using System.Collections.Generic;
using BrinoRex.App.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxLineChart")]
public class SxLineChartPage : ComponentBase
{
    /// <summary>
    /// Sample series, paired by index with _labels, so 120 is plotted at Mon and 260 at Sun.
    /// Inspector edits replace the whole array, and nothing keeps the two lengths equal afterwards.
    /// </summary>
    private double[] _data = [120, 220, 150, 300, 180, 240, 260];
    private string[] _labels = ["Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun"];
    /// <summary>
    /// Inherited-parameter values edited through the inspector. An empty string leaves the
    /// attribute out of _currentCode, though RenderBlazor still passes the value to the chart.
    /// </summary>
    private string _id = "";
    private string _class = "sx-line-chart-preview";
    private string _style = "";
    private string _title = "";
    /// <summary>
    /// Filled once in OnInitialized and handed to the playground on every render.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    private string _codeLang = "razor";

    /// <summary>
    /// Strings passed to the playground. UpdateSnippets rewrites all three, and it runs in
    /// OnInitialized so CurrentCode is filled before the first render.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";

    /// <summary>
    /// Fixed markup shown beside each Blazor scenario. Unlike _currentCode, it is never rebuilt
    /// from the current field values.
    /// </summary>
    private readonly string _blazorBasicCode = @"
<SxLineChart Data=""_data"" Labels=""_labels"" />".Trim();
    private readonly string _blazorStateCode = @"
<SxLineChart Data=""_data"" />".Trim();
    private readonly string _blazorAdvancedCode = @"
<SxLineChart Labels=""_labels"" Data=""_data"" Class=""sx-line-chart-preview"" />".Trim();

    /// <summary>
    /// Placeholders for the HTML tab; UpdateSnippets also copies _htmlBasicCode into _htmlSnippet.
    /// </summary>
    private readonly string _htmlBasicCode = "<!-- HTML preview not available for SxLineChart -->";
    private readonly string _htmlStateCode = "<!-- HTML preview not available for SxLineChart -->";
    private readonly string _htmlAdvancedCode = "<!-- HTML preview not available for SxLineChart -->";

    /// <summary>
    /// Lays out two sections: a header with title and description, then a filling section that
    /// holds the playground. Sequence numbers are unique across the class and must stay fixed per
    /// source position, because the renderer diffs successive trees by them. Renumbering or reusing
    /// one can make it match the wrong frames.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxSection>(0);
        builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        // Child content is passed as a RenderFragment attribute. The nested lambda runs later,
        // when the child renders, with that child's own builder.
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(4);
            sectionBuilder.AddComponentParameter(5, "PaddingSize", ControlSize.Small);
            sectionBuilder.AddAttribute(6, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxTypography>(7);
                boxBuilder.AddComponentParameter(8, "Variant", TypographyVariant.H3);
                boxBuilder.AddAttribute(9, "ChildContent", (RenderFragment)(textBuilder =>
                {
                    textBuilder.AddMarkupContent(10, "SxLineChart 折线图");
                }));
                boxBuilder.CloseComponent();

                // Whitespace markup kept between the title and the description typography.
                boxBuilder.AddMarkupContent(11, "\n        ");
                boxBuilder.OpenComponent<SxTypography>(12);
                boxBuilder.AddComponentParameter(13, "Variant", TypographyVariant.Body2);
                boxBuilder.AddAttribute(14, "ChildContent", (RenderFragment)(textBuilder =>
                {
                    textBuilder.AddMarkupContent(15, "轻量折线图封装，基于 ECharts。");
                }));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        builder.AddMarkupContent(16, "\n\n");
        // Second section: Fill on both the section and the page box, with no padding or safe area,
        // lets the playground take the remaining space.
        builder.OpenComponent<SxSection>(17);
        builder.AddComponentParameter(18, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(19, "Fill", true);
        builder.AddAttribute(20, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(21);
            sectionBuilder.AddComponentParameter(22, "Fill", true);
            sectionBuilder.AddComponentParameter(23, "PaddingSize", ControlSize.None);
            sectionBuilder.AddComponentParameter(24, "EnableSafeArea", false);
            sectionBuilder.AddAttribute(25, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                // Wires page state into the playground. Showcase and BlazorPreview are fragments
                // read at render time. The snippet strings are the values current at this render,
                // so UpdateSnippets must run before a render for edits to show in them.
                boxBuilder.OpenComponent<SxComponentPlayground>(26);
                boxBuilder.AddComponentParameter(27, "ComponentName", "SxLineChart");
                boxBuilder.AddComponentParameter(28, "Showcase", RenderShowcase);
                boxBuilder.AddComponentParameter(29, "BlazorPreview", RenderBlazor);
                boxBuilder.AddComponentParameter(30, "HtmlPreview", _htmlSnippet);
                boxBuilder.AddComponentParameter(31, "ConfigPreview", _configSnippet);
                boxBuilder.AddComponentParameter(32, "CurrentCode", _currentCode);
                boxBuilder.AddComponentParameter(33, "CodeLanguage", _codeLang);
                boxBuilder.AddComponentParameter(34, "InspectorGroups", _inspectorGroups);
                // Created with this page as receiver, so once HandleUpdate returns the page
                // re-renders and the playground receives the new fields and snippets.
                boxBuilder.AddComponentParameter(35, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Seeds the inspector from the field defaults, then builds the snippets. Data and labels are
    /// shown as comma-joined text such as "120, 220, 150, 300, 180, 240, 260", the format that
    /// ParseDoubles and ParseStrings read back. HandleUpdate does not write edited values back into
    /// these items. The AdditionalAttributes entry is read-only and has no matching case in
    /// HandleUpdate.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "数据配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem { Id = "data", Label = "Data (comma)", Type = SxPropertyInspector.PropertyType.String, Value = string.Join(", ", _data) },
                    new SxPropertyInspector.PropertyItem { Id = "labels", Label = "Labels (comma)", Type = SxPropertyInspector.PropertyType.String, Value = string.Join(", ", _labels) }
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                    new SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                    new SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                    new SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                    new SxPropertyInspector.PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };

        // Must follow the group setup so the first render already has CurrentCode. With the
        // defaults it gives <SxLineChart Data="_data" Labels="_labels"
        // Class="sx-line-chart-preview" />.
        UpdateSnippets();
    }

    /// <summary>
    /// Routes one inspector edit to its field by Id. A null value becomes an empty string for the
    /// text fields and an empty array for data and labels, because the parsers treat null as blank.
    /// Ids without a case, such as additionalAttributes, change no field but still recompute the
    /// snippets.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "data":
                // Replaces the series. A piece that fails to parse becomes 0 instead of being
                // dropped, so "1, x, 3" yields [1, 0, 3] and keeps positions aligned with the
                // labels.
                _data = ParseDoubles(args.Value?.ToString());
                break;
            case "labels":
                _labels = ParseStrings(args.Value?.ToString());
                break;
            case "id":
                _id = args.Value?.ToString() ?? "";
                break;
            case "class":
                _class = args.Value?.ToString() ?? "";
                break;
            case "style":
                _style = args.Value?.ToString() ?? "";
                break;
            case "title":
                _title = args.Value?.ToString() ?? "";
                break;
        }
        // Runs for every Id, so _currentCode matches the fields before the callback's re-render.
        UpdateSnippets();
    }

    /// <summary>
    /// Live preview. It is the only fragment that passes all six editable values to the chart, so
    /// it reflects every inspector edit.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenElement(36, "div");
        builder.AddAttribute(37, "class", "sx-line-chart-wrapper");
        // Added with no value, so it renders as a bare attribute on the wrapper. The same
        // attribute is repeated in each chart fragment.
        builder.AddAttribute(38, "b-qaina0ete5");
        builder.OpenComponent<BrinoRex.Blazor.Components.SxLineChart>(39);
        builder.AddComponentParameter(40, "Data", _data);
        builder.AddComponentParameter(41, "Labels", _labels);
        builder.AddComponentParameter(42, "Id", _id);
        builder.AddComponentParameter(43, "Class", _class);
        builder.AddComponentParameter(44, "Style", _style);
        builder.AddComponentParameter(45, "Title", _title);
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Builds card tabs. The Blazor tab holds three scenario groups, each pairing a live effect
    /// with its fixed code string. The HTML tab holds three placeholder groups with the same
    /// titles.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(46);
        builder.AddComponentParameter(47, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(48, "Gap", ControlSize.Large);
        builder.AddAttribute(49, "ChildContent", (RenderFragment)(innerBuilder =>
        {
            innerBuilder.OpenComponent<SxTabs>(50);
            innerBuilder.AddComponentParameter(51, "Appearance", TabsAppearance.Card);
            innerBuilder.AddAttribute(52, "ChildContent", (RenderFragment)(tabsBuilder =>
            {
                tabsBuilder.OpenComponent<SxTabPanel>(53);
                tabsBuilder.AddComponentParameter(54, "Id", "blazor-group");
                tabsBuilder.AddComponentParameter(55, "Label", "Blazor");
                tabsBuilder.AddComponentParameter(56, "ContentPadding", "var(--sx-spacing-md) 0");
                tabsBuilder.AddAttribute(57, "ChildContent", (RenderFragment)(groupBuilder =>
                {
                    groupBuilder.OpenComponent<SxStack>(58);
                    groupBuilder.AddComponentParameter(59, "Orientation", StackOrientation.Vertical);
                    groupBuilder.AddComponentParameter(60, "Gap", ControlSize.Medium);
                    groupBuilder.AddComponentParameter(61, "HorizontalAlignment", HorizontalAlignment.Stretch);
                    groupBuilder.AddAttribute(62, "ChildContent", (RenderFragment)(stepsBuilder =>
                    {
                        // Each group receives an effect fragment, its code text and a language for
                        // display. The three titles repeat in the HTML tab below.
                        stepsBuilder.OpenComponent<Workbench.Components.WorkbenchScenarioGroup>(63);
                        stepsBuilder.AddComponentParameter(64, "Title", "基础使用场景");
                        stepsBuilder.AddComponentParameter(65, "Effect", RenderBlazorBasicEffect);
                        stepsBuilder.AddComponentParameter(66, "Code", _blazorBasicCode);
                        stepsBuilder.AddComponentParameter(67, "Language", "razor");
                        stepsBuilder.CloseComponent();

                        stepsBuilder.AddMarkupContent(68, "\n                        ");
                        stepsBuilder.OpenComponent<Workbench.Components.WorkbenchScenarioGroup>(69);
                        stepsBuilder.AddComponentParameter(70, "Title", "状态与异常场景");
                        stepsBuilder.AddComponentParameter(71, "Effect", RenderBlazorStateEffect);
                        stepsBuilder.AddComponentParameter(72, "Code", _blazorStateCode);
                        stepsBuilder.AddComponentParameter(73, "Language", "razor");
                        stepsBuilder.CloseComponent();

                        stepsBuilder.AddMarkupContent(74, "\n                        ");
                        stepsBuilder.OpenComponent<Workbench.Components.WorkbenchScenarioGroup>(75);
                        stepsBuilder.AddComponentParameter(76, "Title", "组合与高级场景");
                        stepsBuilder.AddComponentParameter(77, "Effect", RenderBlazorAdvancedEffect);
                        stepsBuilder.AddComponentParameter(78, "Code", _blazorAdvancedCode);
                        stepsBuilder.AddComponentParameter(79, "Language", "razor");
                        stepsBuilder.CloseComponent();
                    }));
                    groupBuilder.CloseComponent();
                }));
                tabsBuilder.CloseComponent();

                tabsBuilder.AddMarkupContent(80, "\n                ");
                tabsBuilder.OpenComponent<SxTabPanel>(81);
                tabsBuilder.AddComponentParameter(82, "Id", "html-group");
                tabsBuilder.AddComponentParameter(83, "Label", "HTML");
                tabsBuilder.AddComponentParameter(84, "ContentPadding", "var(--sx-spacing-md) 0");
                tabsBuilder.AddAttribute(85, "ChildContent", (RenderFragment)(groupBuilder =>
                {
                    groupBuilder.OpenComponent<SxStack>(86);
                    groupBuilder.AddComponentParameter(87, "Orientation", StackOrientation.Vertical);
                    groupBuilder.AddComponentParameter(88, "Gap", ControlSize.Medium);
                    groupBuilder.AddComponentParameter(89, "HorizontalAlignment", HorizontalAlignment.Stretch);
                    groupBuilder.AddAttribute(90, "ChildContent", (RenderFragment)(stepsBuilder =>
                    {
                        stepsBuilder.OpenComponent<Workbench.Components.WorkbenchScenarioGroup>(91);
                        stepsBuilder.AddComponentParameter(92, "Title", "基础使用场景");
                        stepsBuilder.AddComponentParameter(93, "Effect", RenderHtmlBasicEffect);
                        stepsBuilder.AddComponentParameter(94, "Code", _htmlBasicCode);
                        stepsBuilder.AddComponentParameter(95, "Language", "html");
                        stepsBuilder.CloseComponent();

                        stepsBuilder.AddMarkupContent(96, "\n                        ");
                        stepsBuilder.OpenComponent<Workbench.Components.WorkbenchScenarioGroup>(97);
                        stepsBuilder.AddComponentParameter(98, "Title", "状态与异常场景");
                        stepsBuilder.AddComponentParameter(99, "Effect", RenderHtmlStateEffect);
                        stepsBuilder.AddComponentParameter(100, "Code", _htmlStateCode);
                        stepsBuilder.AddComponentParameter(101, "Language", "html");
                        stepsBuilder.CloseComponent();

                        stepsBuilder.AddMarkupContent(102, "\n                        ");
                        stepsBuilder.OpenComponent<Workbench.Components.WorkbenchScenarioGroup>(103);
                        stepsBuilder.AddComponentParameter(104, "Title", "组合与高级场景");
                        stepsBuilder.AddComponentParameter(105, "Effect", RenderHtmlAdvancedEffect);
                        stepsBuilder.AddComponentParameter(106, "Code", _htmlAdvancedCode);
                        stepsBuilder.AddComponentParameter(107, "Language", "html");
                        stepsBuilder.CloseComponent();
                    }));
                    groupBuilder.CloseComponent();
                }));
                tabsBuilder.CloseComponent();
            }));
            innerBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Basic scenario: current data and labels with a fixed class. It ignores the edited Id, Class,
    /// Style and Title.
    /// </summary>
    private RenderFragment RenderBlazorBasicEffect => builder =>
    {
        builder.OpenElement(108, "div");
        builder.AddAttribute(109, "class", "sx-line-chart-wrapper");
        builder.AddAttribute(110, "b-qaina0ete5");
        builder.OpenComponent<BrinoRex.Blazor.Components.SxLineChart>(111);
        builder.AddComponentParameter(112, "Data", _data);
        builder.AddComponentParameter(113, "Labels", _labels);
        builder.AddComponentParameter(114, "Class", "sx-line-chart-preview");
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// State scenario: passes data only, so the chart gets no labels and falls back on whatever
    /// SxLineChart does when Labels is unset.
    /// </summary>
    private RenderFragment RenderBlazorStateEffect => builder =>
    {
        builder.OpenElement(115, "div");
        builder.AddAttribute(116, "class", "sx-line-chart-wrapper");
        builder.AddAttribute(117, "b-qaina0ete5");
        builder.OpenComponent<BrinoRex.Blazor.Components.SxLineChart>(118);
        builder.AddComponentParameter(119, "Data", _data);
        builder.AddComponentParameter(120, "Class", "sx-line-chart-preview");
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Advanced scenario: same inputs as the basic one, with parameters listed labels-first to
    /// match _blazorAdvancedCode.
    /// </summary>
    private RenderFragment RenderBlazorAdvancedEffect => builder =>
    {
        builder.OpenElement(121, "div");
        builder.AddAttribute(122, "class", "sx-line-chart-wrapper");
        builder.AddAttribute(123, "b-qaina0ete5");
        builder.OpenComponent<BrinoRex.Blazor.Components.SxLineChart>(124);
        builder.AddComponentParameter(125, "Labels", _labels);
        builder.AddComponentParameter(126, "Data", _data);
        builder.AddComponentParameter(127, "Class", "sx-line-chart-preview");
        builder.CloseComponent();
        builder.CloseElement();
    };


    /// <summary>
    /// HTML tab effects: each of the three renders the same notice text as Body2 typography, since
    /// this chart offers no HTML markup.
    /// </summary>
    private RenderFragment RenderHtmlBasicEffect => builder =>
    {
        builder.OpenComponent<SxTypography>(128);
        builder.AddComponentParameter(129, "Variant", TypographyVariant.Body2);
        builder.AddAttribute(130, "ChildContent", (RenderFragment)(textBuilder =>
        {
            textBuilder.AddContent(131, "HTML preview is not available for SxLineChart.");
        }));
        builder.CloseComponent();
    };

    private RenderFragment RenderHtmlStateEffect => builder =>
    {
        builder.OpenComponent<SxTypography>(132);
        builder.AddComponentParameter(133, "Variant", TypographyVariant.Body2);
        builder.AddAttribute(134, "ChildContent", (RenderFragment)(textBuilder =>
        {
            textBuilder.AddContent(135, "HTML preview is not available for SxLineChart.");
        }));
        builder.CloseComponent();
    };

    private RenderFragment RenderHtmlAdvancedEffect => builder =>
    {
        builder.OpenComponent<SxTypography>(136);
        builder.AddComponentParameter(137, "Variant", TypographyVariant.Body2);
        builder.AddAttribute(138, "ChildContent", (RenderFragment)(textBuilder =>
        {
            textBuilder.AddContent(139, "HTML preview is not available for SxLineChart.");
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Rebuilds the three snippet strings from the fields. Each attribute is emitted only when its
    /// source is non-empty. For example, clearing the data leaves _data as an empty array and drops
    /// Data, giving &lt;SxLineChart Labels="_labels" Class="sx-line-chart-preview" /&gt;. Data and
    /// labels are written as field names, not values, while the text fields are inlined as typed.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = _htmlBasicCode;
        _configSnippet = "No additional config preview.";

        // Attribute order here is fixed, regardless of the order in which edits arrive.
        string dataAttr = _data.Length > 0 ? " Data=\"_data\"" : "";
        string labelsAttr = _labels.Length > 0 ? " Labels=\"_labels\"" : "";
        string idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        string classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        string styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        string titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";
        _currentCode = $"<SxLineChart{dataAttr}{labelsAttr}{idAttr}{classAttr}{styleAttr}{titleAttr} />";
    }

    /// <summary>
    /// Splits on commas, dropping empty pieces such as the gap in "1,,2", and trims each piece
    /// before parsing. Blank or null input gives an empty array. A whitespace-only piece is kept
    /// and, like any piece that does not parse, becomes 0, so "1, ,2" gives [1, 0, 2].
    /// </summary>
    private static double[] ParseDoubles(string? input)
    {
        if (string.IsNullOrWhiteSpace(input)) return Array.Empty<double>();
        return input.Split(',', StringSplitOptions.RemoveEmptyEntries)
            .Select(x => double.TryParse(x.Trim(), out var d) ? d : 0).ToArray();
    }

    /// <summary>
    /// Uses the same splitting as ParseDoubles. Pieces are trimmed but kept, so a whitespace-only
    /// piece becomes an empty label: "a, ,b" gives ["a", "", "b"].
    /// </summary>
    private static string[] ParseStrings(string? input)
    {
        if (string.IsNullOrWhiteSpace(input)) return Array.Empty<string>();
        return input.Split(',', StringSplitOptions.RemoveEmptyEntries)
            .Select(x => x.Trim()).ToArray();
    }
}
