/*
 * Builds a gallery page that renders the Markdown viewer component with sample content and exposes
 * its options in a property inspector. OnInitialized seeds the inspector from the page fields and
 * builds the snippets. HandleUpdate writes changed values back into the fields and rebuilds them.
 * Each render passes the fields to the live preview and the snippets to the playground. The viewer
 * is display-only, so content changes arrive only through the inspector.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using System.Collections.Generic;
using BrinoRex.Workbench.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// SxMarkdownViewer 页面
/// </summary>
[Route("/components/SxMarkdownViewer")]
public class MarkdownViewerPage : ComponentBase
{
    /// <summary>
    /// In this raw string literal, the indentation up to the closing quotes is removed from every
    /// line. The Markdown therefore starts at column zero, as list nesting and fenced code need.
    /// </summary>
    private string _markdownValue = """
        # 标题 H1
        ## 标题 H2
        ### 标题 H3

        这是普通文本段落。支持 **加粗**、*斜体* 以及 `行内代码`。

        - 列表项 1
        - 列表项 2
          - 子列表项

        1. 有序列表 A
        2. 有序列表 B

        > 这是一个引用块，使用了 BrinoRex 的边框色。

        | 属性 | 类型 | 默认值 |
        | :--- | :--- | :--- |
        | Value | string | "" |
        | Fill | bool | false |

        - [x] 已完成任务
        - [ ] 待处理任务

        ```csharp
        public class BrinoRex {
            public string Name { get; set; } = "BrinoRex";
        }
        ```
        """;

    /// <summary>
    /// Starts true, so the preview fills its container's height by default. UpdateSnippets writes
    /// its lowercase form into both snippets.
    /// </summary>
    private bool _fill = true;

    #region 基础属性 (继承)
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    #endregion

    // 属性检查器状态
    private List<PropertyResultGroup> _inspectorGroups = new();

    // 代码状态
    private string _currentCode = "";
    /// <summary>
    /// Rebuilt only by UpdateSnippets. _htmlSnippet is always set to "" there.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _codeLang = "razor";

    // 默认摘录
    private readonly string _defaultCode = """
        
        <SxMarkdownViewer Value="# Title" />
        """.Trim();

    /// <summary>
    /// Same layout and fixed sequence numbers as the editor page. Only the component name, header
    /// text and callbacks differ.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxMarkdownViewer Markdown 查看器");
        __builder.AddComponentParameter(2, "Description", "高性能 Markdown 渲染组件，支持标准语法扩展。");
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\n\n");
        __builder.OpenComponent<SxSection>(4);
        __builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(6, "Fill", true);
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(8);
            sectionBuilder.AddComponentParameter(9, "Fill", true);
            sectionBuilder.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            sectionBuilder.AddComponentParameter(11, "EnableSafeArea", false);
            sectionBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxComponentPlayground>(13);
                boxBuilder.AddComponentParameter(14, "ComponentName", "SxMarkdownViewer");
                boxBuilder.AddComponentParameter(15, "Showcase", RenderShowcase);
                boxBuilder.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                boxBuilder.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                boxBuilder.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                boxBuilder.AddComponentParameter(19, "CurrentCode", _currentCode);
                boxBuilder.AddComponentParameter(20, "CodeLanguage", _codeLang);
                boxBuilder.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // Created with this page as receiver, so the page re-renders after each inspector
                // edit and the new fields reach RenderBlazor.
                boxBuilder.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// 初始化属性检查器
    /// </summary>
    protected override void OnInitialized()
    {
        // The core Ids here are capitalized ("Value", "Fill"), unlike the base ones. HandleUpdate
        // matches them case-sensitively, so both places must change together.
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new PropertyResultGroup
            {
                Title = "核心配置",
                Properties = new List<PropertyItem>
                {
                    new PropertyItem { Id = "Value", Label = "内容 (Value)", Type = PropertyType.Text, Value = _markdownValue },
                    new PropertyItem { Id = "Fill", Label = "充满高度 (Fill)", Type = PropertyType.Bool, Value = _fill }
                }
            },
            new PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new List<PropertyItem>
                {
                    new PropertyItem { Id = "id", Label = "Id", Type = PropertyType.String, Value = _id },
                    new PropertyItem { Id = "class", Label = "Class", Type = PropertyType.String, Value = _class },
                    new PropertyItem { Id = "style", Label = "Style", Type = PropertyType.String, Value = _style },
                    new PropertyItem { Id = "title", Label = "Title", Type = PropertyType.String, Value = _title },
                    new PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };

        // Fills _currentCode and _configSnippet before the first render.
        UpdateSnippets();
    }

    private void HandleUpdate(PropertyUpdateArgs args)
    {
        // Unknown Ids, including "additionalAttributes", change nothing. UpdateSnippets still runs
        // afterwards.
        switch (args.Id)
        {
            // Viewer options
            case "Value": _markdownValue = args.Value?.ToString() ?? ""; break;
            // Requires a boxed bool. Null maps to false, and any other type throws
            // InvalidCastException.
            case "Fill": _fill = (bool)(args.Value ?? false); break;
            
            // Base options
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // Only _fill changes the output of UpdateSnippets. Edits to content or base attributes
        // rebuild identical snippets.
        UpdateSnippets();
    }

    /// <summary>
    /// Neither snippet contains the actual Markdown. The razor snippet refers to a placeholder
    /// variable, and the config snippet shows "...".
    /// </summary>
    private void UpdateSnippets()
    {
        // With _fill true, ToString gives "True" and ToLower gives "true", yielding
        // <SxMarkdownViewer Value="@markdownContent" Fill="true" />.
        _currentCode = $"<SxMarkdownViewer Value=\"@markdownContent\" Fill=\"{_fill.ToString().ToLower()}\" />";
        _htmlSnippet = "";
        // The doubled braces produce literal braces in the interpolated string. With _fill false,
        // the result is a three-line JSON object ending with "Fill": false.
        _configSnippet = $"{{\n  \"Value\": \"...\",\n  \"Fill\": {_fill.ToString().ToLower()}\n}}";
    }

    /// <summary>
    /// Passes no ValueChanged, so the preview only displays _markdownValue. Its content changes
    /// only through the inspector's "Value" item.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(23);
        __builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.Default);
        __builder.AddAttribute(25, "ChildContent", (RenderFragment)(artboardBuilder =>
        {
            artboardBuilder.OpenElement(26, "div");
            artboardBuilder.AddAttribute(27, "class", "sx-markdown-viewer-preview");
            artboardBuilder.AddAttribute(28, "b-pioy98egfm");
            artboardBuilder.OpenComponent<SxMarkdownViewer>(29);
            artboardBuilder.AddComponentParameter(30, "Value", _markdownValue);
            artboardBuilder.AddComponentParameter(31, "Fill", _fill);
            artboardBuilder.AddComponentParameter(32, "Id", _id);
            artboardBuilder.AddComponentParameter(33, "Class", _class);
            artboardBuilder.AddComponentParameter(34, "Style", _style);
            artboardBuilder.AddComponentParameter(35, "Title", _title);
            artboardBuilder.CloseComponent();
            artboardBuilder.CloseElement();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Pairs the fixed RenderDefault effect with the static _defaultCode. It is unaffected by
    /// inspector state.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(36);
        __builder.AddComponentParameter(37, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(38, "Gap", ControlSize.Medium);
        __builder.AddAttribute(39, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(40);
            stackBuilder.AddComponentParameter(41, "Title", "默认用法");
            stackBuilder.AddComponentParameter(42, "Effect", RenderDefault);
            stackBuilder.AddComponentParameter(43, "Code", _defaultCode);
            stackBuilder.AddComponentParameter(44, "Language", "razor");
            stackBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Uses the "sx-markdown-viewer-panel" class rather than the preview's
    /// "sx-markdown-viewer-preview", and renders only the fixed "# Title" content.
    /// </summary>
    private RenderFragment RenderDefault => __builder =>
    {
        __builder.OpenElement(45, "div");
        __builder.AddAttribute(46, "class", "sx-markdown-viewer-panel");
        __builder.AddAttribute(47, "b-pioy98egfm");
        __builder.OpenComponent<SxMarkdownViewer>(48);
        __builder.AddComponentParameter(49, "Value", "# Title");
        __builder.CloseComponent();
        __builder.CloseElement();
    };
}
