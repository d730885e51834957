/*
 * Renders a component-showcase page at /components/SxAccordion where a live accordion preview, a
 * generated Razor sample and a property inspector all read the same private fields. OnInitialized
 * builds the inspector entries from the fields' starting values and calls UpdateSnippets once.
 * After that, every inspector edit goes through HandleUpdate, which writes one field and
 * regenerates the sample text. BuildRenderTree passes the playground both the preview fragment and
 * the current text, so the render that follows an edit shows both changes. A second fragment lists
 * five fixed scenarios, each pairing a hard-coded accordion with a code string written to match
 * it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// The whole page is built in code through BuildRenderTree rather than Razor markup, so every
/// component, parameter and sequence number below is written by hand.
/// </summary>
[Route("/components/SxAccordion")]
public class AccordionPage : ComponentBase
{
    /// <summary>
    /// Shared by three things: the preview (two-way, through ActiveIdChanged), the inspector's
    /// starting value and the ActiveId attribute of the generated sample. It starts equal to
    /// _itemId, so the editable first item is the active one on load.
    /// </summary>
    private string _activeId = "panel1";
    private string _heading = "面板 1";
    private string _headingTooltip = "";
    private string _icon = "gear";

    /// <summary>
    /// Pass-through attributes of the outer accordion. All start empty, so the first generated
    /// sample has none of them. The preview still passes them on as empty strings.
    /// </summary>
    private string _accordionId = "";
    private string _accordionClass = "";
    private string _accordionStyle = "";
    private string _accordionTitle = "";

    /// <summary>
    /// Attributes of the editable first item only; the second and third preview items are fixed.
    /// Editing the item Id through the inspector also moves _activeId, as HandleUpdate shows.
    /// </summary>
    private string _itemId = "panel1";
    private string _itemClass = "";
    private string _itemStyle = "";
    private string _itemTitle = "";

    /// <summary>
    /// Filled in OnInitialized from the fields' starting values. HandleUpdate writes the fields,
    /// not these entries, and the same list object is passed to the playground on every render.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

    /// <summary>
    /// Only ever "razor" in this class; it is passed as the playground's CodeLanguage alongside
    /// _currentCode.
    /// </summary>
    private string _codeLang = "razor";
    /// <summary>
    /// These three stay empty until OnInitialized calls UpdateSnippets, and are rewritten after
    /// every inspector edit.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    /// <summary>
    /// Static sample for the first showcase scenario. Trim drops the leading newline and trailing
    /// whitespace of the verbatim literal, so the text starts at the opening tag while inner
    /// indentation is kept. It must be edited together with RenderDefault, because nothing ties the
    /// two together.
    /// </summary>
    private readonly string _defaultCode = @"
<SxAccordion ActiveId=""panel1"">
    <SxAccordionItem Id=""panel1"" Heading=""基础信息"">
        <SxTypography Variant=""TypographyVariant.Body"">基础内容</SxTypography>
    </SxAccordionItem>
    <SxAccordionItem Id=""panel2"" Heading=""高级设置"">
        <SxTypography Variant=""TypographyVariant.Body"">高级内容</SxTypography>
    </SxAccordionItem>
</SxAccordion>".Trim();
    private readonly string _collapsibleCode = @"
<SxAccordion ActiveId=""panel1"">
    <SxAccordionItem Id=""panel1"" Heading=""点击展开/折叠"" Icon=""chevron-down"">
        <SxTypography Variant=""TypographyVariant.Body"">可折叠的内容区域</SxTypography>
    </SxAccordionItem>
    <SxAccordionItem Id=""panel2"" Heading=""另一个面板"" Icon=""chevron-down"">
        <SxTypography Variant=""TypographyVariant.Body"">另一个内容区域</SxTypography>
    </SxAccordionItem>
</SxAccordion>".Trim();
    /// <summary>
    /// Matches RenderMultiple: like that fragment it gives no ActiveId, so the accordion receives
    /// no value for that parameter at all.
    /// </summary>
    private readonly string _multipleCode = @"
<SxAccordion>
    <SxAccordionItem Id=""panel1"" Heading=""面板 A"">
        <SxTypography Variant=""TypographyVariant.Body"">面板 A 内容</SxTypography>
    </SxAccordionItem>
    <SxAccordionItem Id=""panel2"" Heading=""面板 B"">
        <SxTypography Variant=""TypographyVariant.Body"">面板 B 内容</SxTypography>
    </SxAccordionItem>
    <SxAccordionItem Id=""panel3"" Heading=""面板 C"">
        <SxTypography Variant=""TypographyVariant.Body"">面板 C 内容</SxTypography>
    </SxAccordionItem>
</SxAccordion>".Trim();
    /// <summary>
    /// Matches RenderDefaultExpanded: ActiveId names the second item, so panel2 rather than panel1
    /// is the active one when the example first renders.
    /// </summary>
    private readonly string _defaultExpandedCode = @"
<SxAccordion ActiveId=""panel2"">
    <SxAccordionItem Id=""panel1"" Heading=""面板 1"">
        <SxTypography Variant=""TypographyVariant.Body"">面板 1 内容</SxTypography>
    </SxAccordionItem>
    <SxAccordionItem Id=""panel2"" Heading=""面板 2（默认展开）"">
        <SxTypography Variant=""TypographyVariant.Body"">面板 2 内容（默认展开）</SxTypography>
    </SxAccordionItem>
</SxAccordion>".Trim();
    /// <summary>
    /// Matches RenderDisabled: ActiveId points at the usable panel2, while panel1 carries Disabled.
    /// </summary>
    private readonly string _disabledCode = @"
<SxAccordion ActiveId=""panel2"">
    <SxAccordionItem Id=""panel1"" Heading=""禁用面板"" Disabled=""true"">
        <SxTypography Variant=""TypographyVariant.Body"">禁用内容</SxTypography>
    </SxAccordionItem>
    <SxAccordionItem Id=""panel2"" Heading=""可用面板"">
        <SxTypography Variant=""TypographyVariant.Body"">可用内容</SxTypography>
    </SxAccordionItem>
</SxAccordion>".Trim();

    /// <summary>
    /// Both default to false. The first preview therefore uses the plain Heading branch of
    /// RenderBlazor, and the first sample has no Disabled attribute and no template block.
    /// </summary>
    private bool _disabled;
    private bool _useHeadingTemplate;

    /// <summary>
    /// Runs on every render, including the one after each HandleUpdate. The playground therefore
    /// always receives the latest snippet strings, plus fragments that read the fields when they
    /// execute. Sequence numbers 0 to 6 belong to this builder only; each nested ChildContent
    /// lambda renders into its child's tree and numbers from 0 again.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxAccordion (折叠面板)");
        builder.AddComponentParameter(2, "Description", "垂直堆叠的可折叠内容面板，遵循 Fluent UI Blazor 交互规范。");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(5, "Fill", true);
        builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "Fill", true);
            section.AddComponentParameter(2, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(3, "EnableSafeArea", false);
            section.AddComponentParameter(4, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(0);
                box.AddComponentParameter(1, "ComponentName", "SxAccordion");
                // RenderShowcase and RenderBlazor are properties that create a new delegate on
                // each access. The delegates capture this page, so they read the current field
                // values whenever the playground invokes them.
                box.AddComponentParameter(2, "Showcase", RenderShowcase);
                box.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(5, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(6, "CurrentCode", _currentCode);
                box.AddComponentParameter(7, "CodeLanguage", _codeLang);
                box.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
                // The callback is created with this page as its receiver, so Blazor re-renders the
                // page after HandleUpdate returns. That re-render is how the new snippets and
                // preview values reach the playground.
                box.AddComponentParameter(9, "OnPropertyUpdate",
                    EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs once, before the first render. The list mixes two kinds of entry. Editable entries have
    /// Id strings that must match a case in HandleUpdate. Read-only entries have fixed text values
    /// and are ignored by HandleUpdate. UpdateSnippets runs last, so the first render already has
    /// sample text.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                Title = "Accordion 配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new()
                    {
                        // HandleUpdate can store null in _activeId, and the ?? guard keeps the
                        // entry's value a string. On this first run the value is panel1.
                        Id = "activeId",
                        Label = "当前展开项 (ActiveId)",
                        Type = SxPropertyInspector.PropertyType.Text,
                        Value = _activeId ?? ""
                    },
                    new()
                    {
                        Id = "expandMode",
                        Label = "展开模式 (ExpandMode)",
                        Type = SxPropertyInspector.PropertyType.Text,
                        Value = "Not implemented",
                        IsReadOnly = true,
                        Hint = "Only single expand mode is supported."
                    }
                }
            },
            new()
            {
                Title = "Accordion Item 配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new()
                    {
                        // The item Id sits in this group rather than in the item base-attribute
                        // group below. Changing it also changes ActiveId.
                        Id = "itemId",
                        Label = "面板 Id (Id)",
                        Type = SxPropertyInspector.PropertyType.Text,
                        Value = _itemId
                    },
                    new()
                    {
                        Id = "heading",
                        Label = "标题 (Heading)",
                        Type = SxPropertyInspector.PropertyType.Text,
                        Value = _heading
                    },
                    new()
                    {
                        Id = "headingTooltip",
                        Label = "标题提示 (HeadingTooltip)",
                        Type = SxPropertyInspector.PropertyType.Text,
                        Value = _headingTooltip
                    },
                    new()
                    {
                        Id = "icon",
                        Label = "图标 (Icon)",
                        Type = SxPropertyInspector.PropertyType.Text,
                        Value = _icon
                    },
                    new()
                    {
                        Id = "disabled",
                        Label = "禁用 (Disabled)",
                        Type = SxPropertyInspector.PropertyType.Boolean,
                        Value = _disabled
                    },
                    new()
                    {
                        Id = "headingTemplate",
                        Label = "自定义标题 (HeadingTemplate)",
                        Type = SxPropertyInspector.PropertyType.Boolean,
                        Value = _useHeadingTemplate
                    },
                    new()
                    {
                        Id = "headingLevel",
                        Label = "标题级别 (HeadingLevel)",
                        Type = SxPropertyInspector.PropertyType.Text,
                        Value = "Not implemented",
                        IsReadOnly = true,
                        Hint = "HeadingLevel is not supported yet."
                    },
                    new()
                    {
                        Id = "expanded",
                        Label = "预设展开 (Expanded)",
                        Type = SxPropertyInspector.PropertyType.Text,
                        Value = "Not implemented",
                        IsReadOnly = true,
                        Hint = "Expanded state is controlled by ActiveId."
                    }
                }
            },
            new()
            {
                Title = "事件 (Events)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new()
                    {
                        // Event entries are display-only. None of these Ids has a case in
                        // HandleUpdate, so an update carrying one would only regenerate the
                        // snippets.
                        Id = "activeIdChanged",
                        Label = "ActiveIdChanged",
                        Type = SxPropertyInspector.PropertyType.Text,
                        Value = "EventCallback",
                        IsReadOnly = true,
                        Hint = "Event callbacks are not editable in inspector."
                    },
                    new()
                    {
                        Id = "onAccordionItemChange",
                        Label = "OnAccordionItemChange",
                        Type = SxPropertyInspector.PropertyType.Text,
                        Value = "EventCallback",
                        IsReadOnly = true,
                        Hint = "Event callbacks are not editable in inspector."
                    },
                    new()
                    {
                        Id = "expandedChanged",
                        Label = "ExpandedChanged",
                        Type = SxPropertyInspector.PropertyType.Text,
                        Value = "Not implemented",
                        IsReadOnly = true,
                        Hint = "ExpandedChanged is not supported yet."
                    }
                }
            },
            new()
            {
                Title = "基础属性 (Accordion)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new()
                    {
                        // Ids are prefixed with accordion or item because both levels expose
                        // Class, Style and Title. HandleUpdate tells them apart only by this
                        // string.
                        Id = "accordionId",
                        Label = "Id",
                        Type = SxPropertyInspector.PropertyType.Text,
                        Value = _accordionId
                    },
                    new()
                    {
                        Id = "accordionClass",
                        Label = "Class",
                        Type = SxPropertyInspector.PropertyType.Text,
                        Value = _accordionClass
                    },
                    new()
                    {
                        Id = "accordionStyle",
                        Label = "Style",
                        Type = SxPropertyInspector.PropertyType.Text,
                        Value = _accordionStyle
                    },
                    new()
                    {
                        Id = "accordionTitle",
                        Label = "Title",
                        Type = SxPropertyInspector.PropertyType.Text,
                        Value = _accordionTitle
                    },
                    new()
                    {
                        Id = "accordionTabIndex",
                        Label = "TabIndex",
                        Type = SxPropertyInspector.PropertyType.Text,
                        Value = "Not implemented",
                        IsReadOnly = true,
                        Hint = "TabIndex is not used on Accordion."
                    },
                    new()
                    {
                        Id = "accordionAccessKey",
                        Label = "AccessKey",
                        Type = SxPropertyInspector.PropertyType.Text,
                        Value = "Not implemented",
                        IsReadOnly = true,
                        Hint = "AccessKey is not used on Accordion."
                    },
                    new()
                    {
                        Id = "accordionAdditionalAttributes",
                        Label = "AdditionalAttributes",
                        Type = SxPropertyInspector.PropertyType.Text,
                        Value = "Dictionary",
                        IsReadOnly = true,
                        Hint = "Inspector does not support dictionary editing."
                    }
                }
            },
            new()
            {
                Title = "基础属性 (Item)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new()
                    {
                        // Counterpart of the accordion group for the first item: the Label texts
                        // are the same and the Ids differ.
                        Id = "itemClass",
                        Label = "Class",
                        Type = SxPropertyInspector.PropertyType.Text,
                        Value = _itemClass
                    },
                    new()
                    {
                        Id = "itemStyle",
                        Label = "Style",
                        Type = SxPropertyInspector.PropertyType.Text,
                        Value = _itemStyle
                    },
                    new()
                    {
                        Id = "itemTitle",
                        Label = "Title",
                        Type = SxPropertyInspector.PropertyType.Text,
                        Value = _itemTitle
                    },
                    new()
                    {
                        Id = "itemTabIndex",
                        Label = "TabIndex",
                        Type = SxPropertyInspector.PropertyType.Text,
                        Value = "Not implemented",
                        IsReadOnly = true,
                        Hint = "TabIndex is not used on AccordionItem."
                    },
                    new()
                    {
                        Id = "itemAccessKey",
                        Label = "AccessKey",
                        Type = SxPropertyInspector.PropertyType.Text,
                        Value = "Not implemented",
                        IsReadOnly = true,
                        Hint = "AccessKey is not used on AccordionItem."
                    },
                    new()
                    {
                        Id = "itemAdditionalAttributes",
                        Label = "AdditionalAttributes",
                        Type = SxPropertyInspector.PropertyType.Text,
                        Value = "Dictionary",
                        IsReadOnly = true,
                        Hint = "Inspector does not support dictionary editing."
                    }
                }
            }
        };

        UpdateSnippets();
    }

    /// <summary>
    /// Applies one inspector edit. The switch maps the entry Id to its field, and unmatched Ids
    /// change nothing. UpdateSnippets then runs on every call regardless. Text values pass through
    /// ToString with an empty-string fallback, so a null Value clears the field, except for
    /// _activeId.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "activeId":
                // There is no fallback here: a null Value stores null. The sample then reads
                // ActiveId="" because interpolating null inserts nothing.
                _activeId = args.Value?.ToString();
                break;
            case "itemId":
                // Keeps ActiveId pointing at the renamed first item. Example: entering intro sets
                // both fields to intro, so the preview item Id and the accordion ActiveId still
                // agree, and the sample shows ActiveId="intro" and Id="intro".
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
            case "disabled":
                // Boolean entries must deliver a boxed bool or null. Null reads as false, and a
                // value of any other type makes the unboxing cast throw.
                _disabled = (bool)(args.Value ?? false);
                break;
            case "headingTemplate":
                // Switches RenderBlazor to the branch that passes HeadingTemplate instead of
                // Heading. It also makes UpdateSnippets drop Heading and add a HeadingTemplate
                // block.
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
    /// Live preview: one accordion whose attributes come from the fields. It holds the editable
    /// first item, then two fixed items, one with a lock icon and Disabled set. The fragment reads
    /// the fields each time it runs, so the re-render after any edit shows the new values.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Centered);
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenComponent<SxAccordion>(0);
            artboard.AddComponentParameter(1, "Id", _accordionId);
            artboard.AddComponentParameter(2, "Class", _accordionClass);
            artboard.AddComponentParameter(3, "Style", _accordionStyle);
            artboard.AddComponentParameter(4, "Title", _accordionTitle);
            artboard.AddComponentParameter(5, "ActiveId", _activeId);
            // Clicking a panel in the preview reports the new Id back here. Because the callback's
            // receiver is this page, the page re-renders with the stored value.
            artboard.AddComponentParameter(6, "ActiveIdChanged",
                EventCallback.Factory.Create<string>(this, value =>
                {
                    _activeId = value;
                    UpdateSnippets();
                }));
            artboard.AddComponentParameter(7, "ChildContent", (RenderFragment)(accordion =>
            {
                // The two branches use separate sequence ranges, 0–9 and 10–19. The diff therefore
                // treats toggling the template as replacing one item frame with another rather
                // than patching parameters in place. The template branch omits Heading entirely.
                if (_useHeadingTemplate)
                {
                    accordion.OpenComponent<SxAccordionItem>(0);
                    accordion.AddComponentParameter(1, "Id", _itemId);
                    accordion.AddComponentParameter(2, "HeadingTooltip", _headingTooltip);
                    accordion.AddComponentParameter(3, "Icon", _icon);
                    accordion.AddComponentParameter(4, "Disabled", _disabled);
                    accordion.AddComponentParameter(5, "Class", _itemClass);
                    accordion.AddComponentParameter(6, "Style", _itemStyle);
                    accordion.AddComponentParameter(7, "Title", _itemTitle);
                    // Fixed heading content: a horizontal stack with a sparkle icon and bold text.
                    // The inspector controls only whether this template is used, not what it
                    // contains.
                    accordion.AddComponentParameter(8, "HeadingTemplate", (RenderFragment)(heading =>
                    {
                        heading.OpenComponent<SxStack>(0);
                        heading.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
                        heading.AddComponentParameter(2, "Gap", ControlSize.Small);
                        heading.AddComponentParameter(3, "ChildContent", (RenderFragment)(stack =>
                        {
                            stack.OpenComponent<SxIcon>(0);
                            stack.AddComponentParameter(1, "Name", "sparkle");
                            stack.CloseComponent();
                            stack.OpenComponent<SxTypography>(2);
                            stack.AddComponentParameter(3, "Variant", TypographyVariant.BodyStrong);
                            stack.AddComponentParameter(4, "ChildContent", (RenderFragment)(text => text.AddContent(0, "自定义标题")));
                            stack.CloseComponent();
                        }));
                        heading.CloseComponent();
                    }));
                    accordion.AddComponentParameter(9, "ChildContent", BodyText("这是面板 1 的内容。你可以在这里放置任何组件。"));
                    accordion.CloseComponent();
                }
                else
                {
                    accordion.OpenComponent<SxAccordionItem>(10);
                    accordion.AddComponentParameter(11, "Id", _itemId);
                    accordion.AddComponentParameter(12, "Heading", _heading);
                    accordion.AddComponentParameter(13, "HeadingTooltip", _headingTooltip);
                    accordion.AddComponentParameter(14, "Icon", _icon);
                    accordion.AddComponentParameter(15, "Disabled", _disabled);
                    accordion.AddComponentParameter(16, "Class", _itemClass);
                    accordion.AddComponentParameter(17, "Style", _itemStyle);
                    accordion.AddComponentParameter(18, "Title", _itemTitle);
                    accordion.AddComponentParameter(19, "ChildContent", BodyText("这是面板 1 的内容。你可以在这里放置任何组件。"));
                    accordion.CloseComponent();
                }
                // Sequences 20 and 21 come after both branch ranges, so they never collide with
                // either. AddItem opens a region, so its inner numbers can repeat across calls.
                AddItem(accordion, 20, "panel2", "面板 2", "这是面板 2 的内容。手风琴模式下一次只能展开一个面板。", icon: "user");
                AddItem(accordion, 21, "panel3", "禁用面板", "这个面板被禁用了，无法点击展开。", icon: "lock", disabled: true);
            }));
            artboard.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Stacks the five fixed scenarios. Each AddScenario call gets its own region sequence, 0 to 4,
    /// and pairs a fragment with the code string written to match it. These fragments read no
    /// fields, so inspector edits leave them unchanged.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(stack =>
        {
            AddScenario(stack, 0, "默认用法", RenderDefault, _defaultCode);
            AddScenario(stack, 1, "可折叠", RenderCollapsible, _collapsibleCode);
            AddScenario(stack, 2, "多选", RenderMultiple, _multipleCode);
            AddScenario(stack, 3, "默认展开", RenderDefaultExpanded, _defaultExpandedCode);
            AddScenario(stack, 4, "禁用状态", RenderDisabled, _disabledCode);
        }));
        builder.CloseComponent();
    };

    private RenderFragment RenderDefault => builder =>
    {
        builder.OpenComponent<SxAccordion>(0);
        builder.AddComponentParameter(1, "ActiveId", "panel1");
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(accordion =>
        {
            AddItem(accordion, 0, "panel1", "基础信息", "基础内容");
            AddItem(accordion, 1, "panel2", "高级设置", "高级内容");
        }));
        builder.CloseComponent();
    };

    private RenderFragment RenderCollapsible => builder =>
    {
        builder.OpenComponent<SxAccordion>(0);
        builder.AddComponentParameter(1, "ActiveId", "panel1");
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(accordion =>
        {
            AddItem(accordion, 0, "panel1", "点击展开/折叠", "可折叠的内容区域", icon: "chevron-down");
            AddItem(accordion, 1, "panel2", "另一个面板", "另一个内容区域", icon: "chevron-down");
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Unlike the other scenarios, this one passes no ActiveId parameter, so SxAccordion keeps
    /// whatever value the component itself holds for it.
    /// </summary>
    private RenderFragment RenderMultiple => builder =>
    {
        builder.OpenComponent<SxAccordion>(0);
        builder.AddComponentParameter(1, "ChildContent", (RenderFragment)(accordion =>
        {
            AddItem(accordion, 0, "panel1", "面板 A", "面板 A 内容");
            AddItem(accordion, 1, "panel2", "面板 B", "面板 B 内容");
            AddItem(accordion, 2, "panel3", "面板 C", "面板 C 内容");
        }));
        builder.CloseComponent();
    };

    private RenderFragment RenderDefaultExpanded => builder =>
    {
        builder.OpenComponent<SxAccordion>(0);
        builder.AddComponentParameter(1, "ActiveId", "panel2");
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(accordion =>
        {
            AddItem(accordion, 0, "panel1", "面板 1", "面板 1 内容");
            AddItem(accordion, 1, "panel2", "面板 2（默认展开）", "面板 2 内容（默认展开）");
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// panel1 is disabled and ActiveId names panel2, so the active panel is the one that can be
    /// used.
    /// </summary>
    private RenderFragment RenderDisabled => builder =>
    {
        builder.OpenComponent<SxAccordion>(0);
        builder.AddComponentParameter(1, "ActiveId", "panel2");
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(accordion =>
        {
            AddItem(accordion, 0, "panel1", "禁用面板", "禁用内容", disabled: true);
            AddItem(accordion, 1, "panel2", "可用面板", "可用内容");
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Rebuilds the sample Razor text from the fields; the HTML and config previews get fixed text.
    /// Each optional attribute becomes either a fragment with a leading space or an empty string.
    /// The fragments are concatenated straight into the tag, so unset attributes leave no gap.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = "<!-- HTML preview not available for SxAccordion -->";
        _configSnippet = "No additional config preview.";

        // Heading is dropped when the template is on, matching the preview branch that passes no
        // Heading. When the template is off, Heading is written even if empty, unlike the parts
        // below, which vanish on null or empty.
        var headingPart = _useHeadingTemplate ? "" : $@" Heading=""{_heading}""";
        var tooltipPart = string.IsNullOrEmpty(_headingTooltip) ? "" : $@" HeadingTooltip=""{_headingTooltip}""";
        var iconPart = string.IsNullOrEmpty(_icon) ? "" : $@" Icon=""{_icon}""";
        // Only true is written; false produces no attribute.
        var disabledPart = _disabled ? @" Disabled=""true""" : "";

        var accordionIdPart = string.IsNullOrEmpty(_accordionId) ? "" : $" Id=\"{_accordionId}\"";
        var accordionClassPart = string.IsNullOrEmpty(_accordionClass) ? "" : $" Class=\"{_accordionClass}\"";
        var accordionStylePart = string.IsNullOrEmpty(_accordionStyle) ? "" : $" Style=\"{_accordionStyle}\"";
        var accordionTitlePart = string.IsNullOrEmpty(_accordionTitle) ? "" : $" Title=\"{_accordionTitle}\"";

        var itemIdPart = string.IsNullOrEmpty(_itemId) ? "" : $" Id=\"{_itemId}\"";
        var itemClassPart = string.IsNullOrEmpty(_itemClass) ? "" : $" Class=\"{_itemClass}\"";
        var itemStylePart = string.IsNullOrEmpty(_itemStyle) ? "" : $" Style=\"{_itemStyle}\"";
        var itemTitlePart = string.IsNullOrEmpty(_itemTitle) ? "" : $" Title=\"{_itemTitle}\"";

        // Multi-line HeadingTemplate block, indented to sit inside the first item. When the
        // template is off, the line holding templatePart in the output is left blank.
        var templatePart = _useHeadingTemplate ? $@"
    <HeadingTemplate>
        <SxStack Orientation=""StackOrientation.Horizontal"" Gap=""ControlSize.Small"">
            <SxIcon Name=""sparkle"" />
            <SxTypography Variant=""TypographyVariant.BodyStrong"">自定义标题</SxTypography>
        </SxStack>
    </HeadingTemplate>" : "";

        // Worked example with the starting fields: the result opens with <SxAccordion
        // ActiveId="panel1">, and the first item reads <SxAccordionItem Id="panel1" Heading="面板 1"
        // Icon="gear">. Tooltip, Disabled, Class, Style and Title are absent because their fields
        // are empty or false. ActiveId is always written, even when empty, and the second item is
        // fixed text.
        _currentCode = $@"<SxAccordion ActiveId=""{_activeId}""{accordionIdPart}{accordionClassPart}{accordionStylePart}{accordionTitlePart}>
    <SxAccordionItem{itemIdPart}{headingPart}{tooltipPart}{iconPart}{disabledPart}{itemClassPart}{itemStylePart}{itemTitlePart}>
{templatePart}
        <SxTypography Variant=""TypographyVariant.Body"">这是面板 1 的内容。</SxTypography>
    </SxAccordionItem>
    <SxAccordionItem Id=""panel2"" Heading=""面板 2"">
        <SxTypography Variant=""TypographyVariant.Body"">这是面板 2 的内容。</SxTypography>
    </SxAccordionItem>
</SxAccordion>";
    }

    /// <summary>
    /// Wraps a literal string in a body-variant SxTypography. The returned delegate captures the
    /// text, so each call yields an independent fragment that can be passed as ChildContent.
    /// </summary>
    private static RenderFragment BodyText(string text) => builder =>
    {
        builder.OpenComponent<SxTypography>(0);
        builder.AddComponentParameter(1, "Variant", TypographyVariant.Body);
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(content => content.AddContent(0, text)));
        builder.CloseComponent();
    };

    /// <summary>
    /// Adds one accordion item inside a region. Callers therefore give it a single outer sequence
    /// number, and the inner numbers 0–5 can repeat across calls without confusing the diff. Icon
    /// is passed only when non-null and Disabled only when true; otherwise the component keeps its
    /// own values for those parameters.
    /// </summary>
    private static void AddItem(RenderTreeBuilder builder, int sequence, string id, string heading, string body, string? icon = null, bool disabled = false)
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
        builder.AddComponentParameter(5, "ChildContent", BodyText(body));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Adds one titled scenario box with its live effect and its code sample, always labelled as
    /// razor. It is wrapped in a region for the same sequence-number reason as AddItem.
    /// </summary>
    private static void AddScenario(RenderTreeBuilder builder, int sequence, string title, RenderFragment effect, string code)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<WorkbenchScenarioGroup>(0);
        builder.AddComponentParameter(1, "Title", title);
        builder.AddComponentParameter(2, "Effect", effect);
        builder.AddComponentParameter(3, "Code", code);
        builder.AddComponentParameter(4, "Language", "razor");
        builder.CloseComponent();
        builder.CloseRegion();
    }
}
