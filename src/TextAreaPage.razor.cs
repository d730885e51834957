/*
 * Renders a gallery page for SxTextArea: a header, then a playground holding five fixed example
 * scenarios, a live preview and a property inspector. OnInitialized builds the inspector's three
 * property groups from the private fields' starting values and fills the code snippets. When the
 * inspector reports an edit, HandleUpdate writes the matching field by its Id and calls
 * UpdateSnippets. Because the callback targets this page, the page then renders again, so
 * RenderBlazor passes the new field values to the preview and the playground receives the
 * regenerated markup. The private fields are the one shared state read by the inspector setup, the
 * preview and the snippet builder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// SxTextArea 组件演示页面。
/// </summary>
[Route("/components/SxTextArea")]
public class TextAreaPage : ComponentBase
{
    /// <summary>
    /// Text typed into the live preview. It is neither shown in the inspector nor written into the
    /// generated code; it only makes a round trip through Value and ValueChanged in RenderBlazor.
    /// </summary>
    private string _value = "";
    private string _label = "详细描述";
    private string _placeholder = "请输入多行内容...";
    private bool _disabled = false;
    private bool _readOnly = false;
    /// <summary>
    /// Starting row count. UpdateSnippets leaves Rows out of the code when it equals 3, so changing
    /// this start value without changing that check would put a Rows attribute into the first
    /// snippet.
    /// </summary>
    private int _rows = 3;
    /// <summary>
    /// Null means no column count: the preview gets a null Cols and the snippet leaves the
    /// attribute out.
    /// </summary>
    private int? _cols = null;
    private TextAreaResize _resize = TextAreaResize.None;
    private SxInputAppearance _appearance = SxInputAppearance.Outline;
    private bool _immediate = false;
    /// <summary>
    /// Only values above zero appear in the generated code, while zero and negatives are still
    /// passed to the preview.
    /// </summary>
    private int _immediateDelay = 0;

    /// <summary>
    /// The four inherited attributes start empty, and an empty string keeps each one out of the
    /// generated code.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Built once in OnInitialized and never replaced afterwards, so the inspector keeps the same
    /// group and item objects across renders.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    private string _codeLang = "razor";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    /// <summary>
    /// Markup for the live preview's current settings, rebuilt by UpdateSnippets after every
    /// inspector edit and handed to the playground as CurrentCode.
    /// </summary>
    private string _currentCode = "";

    /// <summary>
    /// Each example string pairs with the Render fragment of the same scenario below and should
    /// list the same parameters, since the showcase shows both side by side.
    /// </summary>
    private readonly string _defaultCode = """<SxTextArea Label="详细描述" Rows="3" />""".Trim();
    /// <summary>
    /// Trim removes the blank line that opens the raw string, so the displayed code starts directly
    /// on markup.
    /// </summary>
    private readonly string _appearanceCode = """

<SxTextArea Label="Outline" Appearance="SxInputAppearance.Outline" />
<SxTextArea Label="Filled" Appearance="SxInputAppearance.Filled" />
""".Trim();
    private readonly string _disabledCode = """<SxTextArea Label="禁用" Disabled="true" Placeholder="不可编辑" />""".Trim();
    private readonly string _placeholderCode = """<SxTextArea Placeholder="请输入多行内容..." />""".Trim();
    private readonly string _autoResizeCode = """<SxTextArea Resize="TextAreaResize.Vertical" Rows="4" Placeholder="可拖拽调整高度" />""".Trim();

    /// <summary>
    /// Nests header, section, page box and playground. Sequence numbers are fixed per call site so
    /// the renderer can match frames between renders, and each fragment in this class uses its own
    /// range.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxTextArea 多行文本域");
        __builder.AddComponentParameter(2, "Description", "用于输入较长文本内容。");
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\n\n");
        __builder.OpenComponent<SxSection>(4);
        __builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(6, "Fill", true);
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxPageBox>(8);
            __builder2.AddComponentParameter(9, "Fill", true);
            __builder2.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            __builder2.AddComponentParameter(11, "EnableSafeArea", false);
            __builder2.AddAttribute(12, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<SxComponentPlayground>(13);
                __builder3.AddComponentParameter(14, "ComponentName", "SxTextArea");
                // RenderShowcase and RenderBlazor are passed as fragments that read the fields
                // when the playground renders them, not at this point.
                __builder3.AddComponentParameter(15, "Showcase", RenderShowcase);
                __builder3.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // These strings are the values UpdateSnippets last produced. OnInitialized runs
                // before the first render, so the playground never sees their empty initial
                // values.
                __builder3.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                __builder3.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                __builder3.AddComponentParameter(19, "CurrentCode", _currentCode);
                __builder3.AddComponentParameter(20, "CodeLanguage", _codeLang);
                __builder3.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // The callback's receiver is this page, so after HandleUpdate returns the page
                // renders again and the new fields and snippet reach the playground without an
                // explicit StateHasChanged.
                __builder3.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Every item's Value is read from the matching field here, so the inspector opens with the
    /// same settings the preview starts with. Item Ids must match the case labels in HandleUpdate
    /// exactly, including the lowercase readonly; an Id with no case changes no field.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                Title = "基础配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "label", Label = "标签 (Label)", Type = SxPropertyInspector.PropertyType.Text, Value = _label },
                    new() { Id = "placeholder", Label = "占位符 (Placeholder)", Type = SxPropertyInspector.PropertyType.Text, Value = _placeholder },
                    new() { Id = "rows", Label = "行数 (Rows)", Type = SxPropertyInspector.PropertyType.Number, Value = _rows },
                    new() { Id = "cols", Label = "列数 (Cols)", Type = SxPropertyInspector.PropertyType.Number, Value = _cols?.ToString() ?? "" },
                    new() { Id = "appearance", Label = "风格 (Appearance)", Type = SxPropertyInspector.PropertyType.Select, Value = _appearance.ToString(), Options = Enum.GetNames<SxInputAppearance>().ToList() },
                    new() { Id = "resize", Label = "调整大小 (Resize)", Type = SxPropertyInspector.PropertyType.Select, Value = _resize.ToString(), Options = Enum.GetNames<TextAreaResize>().ToList() },
                }
            },
            new()
            {
                Title = "状态配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled },
                    new() { Id = "readonly", Label = "只读 (ReadOnly)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _readOnly },
                    new() { Id = "immediate", Label = "立即同步 (Immediate)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _immediate },
                    new() { Id = "immediateDelay", Label = "同步延迟 (ImmediateDelay)", Type = SxPropertyInspector.PropertyType.Number, Value = _immediateDelay },
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _id },
                    new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class },
                    new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style },
                    new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." },
                }
            }
        };

        // Fills the snippet strings before the first render, so the code panel starts with markup
        // for the starting settings.
        UpdateSnippets();
    }

    /// <summary>
    /// Maps one inspector edit onto one field, chosen by the item Id. It then always rebuilds the
    /// snippets, even for an Id that matched no case.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // Text fields store a null value as an empty string, which UpdateSnippets then treats
            // as unset.
            case "label": _label = args.Value?.ToString() ?? ""; break;
            case "placeholder": _placeholder = args.Value?.ToString() ?? ""; break;
            // A null value falls back to 3. Otherwise Convert.ToInt32 converts the value, so the
            // string "5" becomes 5 and the double 4.5 rounds to 4.
            case "rows": _rows = Convert.ToInt32(args.Value ?? 3); break;
            // TryParse fails on null, empty or non-numeric text, which leaves Cols null. Clearing
            // the box ("") removes Cols, while "40" sets it to 40.
            case "cols": _cols = int.TryParse(args.Value?.ToString(), out var c) ? c : null; break;
            // A null value selects Outline. A name taken from the option list parses back to the
            // member it came from.
            case "appearance": _appearance = Enum.Parse<SxInputAppearance>(args.Value?.ToString() ?? "Outline"); break;
            case "resize": _resize = Enum.Parse<TextAreaResize>(args.Value?.ToString() ?? "None"); break;
            // A null value reads as false. The boxed value is unboxed directly, so it must already
            // be a bool; the next two cases work the same way.
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "readonly": _readOnly = (bool)(args.Value ?? false); break;
            case "immediate": _immediate = (bool)(args.Value ?? false); break;
            // A null value gives 0, which keeps ImmediateDelay out of the generated code.
            case "immediateDelay": _immediateDelay = Convert.ToInt32(args.Value ?? 0); break;

            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }

        UpdateSnippets();
    }

    /// <summary>
    /// A property, so every read makes a new fragment. The fragment reads the fields only when the
    /// playground renders it, which is how inspector edits reach the preview.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(23);
        __builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.Fit);
        __builder.AddAttribute(25, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxTextArea>(26);
            __builder2.AddComponentParameter(27, "Label", _label);
            __builder2.AddComponentParameter(28, "Placeholder", _placeholder);
            __builder2.AddComponentParameter(29, "Disabled", _disabled);
            __builder2.AddComponentParameter(30, "ReadOnly", _readOnly);
            __builder2.AddComponentParameter(31, "Rows", (int?)_rows);
            __builder2.AddComponentParameter(32, "Cols", _cols);
            __builder2.AddComponentParameter(33, "Appearance", _appearance);
            __builder2.AddComponentParameter(34, "Resize", _resize);
            __builder2.AddComponentParameter(35, "Immediate", _immediate);
            __builder2.AddComponentParameter(36, "ImmediateDelay", _immediateDelay);
            __builder2.AddComponentParameter(37, "Id", _id);
            __builder2.AddComponentParameter(38, "Class", _class);
            __builder2.AddComponentParameter(39, "Style", _style);
            __builder2.AddComponentParameter(40, "Title", _title);
            __builder2.AddComponentParameter(41, "Value", _value);
            // Stores typed text in _value. With this page as receiver, the page renders again and
            // passes the text back as Value, so the preview keeps its content across inspector
            // edits.
            __builder2.AddComponentParameter(42, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _value = value));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Five scenario groups, each pairing a fixed preview fragment with its matching code string;
    /// none of them depend on the inspector fields.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(43);
        __builder.AddComponentParameter(44, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(45, "Gap", ControlSize.Medium);
        __builder.AddAttribute(46, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<WorkbenchScenarioGroup>(47);
            __builder2.AddComponentParameter(48, "Title", "默认用法");
            __builder2.AddComponentParameter(49, "Effect", RenderDefault);
            __builder2.AddComponentParameter(50, "Code", _defaultCode);
            __builder2.AddComponentParameter(51, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(52, "\n            ");
            __builder2.OpenComponent<WorkbenchScenarioGroup>(53);
            __builder2.AddComponentParameter(54, "Title", "外观样式");
            __builder2.AddComponentParameter(55, "Effect", RenderAppearance);
            __builder2.AddComponentParameter(56, "Code", _appearanceCode);
            __builder2.AddComponentParameter(57, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(58, "\n            ");
            __builder2.OpenComponent<WorkbenchScenarioGroup>(59);
            __builder2.AddComponentParameter(60, "Title", "禁用状态");
            __builder2.AddComponentParameter(61, "Effect", RenderDisabled);
            __builder2.AddComponentParameter(62, "Code", _disabledCode);
            __builder2.AddComponentParameter(63, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(64, "\n            ");
            __builder2.OpenComponent<WorkbenchScenarioGroup>(65);
            __builder2.AddComponentParameter(66, "Title", "占位符");
            __builder2.AddComponentParameter(67, "Effect", RenderPlaceholder);
            __builder2.AddComponentParameter(68, "Code", _placeholderCode);
            __builder2.AddComponentParameter(69, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(70, "\n            ");
            __builder2.OpenComponent<WorkbenchScenarioGroup>(71);
            __builder2.AddComponentParameter(72, "Title", "自动调整高度");
            __builder2.AddComponentParameter(73, "Effect", RenderAutoResize);
            __builder2.AddComponentParameter(74, "Code", _autoResizeCode);
            __builder2.AddComponentParameter(75, "Language", "razor");
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// The fixed examples from here on repeat the literal settings written in the code strings at
    /// the top of the class.
    /// </summary>
    private RenderFragment RenderDefault => __builder =>
    {
        __builder.OpenComponent<SxTextArea>(76);
        __builder.AddComponentParameter(77, "Label", "详细描述");
        __builder.AddComponentParameter(78, "Rows", (int?)3);
        __builder.CloseComponent();
    };

    private RenderFragment RenderAppearance => __builder =>
    {
        __builder.OpenComponent<SxStack>(79);
        __builder.AddComponentParameter(80, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(81, "Gap", ControlSize.Small);
        __builder.AddAttribute(82, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxTextArea>(83);
            __builder2.AddComponentParameter(84, "Label", "Outline");
            __builder2.AddComponentParameter(85, "Appearance", SxInputAppearance.Outline);
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(86, "\n            ");
            __builder2.OpenComponent<SxTextArea>(87);
            __builder2.AddComponentParameter(88, "Label", "Filled");
            __builder2.AddComponentParameter(89, "Appearance", SxInputAppearance.Filled);
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    private RenderFragment RenderDisabled => __builder =>
    {
        __builder.OpenComponent<SxTextArea>(90);
        __builder.AddComponentParameter(91, "Label", "禁用");
        __builder.AddComponentParameter(92, "Disabled", true);
        __builder.AddComponentParameter(93, "Placeholder", "不可编辑");
        __builder.CloseComponent();
    };

    private RenderFragment RenderPlaceholder => __builder =>
    {
        __builder.OpenComponent<SxTextArea>(94);
        __builder.AddComponentParameter(95, "Placeholder", "请输入多行内容...");
        __builder.CloseComponent();
    };

    /// <summary>
    /// Vertical resize with four starting rows, matching _autoResizeCode.
    /// </summary>
    private RenderFragment RenderAutoResize => __builder =>
    {
        __builder.OpenComponent<SxTextArea>(96);
        __builder.AddComponentParameter(97, "Resize", TextAreaResize.Vertical);
        __builder.AddComponentParameter(98, "Rows", (int?)4);
        __builder.AddComponentParameter(99, "Placeholder", "可拖拽调整高度");
        __builder.CloseComponent();
    };

    /// <summary>
    /// Builds the code snippet from the current fields, writing an attribute only when its text is
    /// non-empty or its value differs from the page's starting value. For example, Label "Notes",
    /// an empty Placeholder, Rows 5 and Appearance Filled give &lt;SxTextArea Label="Notes"
    /// Rows="5" Appearance="SxInputAppearance.Filled" /&gt;.
    /// </summary>
    private void UpdateSnippets()
    {
        // The HTML and config panels get fixed notices instead of generated content.
        _htmlSnippet = "<!-- HTML preview not available for SxTextArea -->";
        _configSnippet = "No additional config preview.";

        // Each piece starts with its own space, so unset attributes become empty strings and the
        // tag keeps single spacing.
        var label = string.IsNullOrEmpty(_label) ? "" : $" Label=\"{_label}\"";
        var placeholder = string.IsNullOrEmpty(_placeholder) ? "" : $" Placeholder=\"{_placeholder}\"";
        // Rows is left out at 3, the page's starting value, so the first snippet shows only Label
        // and Placeholder.
        var rows = _rows != 3 ? $" Rows=\"{_rows}\"" : "";
        var cols = _cols.HasValue ? $" Cols=\"{_cols}\"" : "";
        // Writes the qualified member name, such as Appearance="SxInputAppearance.Filled", and
        // skips Outline, the starting value. Resize likewise skips None.
        var appearance = _appearance != SxInputAppearance.Outline ? $" Appearance=\"SxInputAppearance.{_appearance}\"" : "";
        var resize = _resize != TextAreaResize.None ? $" Resize=\"TextAreaResize.{_resize}\"" : "";
        var disabled = _disabled ? " Disabled=\"true\"" : "";
        var readOnly = _readOnly ? " ReadOnly=\"true\"" : "";
        var immediate = _immediate ? " Immediate=\"true\"" : "";
        // Only positive delays are written; 0 and negatives are left out.
        var immediateDelay = _immediateDelay > 0 ? $" ImmediateDelay=\"{_immediateDelay}\"" : "";
        var id = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var cls = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var style = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var title = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // Attributes always come out in this fixed order, whatever order the edits were made in.
        _currentCode = $"<SxTextArea{label}{placeholder}{rows}{cols}{appearance}{resize}{disabled}{readOnly}{immediate}{immediateDelay}{id}{cls}{style}{title} />";
    }
}
