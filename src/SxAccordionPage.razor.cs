/*
 * Builds a workbench page that previews the accordion control live and lets an inspector edit it.
 * The page state is held in private fields. OnInitialized seeds the inspector groups from those
 * fields and builds the first code snippet. HandleUpdate then writes each inspector edit back into
 * a field and rebuilds the snippet. BuildRenderTree hands the playground both a live preview
 * (RenderBlazor) and a set of fixed example scenarios (RenderShowcase), and these read the same
 * fields on every render. Any new editable property therefore needs an inspector entry, a
 * HandleUpdate case, a parameter in RenderBlazor and an attribute in UpdateSnippets, or the
 * preview and the shown code drift apart.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxAccordion")]
public class SxAccordionPage : ComponentBase
{
    /// <summary>
    /// Starts equal to _itemId, so the configurable first item is the active one on first render;
    /// the "itemId" edit in HandleUpdate keeps the two in step.
    /// </summary>
    private string _activeId = "panel1";
    private string _heading = "面板 1";
    private string _headingTooltip = "";
    private string _icon = "gear";
    private bool _disabled;
    private bool _useHeadingTemplate;

    /// <summary>
    /// Empty strings here mean "not set": UpdateSnippets leaves out the matching attribute when a
    /// value is empty, although RenderBlazor still passes the empty string as a parameter.
    /// </summary>
    private string _accordionId = "";
    private string _accordionClass = "";
    private string _accordionStyle = "";
    private string _accordionTitle = "";

    private string _itemId = "panel1";
    private string _itemClass = "";
    private string _itemStyle = "";
    private string _itemTitle = "";

    /// <summary>
    /// Replaced wholesale in OnInitialized; each property Id in it must match a case label in
    /// HandleUpdate for edits to have any effect.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// Assigned only here, so the playground is always told the generated code is Razor, and
    /// _currentCode is always written in Razor syntax.
    /// </summary>
    private string _codeLang = "razor";
    /// <summary>
    /// Filled by UpdateSnippets; the HTML preview is always the basic HTML sample, whatever the
    /// inspector state.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    /// <summary>
    /// The generated Razor shown beside the live preview, rebuilt by UpdateSnippets after every
    /// inspector edit.
    /// </summary>
    private string _currentCode = "";

    /// <summary>
    /// Each HTML sample is used twice: as the code text in its scenario group and, through
    /// AddHtmlPreview, as raw markup for the live effect, so what is shown and what renders come
    /// from one string.
    /// </summary>
    private string _htmlBasicCode = """
        <sx-accordion active-id="panel1">
          <sx-accordion-item id="panel1" heading="基础信息"></sx-accordion-item>
          <sx-accordion-item id="panel2" heading="高级设置"></sx-accordion-item>
        </sx-accordion>
        """.Trim();

    private string _htmlStateCode = """
        <sx-accordion active-id="panel2">
          <sx-accordion-item id="panel1" heading="禁用" disabled></sx-accordion-item>
          <sx-accordion-item id="panel2" heading="可用"></sx-accordion-item>
        </sx-accordion>
        """.Trim();

    private string _htmlAdvancedCode = """
        <sx-accordion active-id="panel1">
          <sx-accordion-item id="panel1" heading="带图标" icon="gear"></sx-accordion-item>
        </sx-accordion>
        """.Trim();

    /// <summary>
    /// The Razor samples are display text only; the live effects beside them are built by hand in
    /// RenderBlazorBasicEffect, RenderBlazorStateEffect and RenderBlazorAdvancedEffect, so a change
    /// here must be repeated there.
    /// </summary>
    private readonly string _blazorBasicCode = """
        <SxAccordion ActiveId="panel1">
            <SxAccordionItem Id="panel1" Heading="基础信息">
                <SxTypography Variant="TypographyVariant.Body">内容</SxTypography>
            </SxAccordionItem>
            <SxAccordionItem Id="panel2" Heading="高级设置">
                <SxTypography Variant="TypographyVariant.Body">内容</SxTypography>
            </SxAccordionItem>
        </SxAccordion>
        """.Trim();

    private readonly string _blazorStateCode = """
        <SxAccordion ActiveId="panel2">
            <SxAccordionItem Id="panel1" Heading="禁用" Disabled="true">
                <SxTypography Variant="TypographyVariant.Body">禁用内容</SxTypography>
            </SxAccordionItem>
            <SxAccordionItem Id="panel2" Heading="可用">
                <SxTypography Variant="TypographyVariant.Body">可用内容</SxTypography>
            </SxAccordionItem>
        </SxAccordion>
        """.Trim();

    private readonly string _blazorAdvancedCode = """
        <SxAccordion ActiveId="panel1">
            <SxAccordionItem Id="panel1" Icon="gear">
                <HeadingTemplate>
                    <SxStack Orientation="StackOrientation.Horizontal" Gap="ControlSize.Small">
                        <SxIcon Name="sparkle" />
                        <SxTypography Variant="TypographyVariant.BodyStrong">自定义标题</SxTypography>
                    </SxStack>
                </HeadingTemplate>
                <SxTypography Variant="TypographyVariant.Body">自定义内容</SxTypography>
            </SxAccordionItem>
        </SxAccordion>
        """.Trim();

    /// <summary>
    /// Renders a header section with the title and description, then a filling body section that
    /// hosts the playground. The playground's parameters are read from the fields on each render,
    /// so after HandleUpdate changes state, the next render passes the new preview, snippet and
    /// inspector groups down.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers here are fixed per source position, as Blazor's diffing requires.
        // Nested fragments start their own numbering at 0 because each RenderFragment writes into
        // its own frame range.
        builder.OpenComponent<SxSection>(0);
        builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(header =>
        {
            header.OpenComponent<SxPageBox>(0);
            header.AddComponentParameter(1, "PaddingSize", ControlSize.Default);
            header.AddComponentParameter(2, "ChildContent", (RenderFragment)(box =>
            {
                box.AddContent(0, Typography(TypographyVariant.Title1, "SxAccordion (折叠面板)"));
                box.AddContent(1, Typography(TypographyVariant.Body, "垂直堆叠的可折叠内容面板，遵循 Fluent UI Blazor 交互规范。"));
            }));
            header.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        builder.AddComponentParameter(7, "ChildContent", (RenderFragment)(body =>
        {
            body.OpenComponent<SxPageBox>(0);
            body.AddComponentParameter(1, "Fill", true);
            body.AddComponentParameter(2, "PaddingSize", ControlSize.None);
            body.AddComponentParameter(3, "EnableSafeArea", false);
            body.AddComponentParameter(4, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(0);
                box.AddComponentParameter(1, "ComponentName", "SxAccordion");
                // Passed as property getters, so each render supplies fresh delegates that close
                // over the current field values.
                box.AddComponentParameter(2, "Showcase", RenderShowcase);
                box.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(5, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(6, "CurrentCode", _currentCode);
                box.AddComponentParameter(7, "CodeLanguage", _codeLang);
                box.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this as receiver makes Blazor re-render this page
                // after HandleUpdate returns, which is how edits reach the preview.
                box.AddComponentParameter(9, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            body.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds the inspector groups from the current field values so the inspector opens showing the
    /// same defaults the preview uses. It then calls UpdateSnippets so _currentCode is filled
    /// before the first render.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                Title = "Accordion 配置",
                Properties = new()
                {
                    new() { Id = "activeId", Label = "当前展开项 (ActiveId)", Type = SxPropertyInspector.PropertyType.Text, Value = _activeId ?? "" },
                    new() { Id = "expandMode", Label = "展开模式 (ExpandMode)", Type = SxPropertyInspector.PropertyType.Text, Value = "Not implemented", IsReadOnly = true, Hint = "Only single expand mode is supported." }
                }
            },
            new()
            {
                Title = "Accordion Item 配置",
                Properties = new()
                {
                    new() { Id = "itemId", Label = "面板 Id (Id)", Type = SxPropertyInspector.PropertyType.Text, Value = _itemId },
                    new() { Id = "heading", Label = "标题 (Heading)", Type = SxPropertyInspector.PropertyType.Text, Value = _heading },
                    new() { Id = "headingTooltip", Label = "标题提示 (HeadingTooltip)", Type = SxPropertyInspector.PropertyType.Text, Value = _headingTooltip },
                    new() { Id = "icon", Label = "图标 (Icon)", Type = SxPropertyInspector.PropertyType.Text, Value = _icon },
                    new() { Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled },
                    new() { Id = "headingTemplate", Label = "自定义标题 (HeadingTemplate)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _useHeadingTemplate },
                    new() { Id = "headingLevel", Label = "标题级别 (HeadingLevel)", Type = SxPropertyInspector.PropertyType.Text, Value = "Not implemented", IsReadOnly = true, Hint = "HeadingLevel is not supported yet." },
                    new() { Id = "expanded", Label = "预设展开 (Expanded)", Type = SxPropertyInspector.PropertyType.Text, Value = "Not implemented", IsReadOnly = true, Hint = "Expanded state is controlled by ActiveId." }
                }
            },
            new()
            {
                Title = "事件 (Events)",
                Properties = new()
                {
                    new() { Id = "activeIdChanged", Label = "ActiveIdChanged", Type = SxPropertyInspector.PropertyType.Text, Value = "EventCallback", IsReadOnly = true, Hint = "Event callbacks are not editable in inspector." },
                    new() { Id = "onAccordionItemChange", Label = "OnAccordionItemChange", Type = SxPropertyInspector.PropertyType.Text, Value = "EventCallback", IsReadOnly = true, Hint = "Event callbacks are not editable in inspector." },
                    new() { Id = "expandedChanged", Label = "ExpandedChanged", Type = SxPropertyInspector.PropertyType.Text, Value = "Not implemented", IsReadOnly = true, Hint = "ExpandedChanged is not supported yet." }
                }
            },
            new()
            {
                Title = "基础属性 (Accordion)",
                Properties = new()
                {
                    new() { Id = "accordionId", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _accordionId },
                    new() { Id = "accordionClass", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _accordionClass },
                    new() { Id = "accordionStyle", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _accordionStyle },
                    new() { Id = "accordionTitle", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _accordionTitle },
                    new() { Id = "accordionTabIndex", Label = "TabIndex", Type = SxPropertyInspector.PropertyType.Text, Value = "Not implemented", IsReadOnly = true, Hint = "TabIndex is not used on Accordion." },
                    new() { Id = "accordionAccessKey", Label = "AccessKey", Type = SxPropertyInspector.PropertyType.Text, Value = "Not implemented", IsReadOnly = true, Hint = "AccessKey is not used on Accordion." },
                    new() { Id = "accordionAdditionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            },
            new()
            {
                Title = "基础属性 (Item)",
                Properties = new()
                {
                    new() { Id = "itemClass", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _itemClass },
                    new() { Id = "itemStyle", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _itemStyle },
                    new() { Id = "itemTitle", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _itemTitle },
                    new() { Id = "itemTabIndex", Label = "TabIndex", Type = SxPropertyInspector.PropertyType.Text, Value = "Not implemented", IsReadOnly = true, Hint = "TabIndex is not used on AccordionItem." },
                    new() { Id = "itemAccessKey", Label = "AccessKey", Type = SxPropertyInspector.PropertyType.Text, Value = "Not implemented", IsReadOnly = true, Hint = "AccessKey is not used on AccordionItem." },
                    new() { Id = "itemAdditionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };
        // Without this call the first render would show empty generated code until the user made
        // an edit.
        UpdateSnippets();
    }

    /// <summary>
    /// Maps an inspector edit to its field by property Id. It then always rebuilds the snippets,
    /// even for an Id with no case, whose edit is ignored. Text values pass through ToString with a
    /// fallback to an empty string when null. Boolean values must arrive as a boxed bool or null
    /// (null becomes false); any other type makes the cast throw.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "activeId":
                _activeId = args.Value?.ToString();
                break;
            // Changing the item Id also moves ActiveId to it, so the configurable item stays the
            // active one. For example, an edit of "intro" sets both _itemId and _activeId to
            // "intro".
            case "itemId":
                _itemId = args.Value?.ToString() ?? "";
                _activeId = _itemId;
                break;
            case "heading":
                _heading = args.Value?.ToString() ?? "";
                break;
            case "headingTooltip":
                _headingTooltip = args.Value?.ToString() ?? "";
                break;
            case "icon":
                _icon = args.Value?.ToString() ?? "";
                break;
            // The unboxing cast needs the inspector to send a real bool for Boolean properties.
            case "disabled":
                _disabled = (bool)(args.Value ?? false);
                break;
            case "headingTemplate":
                _useHeadingTemplate = (bool)(args.Value ?? false);
                break;
            case "accordionId":
                _accordionId = args.Value?.ToString() ?? "";
                break;
            case "accordionClass":
                _accordionClass = args.Value?.ToString() ?? "";
                break;
            case "accordionStyle":
                _accordionStyle = args.Value?.ToString() ?? "";
                break;
            case "accordionTitle":
                _accordionTitle = args.Value?.ToString() ?? "";
                break;
            case "itemClass":
                _itemClass = args.Value?.ToString() ?? "";
                break;
            case "itemStyle":
                _itemStyle = args.Value?.ToString() ?? "";
                break;
            case "itemTitle":
                _itemTitle = args.Value?.ToString() ?? "";
                break;
        }

        UpdateSnippets();
    }

    /// <summary>
    /// Builds the live preview from the fields. The accordion gets the inspector's base attributes
    /// and ActiveId, then three items: one configurable item and two fixed ones. The
    /// ActiveIdChanged callback stores the id the accordion reports in _activeId, so the value
    /// survives this page's re-render and is passed back in as ActiveId.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxAccordion>(0);
        builder.AddComponentParameter(1, "Id", _accordionId);
        builder.AddComponentParameter(2, "Class", _accordionClass);
        builder.AddComponentParameter(3, "Style", _accordionStyle);
        builder.AddComponentParameter(4, "Title", _accordionTitle);
        builder.AddComponentParameter(5, "ActiveId", _activeId);
        builder.AddComponentParameter(6, "ActiveIdChanged", EventCallback.Factory.Create<string>(this, value => { _activeId = value; UpdateSnippets(); }));
        builder.AddComponentParameter(7, "ChildContent", (RenderFragment)(items =>
        {
            // The two branches use separate sequence ranges (0–9 and 10–19). Toggling
            // HeadingTemplate therefore makes the diff treat the item as a different component,
            // instead of patching parameters on one instance. The template branch passes no
            // Heading at all, so only CustomHeading supplies the title.
            if (_useHeadingTemplate)
            {
                items.OpenComponent<SxAccordionItem>(0);
                items.AddComponentParameter(1, "Id", _itemId);
                items.AddComponentParameter(2, "HeadingTooltip", _headingTooltip);
                items.AddComponentParameter(3, "Icon", _icon);
                items.AddComponentParameter(4, "Disabled", _disabled);
                items.AddComponentParameter(5, "Class", _itemClass);
                items.AddComponentParameter(6, "Style", _itemStyle);
                items.AddComponentParameter(7, "Title", _itemTitle);
                items.AddComponentParameter(8, "HeadingTemplate", CustomHeading);
                items.AddComponentParameter(9, "ChildContent", Typography(TypographyVariant.Body, "这是面板 1 的内容。你可以在这里放置任何组件。"));
                items.CloseComponent();
            }
            else
            {
                items.OpenComponent<SxAccordionItem>(10);
                items.AddComponentParameter(11, "Id", _itemId);
                items.AddComponentParameter(12, "Heading", _heading);
                items.AddComponentParameter(13, "HeadingTooltip", _headingTooltip);
                items.AddComponentParameter(14, "Icon", _icon);
                items.AddComponentParameter(15, "Disabled", _disabled);
                items.AddComponentParameter(16, "Class", _itemClass);
                items.AddComponentParameter(17, "Style", _itemStyle);
                items.AddComponentParameter(18, "Title", _itemTitle);
                items.AddComponentParameter(19, "ChildContent", Typography(TypographyVariant.Body, "这是面板 1 的内容。你可以在这里放置任何组件。"));
                items.CloseComponent();
            }
            // Sequence numbers 20 and 21 follow the 0–19 used above; AddAccordionItem wraps each
            // item in its own region, so the numbers inside can repeat safely.
            AddAccordionItem(items, 20, "panel2", "面板 2", "user", false, "这是面板 2 的内容。手风琴模式下一次只能展开一个面板。");
            AddAccordionItem(items, 21, "panel3", "禁用面板", "lock", true, "这个面板被禁用了，无法点击展开。");
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Lays out two tabs, Blazor and HTML, each holding three scenario groups. Every group is given
    /// a live effect fragment and the matching code string, with the language name the scenario
    /// group should use to display that code.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxTabs>(0);
            stack.AddComponentParameter(1, "Appearance", TabsAppearance.DefaultLargeToggle);
            stack.AddComponentParameter(2, "ChildContent", (RenderFragment)(panels =>
            {
                AddTabPanel(panels, 0, "blazor-group", "Blazor", groups =>
                {
                    AddScenarioGroup(groups, 0, "基础使用场景", RenderBlazorBasicEffect, _blazorBasicCode, "razor");
                    AddScenarioGroup(groups, 1, "状态与异常场景", RenderBlazorStateEffect, _blazorStateCode, "razor");
                    AddScenarioGroup(groups, 2, "组合与高级场景", RenderBlazorAdvancedEffect, _blazorAdvancedCode, "razor");
                });
                AddTabPanel(panels, 1, "html-group", "HTML", groups =>
                {
                    AddScenarioGroup(groups, 0, "基础使用场景", RenderHtmlBasicEffect, _htmlBasicCode, "html");
                    AddScenarioGroup(groups, 1, "状态与异常场景", RenderHtmlStateEffect, _htmlStateCode, "html");
                    AddScenarioGroup(groups, 2, "组合与高级场景", RenderHtmlAdvancedEffect, _htmlAdvancedCode, "html");
                });
            }));
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Live counterpart of _blazorBasicCode. It uses AddAccordionItem with a null icon, so no Icon
    /// parameter is set, just as the sample text has none.
    /// </summary>
    private RenderFragment RenderBlazorBasicEffect => builder =>
    {
        builder.OpenComponent<SxAccordion>(0);
        builder.AddComponentParameter(1, "ActiveId", "panel1");
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(items =>
        {
            AddAccordionItem(items, 0, "panel1", "基础信息", null, false, "基础内容");
            AddAccordionItem(items, 1, "panel2", "高级设置", null, false, "高级内容");
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Live counterpart of _blazorStateCode: the first item is disabled while ActiveId points at
    /// the second, enabled item.
    /// </summary>
    private RenderFragment RenderBlazorStateEffect => builder =>
    {
        builder.OpenComponent<SxAccordion>(0);
        builder.AddComponentParameter(1, "ActiveId", "panel2");
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(items =>
        {
            AddAccordionItem(items, 0, "panel1", "禁用", null, true, "禁用内容");
            AddAccordionItem(items, 1, "panel2", "可用", null, false, "可用内容");
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Live counterpart of _blazorAdvancedCode. It opens the item by hand because AddAccordionItem
    /// always sets Heading and cannot pass a HeadingTemplate.
    /// </summary>
    private RenderFragment RenderBlazorAdvancedEffect => builder =>
    {
        builder.OpenComponent<SxAccordion>(0);
        builder.AddComponentParameter(1, "ActiveId", "panel1");
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(items =>
        {
            items.OpenComponent<SxAccordionItem>(0);
            items.AddComponentParameter(1, "Id", "panel1");
            items.AddComponentParameter(2, "Icon", "gear");
            items.AddComponentParameter(3, "HeadingTemplate", CustomHeading);
            items.AddComponentParameter(4, "ChildContent", Typography(TypographyVariant.Body, "自定义内容"));
            items.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// The HTML effects render the very strings shown as their code, through AddHtmlPreview.
    /// </summary>
    private RenderFragment RenderHtmlBasicEffect => builder => AddHtmlPreview(builder, _htmlBasicCode);

    private RenderFragment RenderHtmlStateEffect => builder => AddHtmlPreview(builder, _htmlStateCode);

    private RenderFragment RenderHtmlAdvancedEffect => builder => AddHtmlPreview(builder, _htmlAdvancedCode);

    /// <summary>
    /// Shared by the live preview's template branch and the advanced scenario. Its markup is
    /// repeated as text in _blazorAdvancedCode and in UpdateSnippets' headContent, so all three
    /// must change together.
    /// </summary>
    private static RenderFragment CustomHeading => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(2, "Gap", ControlSize.Small);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<SxIcon>(0);
            content.AddComponentParameter(1, "Name", "sparkle");
            content.CloseComponent();
            content.AddContent(2, Typography(TypographyVariant.BodyStrong, "自定义标题"));
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Returns a fragment that captures variant and text and renders them later. The text goes in
    /// through AddMarkupContent, so it is inserted as markup rather than encoded. Any tags in the
    /// string become elements.
    /// </summary>
    private static RenderFragment Typography(TypographyVariant variant, string text) => builder =>
    {
        builder.OpenComponent<SxTypography>(0);
        builder.AddComponentParameter(1, "Variant", variant);
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(0, text)));
        builder.CloseComponent();
    };

    /// <summary>
    /// Adds one item inside its own region, so the fixed inner sequence numbers 0–5 never clash
    /// with siblings. The caller's sequence value keeps successive calls distinct. A null icon or a
    /// false disabled leaves that parameter unset, so the component keeps its own default rather
    /// than receiving null or false. Sequence numbers 3 and 4 stay reserved even when skipped,
    /// since they only need to increase in source order.
    /// </summary>
    private static void AddAccordionItem(RenderTreeBuilder builder, int sequence, string id, string heading, string? icon, bool disabled, string text)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxAccordionItem>(0);
        builder.AddComponentParameter(1, "Id", id);
        builder.AddComponentParameter(2, "Heading", heading);
        if (icon != null)
        {
            builder.AddComponentParameter(3, "Icon", icon);
        }
        if (disabled)
        {
            builder.AddComponentParameter(4, "Disabled", true);
        }
        builder.AddComponentParameter(5, "ChildContent", Typography(TypographyVariant.Body, text));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Wraps the given scenario fragment in a tab panel holding a vertical, stretched stack. The
    /// region lets AddTabPanel be called repeatedly with its own fixed inner numbering.
    /// </summary>
    private static void AddTabPanel(RenderTreeBuilder builder, int sequence, string id, string label, RenderFragment scenarios)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxTabPanel>(0);
        builder.AddComponentParameter(1, "Id", id);
        builder.AddComponentParameter(2, "Label", label);
        builder.AddComponentParameter(3, "ContentPadding", "var(--sx-spacing-md) 0");
        builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(panel =>
        {
            panel.OpenComponent<SxStack>(0);
            panel.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
            panel.AddComponentParameter(2, "Gap", ControlSize.Medium);
            panel.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Stretch);
            panel.AddComponentParameter(4, "ChildContent", scenarios);
            panel.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Emits one scenario group in its own region. Title, effect, code and language are passed
    /// straight through, and the group decides how to lay them out.
    /// </summary>
    private static void AddScenarioGroup(RenderTreeBuilder builder, int sequence, string title, RenderFragment effect, string code, string language)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<WorkbenchScenarioGroup>(0);
        builder.AddComponentParameter(1, "Title", title);
        builder.AddComponentParameter(2, "Effect", effect);
        builder.AddComponentParameter(3, "Code", code);
        builder.AddComponentParameter(4, "Language", language);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// The cast to MarkupString makes Blazor insert the HTML string as raw markup instead of
    /// escaped text, so the sample's tags become real elements in the preview.
    /// </summary>
    private static void AddHtmlPreview(RenderTreeBuilder builder, string html)
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Small);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(content => content.AddContent(0, (MarkupString)html)));
        builder.CloseComponent();
    }

    /// <summary>
    /// Rebuilds the three snippet fields from the current state; HandleUpdate and OnInitialized
    /// call it after every change. Each optional attribute becomes either an empty string or a
    /// leading space plus Name="value", so the fragments can be concatenated straight after the tag
    /// name.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = _htmlBasicCode;
        _configSnippet = "No additional config preview.";

        // With the template on, Heading is omitted, matching RenderBlazor's template branch, which
        // passes no Heading.
        var headingAttr = _useHeadingTemplate ? "" : $" Heading=\"{_heading}\"";
        // Example: an empty tooltip gives "", and a tooltip of "info" gives the fragment
        // HeadingTooltip="info" with a leading space.
        var tooltipAttr = string.IsNullOrEmpty(_headingTooltip) ? "" : $" HeadingTooltip=\"{_headingTooltip}\"";
        var iconAttr = string.IsNullOrEmpty(_icon) ? "" : $" Icon=\"{_icon}\"";
        // Disabled is written only when true, so an enabled item shows no Disabled attribute.
        var disAttr = _disabled ? $" Disabled=\"true\"" : "";
        var accordionIdAttr = string.IsNullOrEmpty(_accordionId) ? "" : $" Id=\"{_accordionId}\"";
        var accordionClassAttr = string.IsNullOrEmpty(_accordionClass) ? "" : $" Class=\"{_accordionClass}\"";
        var accordionStyleAttr = string.IsNullOrEmpty(_accordionStyle) ? "" : $" Style=\"{_accordionStyle}\"";
        var accordionTitleAttr = string.IsNullOrEmpty(_accordionTitle) ? "" : $" Title=\"{_accordionTitle}\"";
        var itemIdAttr = string.IsNullOrEmpty(_itemId) ? "" : $" Id=\"{_itemId}\"";
        var itemClassAttr = string.IsNullOrEmpty(_itemClass) ? "" : $" Class=\"{_itemClass}\"";
        var itemStyleAttr = string.IsNullOrEmpty(_itemStyle) ? "" : $" Style=\"{_itemStyle}\"";
        var itemTitleAttr = string.IsNullOrEmpty(_itemTitle) ? "" : $" Title=\"{_itemTitle}\"";

        // Starts with a blank line so the template block lands on its own lines inside the item
        // tag; when the template is off, the slot is an empty string and that line stays empty.
        var headContent = _useHeadingTemplate ? """

            <HeadingTemplate>
                <SxStack Orientation="StackOrientation.Horizontal" Gap="ControlSize.Small">
                    <SxIcon Name="sparkle" />
                    <SxTypography Variant="TypographyVariant.BodyStrong">自定义标题</SxTypography>
                </SxStack>
            </HeadingTemplate>
        """ : "";

        // The double-dollar raw string uses {{ }} for interpolation, so single braces in the
        // markup would stay literal. ActiveId is always written, even when empty, and the other
        // attributes appear only when set. With the defaults the first item line reads:
        // SxAccordionItem Id="panel1" Heading="面板 1" Icon="gear". The second item is fixed text
        // and is not tied to the fields.
        _currentCode = $$"""
        <SxAccordion ActiveId="{{_activeId}}"{{accordionIdAttr}}{{accordionClassAttr}}{{accordionStyleAttr}}{{accordionTitleAttr}}>
            <SxAccordionItem{{itemIdAttr}}{{headingAttr}}{{tooltipAttr}}{{iconAttr}}{{disAttr}}{{itemClassAttr}}{{itemStyleAttr}}{{itemTitleAttr}}>
        {{headContent}}
                <SxTypography Variant="TypographyVariant.Body">这是面板 1 的内容。</SxTypography>
            </SxAccordionItem>
            <SxAccordionItem Id="panel2" Heading="面板 2">
                <SxTypography Variant="TypographyVariant.Body">这是面板 2 的内容。</SxTypography>
            </SxAccordionItem>
        </SxAccordion>
        """;
    }
}
