/*
 * A live demo page for the SxCounterBadge component, which is routed and builds its render tree in
 * code. It has a header section and a playground that pairs an editable badge preview and
 * generated Razor snippet with a static scenario gallery. OnInitialized turns the starting field
 * values into property inspector groups and fills the snippet fields before the first render. Each
 * inspector edit arrives at HandleUpdate, which writes the matching field and calls UpdateSnippets
 * again. Because the callback targets this page, Blazor then re-renders it, and BuildRenderTree
 * hands the updated fields and fragments down to the playground.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using System.Collections.Generic;
using System.Linq;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxCounterBadge")]
public class SxCounterBadgePage : ComponentBase
{
    /// <summary>
    /// Live badge state edited through the inspector. These starting values also seed the inspector
    /// items and the first generated snippet.
    /// </summary>
    private int _count = 12;
    /// <summary>
    /// 99 is also the value UpdateSnippets treats as the default, so Max is left out of the snippet
    /// while it stays 99. HandleUpdate falls back to 99 when a max edit arrives as null.
    /// </summary>
    private int _max = 99;
    private bool _dot = false;
    private bool _showZero = false;
    private BadgeAppearance _appearance = BadgeAppearance.Accent;

    // --- 通用属性继承 (用于 Code 拼接) ---
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// The empty list only covers the time before OnInitialized replaces it with the three
    /// configured groups.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// These are recomputed by UpdateSnippets and read by BuildRenderTree on each render. They
    /// start empty but hold text before the first render, because OnInitialized calls
    /// UpdateSnippets.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    /// <summary>
    /// Language tag passed to the playground for CurrentCode. It matches the Razor markup that
    /// UpdateSnippets produces.
    /// </summary>
    private string _codeLang = "razor";

    /// <summary>
    /// The page is two stacked sections: a header with a title and a description, then a filling
    /// body that hosts the playground. Sequence numbers are fixed literals so Blazor's diff can
    /// match frames between renders. They keep counting up through the nested fragments, so a new
    /// frame needs a number that is not already used in the same builder.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxSection>(0);
        builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(header =>
        {
            header.OpenComponent<SxPageBox>(4);
            header.AddComponentParameter(5, "PaddingSize", ControlSize.S);
            header.AddAttribute(6, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxTypography>(7);
                box.AddComponentParameter(8, "Variant", TypographyVariant.H3);
                box.AddAttribute(9, "ChildContent", (RenderFragment)(text => text.AddContent(10, "SxCounterBadge 计数徽标")));
                box.CloseComponent();
                box.OpenComponent<SxTypography>(11);
                box.AddComponentParameter(12, "Variant", TypographyVariant.Body2);
                box.AddAttribute(13, "ChildContent", (RenderFragment)(text => text.AddContent(14, "专门用于展示数字计数的徽标，支持最大值溢出显示。")));
                box.CloseComponent();
            }));
            header.CloseComponent();
        }));
        builder.CloseComponent();

        // The body section fills the remaining space with no padding or safe-area inset, so the
        // playground can take the full area.
        builder.OpenComponent<SxSection>(15);
        builder.AddComponentParameter(16, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(17, "Fill", true);
        builder.AddAttribute(18, "ChildContent", (RenderFragment)(body =>
        {
            body.OpenComponent<SxPageBox>(19);
            body.AddComponentParameter(20, "Fill", true);
            body.AddComponentParameter(21, "PaddingSize", ControlSize.None);
            body.AddComponentParameter(22, "EnableSafeArea", false);
            body.AddAttribute(23, "ChildContent", (RenderFragment)(box =>
            {
                // All demo state flows into the playground here. The fragment properties and
                // snippet fields are read again on each render, so after an edit the preview, the
                // code pane and the inspector receive the current values.
                box.OpenComponent<SxComponentPlayground>(24);
                box.AddComponentParameter(25, "ComponentName", "SxCounterBadge");
                box.AddComponentParameter(26, "Showcase", RenderShowcase);
                box.AddComponentParameter(27, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(28, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(29, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(30, "CurrentCode", _currentCode);
                box.AddComponentParameter(31, "CodeLanguage", _codeLang);
                box.AddComponentParameter(32, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this page as receiver makes Blazor re-render the page
                // after HandleUpdate returns. That re-render is what pushes the rebuilt snippets
                // and new badge parameters down to the playground.
                box.AddComponentParameter(33, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            body.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs once, before the first render. Each item Id must equal a case label in HandleUpdate, or
    /// edits to that item change nothing.
    /// </summary>
    protected override void OnInitialized()
    {
        // Item values are copied from the fields at this moment. HandleUpdate later changes only
        // the fields, never these PropertyItem objects.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "计数配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem { Id = "count", Label = "计数值 (Count)", Type = SxPropertyInspector.PropertyType.Number, Value = _count },
                    new SxPropertyInspector.PropertyItem { Id = "max", Label = "最大显示值 (Max)", Type = SxPropertyInspector.PropertyType.Number, Value = _max },
                    new SxPropertyInspector.PropertyItem { Id = "dot", Label = "红点模式 (Dot)", Type = SxPropertyInspector.PropertyType.Toggle, Value = _dot },
                    new SxPropertyInspector.PropertyItem { Id = "showZero", Label = "显示 0 (ShowZero)", Type = SxPropertyInspector.PropertyType.Toggle, Value = _showZero }
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "外观",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem { Id = "appearance", Label = "风格 (Appearance)", Type = SxPropertyInspector.PropertyType.Select, Value = _appearance.ToString(), Options = System.Enum.GetNames(typeof(BadgeAppearance)).ToList() }
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _id },
                    new SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class },
                    new SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style },
                    new SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title },
                    new SxPropertyInspector.PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };
        // Called here so the first render already shows code for the defaults: Count 12 with the
        // Accent appearance.
        UpdateSnippets();
    }

    /// <summary>
    /// Maps one inspector edit to its field by Id and then rebuilds the snippets. Ids with no case,
    /// such as additionalAttributes, leave every field as it was, but UpdateSnippets still runs.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null value becomes 0 here. Convert.ToInt32 accepts boxed numbers and numeric
            // strings and rounds a double to the nearest integer, with halves going to even, so
            // 2.5 gives 2. It throws FormatException for non-numeric text before the field is
            // assigned.
            case "count": _count = System.Convert.ToInt32(args.Value ?? 0); break;
            case "max": _max = System.Convert.ToInt32(args.Value ?? 99); break;
            // The value must already be a boxed bool. The direct cast throws for any other type,
            // while null becomes false.
            case "dot": _dot = (bool)(args.Value ?? false); break;
            case "showZero": _showZero = (bool)(args.Value ?? false); break;
            // Enum.Parse is case-sensitive and throws for any name outside BadgeAppearance. The
            // inspector offers exactly the names from Enum.GetNames, so its choices parse back,
            // and null falls back to Accent.
            case "appearance": _appearance = System.Enum.Parse<BadgeAppearance>(args.Value?.ToString() ?? "Accent"); break;
            
            // Text fields store null as an empty string, which UpdateSnippets reads as a sign to
            // leave that attribute out.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // This must come after the switch, because the snippets are built from the fields it just
        // changed.
        UpdateSnippets();
    }

    /// <summary>
    /// Each read of this property returns a new fragment that reads the fields when it runs, so the
    /// preview always shows the latest inspector values. The outlined button is the badge's child
    /// content, the same child the generated snippet shows.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-counter-badge-demo");
        builder.OpenComponent<SxCounterBadge>(2);
        builder.AddComponentParameter(3, "Count", _count);
        builder.AddComponentParameter(4, "Max", _max);
        builder.AddComponentParameter(5, "Dot", _dot);
        builder.AddComponentParameter(6, "ShowZero", _showZero);
        builder.AddComponentParameter(7, "Appearance", _appearance);
        // Id, Class, Style and Title are passed even when they are empty. The generated snippet
        // leaves empty ones out.
        builder.AddComponentParameter(8, "Id", _id);
        builder.AddComponentParameter(9, "Class", _class);
        builder.AddComponentParameter(10, "Style", _style);
        builder.AddComponentParameter(11, "Title", _title);
        builder.AddAttribute(12, "ChildContent", (RenderFragment)(badge =>
        {
            badge.OpenComponent<SxButton>(13);
            badge.AddComponentParameter(14, "Appearance", ButtonAppearance.Outline);
            badge.AddAttribute(15, "ChildContent", (RenderFragment)(text => text.AddContent(16, "我的消息")));
            badge.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// A static gallery in two tabs, Blazor and HTML, each holding three scenario groups that pair
    /// a rendered effect with its code string. Nothing in it reads the inspector-driven fields.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.L);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxTabs>(4);
            stack.AddComponentParameter(5, "Appearance", TabsAppearance.SegmentedV2);
            stack.AddAttribute(6, "ChildContent", (RenderFragment)(tabs =>
            {
                tabs.OpenComponent<SxTabPanel>(7);
                tabs.AddComponentParameter(8, "Id", "blazor-group");
                tabs.AddComponentParameter(9, "Label", "Blazor");
                tabs.AddComponentParameter(10, "ContentPadding", "var(--sx-spacing-md) 0");
                tabs.AddAttribute(11, "ChildContent", (RenderFragment)(panel =>
                {
                    panel.OpenComponent<SxStack>(12);
                    panel.AddComponentParameter(13, "Orientation", StackOrientation.Vertical);
                    panel.AddComponentParameter(14, "Gap", ControlSize.M);
                    panel.AddComponentParameter(15, "HorizontalAlignment", HorizontalAlignment.Stretch);
                    panel.AddAttribute(16, "ChildContent", (RenderFragment)(groups =>
                    {
                        // Each group takes its effect fragment and its matching readonly code
                        // string, so changing a scenario means editing both.
                        groups.OpenComponent<WorkbenchScenarioGroup>(17);
                        groups.AddComponentParameter(18, "Title", "基础使用场景");
                        groups.AddComponentParameter(19, "Effect", RenderBlazorBasicEffect);
                        groups.AddComponentParameter(20, "Code", _blazorBasicCode);
                        groups.AddComponentParameter(21, "Language", "razor");
                        groups.CloseComponent();
                        groups.OpenComponent<WorkbenchScenarioGroup>(22);
                        groups.AddComponentParameter(23, "Title", "状态与异常场景");
                        groups.AddComponentParameter(24, "Effect", RenderBlazorStateEffect);
                        groups.AddComponentParameter(25, "Code", _blazorStateCode);
                        groups.AddComponentParameter(26, "Language", "razor");
                        groups.CloseComponent();
                        groups.OpenComponent<WorkbenchScenarioGroup>(27);
                        groups.AddComponentParameter(28, "Title", "组合与高级场景");
                        groups.AddComponentParameter(29, "Effect", RenderBlazorAdvancedEffect);
                        groups.AddComponentParameter(30, "Code", _blazorAdvancedCode);
                        groups.AddComponentParameter(31, "Language", "razor");
                        groups.CloseComponent();
                    }));
                    panel.CloseComponent();
                }));
                tabs.CloseComponent();

                // The HTML tab reuses the same three titles, but its effects only show a notice
                // and its code strings are comment placeholders.
                tabs.OpenComponent<SxTabPanel>(32);
                tabs.AddComponentParameter(33, "Id", "html-group");
                tabs.AddComponentParameter(34, "Label", "HTML");
                tabs.AddComponentParameter(35, "ContentPadding", "var(--sx-spacing-md) 0");
                tabs.AddAttribute(36, "ChildContent", (RenderFragment)(panel =>
                {
                    panel.OpenComponent<SxStack>(37);
                    panel.AddComponentParameter(38, "Orientation", StackOrientation.Vertical);
                    panel.AddComponentParameter(39, "Gap", ControlSize.M);
                    panel.AddComponentParameter(40, "HorizontalAlignment", HorizontalAlignment.Stretch);
                    panel.AddAttribute(41, "ChildContent", (RenderFragment)(groups =>
                    {
                        groups.OpenComponent<WorkbenchScenarioGroup>(42);
                        groups.AddComponentParameter(43, "Title", "基础使用场景");
                        groups.AddComponentParameter(44, "Effect", RenderHtmlBasicEffect);
                        groups.AddComponentParameter(45, "Code", _htmlBasicCode);
                        groups.AddComponentParameter(46, "Language", "html");
                        groups.CloseComponent();
                        groups.OpenComponent<WorkbenchScenarioGroup>(47);
                        groups.AddComponentParameter(48, "Title", "状态与异常场景");
                        groups.AddComponentParameter(49, "Effect", RenderHtmlStateEffect);
                        groups.AddComponentParameter(50, "Code", _htmlStateCode);
                        groups.AddComponentParameter(51, "Language", "html");
                        groups.CloseComponent();
                        groups.OpenComponent<WorkbenchScenarioGroup>(52);
                        groups.AddComponentParameter(53, "Title", "组合与高级场景");
                        groups.AddComponentParameter(54, "Effect", RenderHtmlAdvancedEffect);
                        groups.AddComponentParameter(55, "Code", _htmlAdvancedCode);
                        groups.AddComponentParameter(56, "Language", "html");
                        groups.CloseComponent();
                    }));
                    panel.CloseComponent();
                }));
                tabs.CloseComponent();
            }));
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    // --- Blazor Scenarios ---
    private RenderFragment RenderBlazorBasicEffect => builder =>
    {
        // Only Count 5 is set. Max, Dot, ShowZero and Appearance keep whatever defaults
        // SxCounterBadge gives them.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-counter-badge-showcase");
        builder.OpenComponent<SxCounterBadge>(2);
        builder.AddComponentParameter(3, "Count", 5);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(badge =>
        {
            badge.OpenComponent<SxIcon>(5);
            badge.AddComponentParameter(6, "Name", "bell");
            badge.AddComponentParameter(7, "Class", "sx-counter-badge-icon");
            badge.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    private RenderFragment RenderBlazorStateEffect => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-counter-badge-showcase");
        builder.OpenComponent<SxCounterBadge>(2);
        // Two badges that both have Count 0, one with ShowZero and one with Dot, placed side by
        // side so the two flags can be compared for a zero count.
        builder.AddComponentParameter(3, "Count", 0);
        builder.AddComponentParameter(4, "ShowZero", true);
        builder.AddAttribute(5, "ChildContent", (RenderFragment)(badge =>
        {
            badge.OpenComponent<SxIcon>(6);
            badge.AddComponentParameter(7, "Name", "envelope");
            badge.AddComponentParameter(8, "Class", "sx-counter-badge-icon");
            badge.CloseComponent();
        }));
        builder.CloseComponent();
        builder.OpenComponent<SxCounterBadge>(9);
        builder.AddComponentParameter(10, "Count", 0);
        builder.AddComponentParameter(11, "Dot", true);
        builder.AddAttribute(12, "ChildContent", (RenderFragment)(badge =>
        {
            badge.OpenComponent<SxIcon>(13);
            badge.AddComponentParameter(14, "Name", "circle-info");
            badge.AddComponentParameter(15, "Class", "sx-counter-badge-icon");
            badge.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    private RenderFragment RenderBlazorAdvancedEffect => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-counter-badge-showcase");
        builder.OpenComponent<SxCounterBadge>(2);
        // Count 120 above Max 99 shows the overflow case that the header description mentions.
        builder.AddComponentParameter(3, "Count", 120);
        builder.AddComponentParameter(4, "Max", 99);
        builder.AddComponentParameter(5, "Appearance", BadgeAppearance.Neutral);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(badge =>
        {
            badge.OpenComponent<SxIcon>(7);
            badge.AddComponentParameter(8, "Name", "bell");
            badge.AddComponentParameter(9, "Class", "sx-counter-badge-icon");
            badge.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    // --- Html Scenarios ---
    private RenderFragment RenderHtmlBasicEffect => builder =>
    {
        // All three HTML effects render this same notice text.
        builder.OpenComponent<SxTypography>(0);
        builder.AddComponentParameter(1, "Variant", TypographyVariant.Body2);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(3, "HTML preview is not available for SxCounterBadge.")));
        builder.CloseComponent();
    };

    private RenderFragment RenderHtmlStateEffect => builder =>
    {
        builder.OpenComponent<SxTypography>(0);
        builder.AddComponentParameter(1, "Variant", TypographyVariant.Body2);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(3, "HTML preview is not available for SxCounterBadge.")));
        builder.CloseComponent();
    };

    private RenderFragment RenderHtmlAdvancedEffect => builder =>
    {
        builder.OpenComponent<SxTypography>(0);
        builder.AddComponentParameter(1, "Variant", TypographyVariant.Body2);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(3, "HTML preview is not available for SxCounterBadge.")));
        builder.CloseComponent();
    };

    /// <summary>
    /// Raw string literals hold the markup without escaping its quotes, and Trim strips whitespace
    /// around it. As field initializers, these are set when the page is constructed, before
    /// OnInitialized runs.
    /// </summary>
    private readonly string _blazorBasicCode = """
        <SxCounterBadge Count="5">
            <SxIcon Name="bell" />
        </SxCounterBadge>
        """.Trim();
    private readonly string _blazorStateCode = """
        <SxCounterBadge Count="0" ShowZero="true" />
        <SxCounterBadge Count="0" Dot="true" />
        """.Trim();
    private readonly string _blazorAdvancedCode = """
        <SxCounterBadge Count="120" Max="99" Appearance="BadgeAppearance.Neutral" />
        """.Trim();
    /// <summary>
    /// HTML placeholders for the gallery. UpdateSnippets also uses the first one as the
    /// playground's HTML preview.
    /// </summary>
    private readonly string _htmlBasicCode = "<!-- HTML preview not available for SxCounterBadge -->";
    private readonly string _htmlStateCode = "<!-- HTML preview not available for SxCounterBadge -->";
    private readonly string _htmlAdvancedCode = "<!-- HTML preview not available for SxCounterBadge -->";

    /// <summary>
    /// Rebuilds the three playground text outputs from the fields. Each attribute piece is either
    /// empty or starts with a space, so joining them gives evenly spaced markup with no stray gaps.
    /// </summary>
    private void UpdateSnippets()
    {
        // The HTML and config previews are fixed text and do not change with badge state.
        _htmlSnippet = _htmlBasicCode;
        _configSnippet = "No additional config preview.";

        // Count and Appearance are always written. Max is written only when it differs from 99,
        // and Dot and ShowZero only when they are true.
        string pCount = $" Count=\"{_count}\"";
        // For example, _max 99 gives an empty piece, while _max 50 gives a Max attribute whose
        // value is 50.
        string pMax = _max != 99 ? $" Max=\"{_max}\"" : "";
        string pDot = _dot ? " Dot=\"true\"" : "";
        string pShowZero = _showZero ? " ShowZero=\"true\"" : "";
        string pAppearance = $" Appearance=\"BadgeAppearance.{_appearance}\"";
        
        // Null or empty text fields are dropped. Non-empty values are inserted verbatim between
        // double quotes.
        string pId = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        string pClass = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        string pStyle = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        string pTitle = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // With the defaults, the opening tag reads SxCounterBadge Count="12"
        // Appearance="BadgeAppearance.Accent". It is followed by the outlined button line,
        // indented four spaces, and the closing tag, all joined with \n.
        _currentCode = $"<SxCounterBadge{pCount}{pMax}{pDot}{pShowZero}{pAppearance}{pId}{pClass}{pStyle}{pTitle}>\n    <SxButton Appearance=\"ButtonAppearance.Outline\">我的消息</SxButton>\n</SxCounterBadge>";
    }
}
