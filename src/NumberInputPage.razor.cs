/*
 * Builds a documentation page for a number input: a header, then a playground that is handed a
 * gallery of fixed scenarios, a live preview, generated markup and a property inspector. One set
 * of private fields holds the live preview's settings. OnInitialized seeds the inspector from
 * those fields and builds the first snippet. When the inspector reports an edit, HandleUpdate
 * writes it into the matching field and rebuilds the snippet, and the re-render after the event
 * callback passes the new fields and strings back to the playground. The render tree is written by
 * hand with RenderTreeBuilder, each fragment opening and closing its own components.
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
/// SxNumberInput 组件独立演示页面。
/// </summary>
[Route("/components/SxNumberInput")]
public class NumberInputPage : ComponentBase
{
    /// <summary>
    /// Live preview state: every field below feeds RenderBlazor and UpdateSnippets, and is changed
    /// only through HandleUpdate or, for _value, the preview's ValueChanged callback.
    /// </summary>
    private double _value = 10;
    private double _min;
    private double _max = 100;
    private double _step = 1;
    private string _label = "价格 (Price)";
    private string _placeholder = "请输入数值";
    /// <summary>
    /// Left at the enum's default member until the inspector picks one; the inspector shows it by
    /// its ToString name.
    /// </summary>
    private SxInputAppearance _appearance;
    private SxInputShape _shape;
    private bool _hideStep;
    private bool _compact;
    private bool _borderless;
    private bool _disabled;
    private bool _readOnly;
    /// <summary>
    /// Null means no width has been chosen; once the inspector sends a number it holds that number,
    /// including 0.
    /// </summary>
    private int? _size;
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Filled in OnInitialized; each item's Value is a copy of the field taken at that moment, and
    /// HandleUpdate does not write back into these items.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

    /// <summary>
    /// The three strings below are output of UpdateSnippets and are passed to the playground on
    /// every render, so they must be rebuilt after any field change.
    /// </summary>
    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Code text shown next to the matching scenario in RenderShowcase; it is display text only,
    /// and the rendered example comes from the paired Render fragment.
    /// </summary>
    private readonly string _basicCode = """
<SxNumberInput TValue="double" @bind-Value="_price" Label="价格" />
""".Trim();

    private readonly string _filledCode = """
<SxNumberInput TValue="double" Value="8" Appearance="SxInputAppearance.Filled" />
""".Trim();

    private readonly string _shapeCode = """
<SxNumberInput TValue="double" Value="5" Shape="SxInputShape.Capsule" />
<SxNumberInput TValue="double" Value="5" Shape="SxInputShape.Square" />
""".Trim();

    private readonly string _stateCode = """
<SxNumberInput TValue="double" @bind-Value="_count" Min="0" Max="100" Step="5" />
""".Trim();

    private readonly string _compactCode = """
<SxNumberInput TValue="double" Value="3" Compact="true" />
""".Trim();

    private readonly string _hideStepCode = """
<SxNumberInput TValue="double" Value="42" HideStep="true" />
""".Trim();

    /// <summary>
    /// Sequence numbers 0 to 21 are used here, and each fragment below continues from where the
    /// previous one stops, so that every component and parameter in the class has its own fixed
    /// number for Blazor's render diffing.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxNumberInput 数字输入框");
        __builder.AddComponentParameter(2, "Description", "用于输入数值，支持步进与范围控制。");
        __builder.CloseComponent();

        __builder.OpenComponent<SxSection>(3);
        __builder.AddComponentParameter(4, "GutterSize", default(ControlSize));
        __builder.AddComponentParameter(5, "Fill", true);
        __builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(7);
            section.AddComponentParameter(8, "Fill", true);
            section.AddComponentParameter(9, "PaddingSize", default(ControlSize));
            section.AddComponentParameter(10, "EnableSafeArea", false);
            section.AddComponentParameter(11, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(12);
                box.AddComponentParameter(13, "ComponentName", "SxNumberInput");
                // Showcase and BlazorPreview receive the fragment properties themselves, so each
                // render builds fresh delegates that read the current fields.
                box.AddComponentParameter(14, "Showcase", RenderShowcase);
                box.AddComponentParameter(15, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(16, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(18, "CurrentCode", _currentCode);
                box.AddComponentParameter(19, "CodeLanguage", _codeLang);
                box.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                // The callback is created with this page as its receiver, so after HandleUpdate
                // returns Blazor re-renders this page and the playground receives the new snippet
                // strings.
                box.AddComponentParameter(21, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// The inspector groups must exist before the first render, and UpdateSnippets is called last
    /// so that the first render already has generated code.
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
                        new() { Id = "label", Label = "标签 (Label)", Type = SxPropertyInspector.PropertyType.String, Value = _label },
                        new() { Id = "placeholder", Label = "占位 (Placeholder)", Type = SxPropertyInspector.PropertyType.String, Value = _placeholder },
                        new() { Id = "appearance", Label = "风格 (Appearance)", Type = SxPropertyInspector.PropertyType.Select, Value = _appearance.ToString(), Options = Enum.GetNames<SxInputAppearance>().ToList() },
                        new() { Id = "shape", Label = "形状 (Shape)", Type = SxPropertyInspector.PropertyType.Select, Value = _shape.ToString(), Options = Enum.GetNames<SxInputShape>().ToList() },
                        new() { Id = "hideStep", Label = "隐藏按钮 (HideStep)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _hideStep },
                        new() { Id = "compact", Label = "紧凑 (Compact)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _compact },
                        new() { Id = "borderless", Label = "无边框 (Borderless)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _borderless },
                        new() { Id = "size", Label = "宽度 (Size)", Type = SxPropertyInspector.PropertyType.Number, Value = _size ?? 0 }
                    }
                },
                new()
                {
                    Title = "范围配置",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new() { Id = "min", Label = "最小值 (Min)", Type = SxPropertyInspector.PropertyType.Number, Value = _min },
                        new() { Id = "max", Label = "最大值 (Max)", Type = SxPropertyInspector.PropertyType.Number, Value = _max },
                        new() { Id = "step", Label = "步进 (Step)", Type = SxPropertyInspector.PropertyType.Number, Value = _step }
                    }
                },
                new()
                {
                    Title = "状态配置",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new() { Id = "value", Label = "当前值 (Value)", Type = SxPropertyInspector.PropertyType.Number, Value = _value },
                        new() { Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled },
                        new() { Id = "readOnly", Label = "只读 (ReadOnly)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _readOnly }
                    }
                },
                new()
                {
                    Title = "基础属性 (继承)",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                        new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                        new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                        new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                        new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                    }
                }
        };
        UpdateSnippets();
    }

    /// <summary>
    /// Matches the inspector item Id to one field; an unknown Id changes nothing, but the snippet
    /// is still rebuilt.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null value becomes an empty string, and UpdateSnippets then leaves the attribute
            // out.
            case "label": _label = args.Value?.ToString() ?? ""; break;
            case "placeholder": _placeholder = args.Value?.ToString() ?? ""; break;
            // The text must be an exact member name, as produced by the Options list; any other
            // text makes Enum.Parse throw.
            case "appearance": _appearance = Enum.Parse<SxInputAppearance>(args.Value?.ToString() ?? "Outline"); break;
            case "shape": _shape = Enum.Parse<SxInputShape>(args.Value?.ToString() ?? "Rounded"); break;
            // A null value counts as false; a value that is not a boxed bool throws
            // InvalidCastException.
            case "hideStep": _hideStep = (bool)(args.Value ?? false); break;
            case "compact": _compact = (bool)(args.Value ?? false); break;
            case "borderless": _borderless = (bool)(args.Value ?? false); break;
            case "min": _min = Convert.ToDouble(args.Value ?? 0); break;
            case "max": _max = Convert.ToDouble(args.Value ?? 100); break;
            case "step": _step = Convert.ToDouble(args.Value ?? 1); break;
            case "value": _value = Convert.ToDouble(args.Value ?? 0); break;
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "readOnly": _readOnly = (bool)(args.Value ?? false); break;
            // Any number, including 0, is stored as a value here, so _size is no longer null after
            // the first edit.
            case "size": _size = Convert.ToInt32(args.Value ?? 0); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // Rebuilt on every update, even when the Id matched no case.
        UpdateSnippets();
    }

    /// <summary>
    /// The live preview: one SxNumberInput built from the current fields inside an artboard that
    /// stacks its content vertically.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(22);
        __builder.AddComponentParameter(23, "ContentMode", ArtboardContentMode.StackVertical);
        __builder.AddComponentParameter(24, "ChildContent", (RenderFragment)(board =>
        {
            board.OpenComponent<SxNumberInput<double>>(25);
            board.AddComponentParameter(26, "Label", _label);
            board.AddComponentParameter(27, "Placeholder", _placeholder);
            board.AddComponentParameter(28, "Appearance", _appearance);
            board.AddComponentParameter(29, "Shape", _shape);
            board.AddComponentParameter(30, "HideStep", _hideStep);
            board.AddComponentParameter(31, "Compact", _compact);
            board.AddComponentParameter(32, "Borderless", _borderless);
            // Min, Max and Step are passed as the text produced by double.ToString, which follows
            // the current culture.
            board.AddComponentParameter(33, "Min", _min.ToString());
            board.AddComponentParameter(34, "Max", _max.ToString());
            board.AddComponentParameter(35, "Step", _step.ToString());
            board.AddComponentParameter(36, "Disabled", _disabled);
            board.AddComponentParameter(37, "ReadOnly", _readOnly);
            // Passed as the nullable int itself, so null or 0 reach the component as they are.
            board.AddComponentParameter(38, "Size", _size);
            board.AddComponentParameter(39, "Id", _id);
            board.AddComponentParameter(40, "Class", _class);
            board.AddComponentParameter(41, "Style", _style);
            board.AddComponentParameter(42, "Title", _title);
            board.AddComponentParameter(43, "Value", _value);
            // Two-way binding done by hand: a typed or stepped value is stored in _value, and the
            // render that follows the callback passes it back in as Value. The generated snippet
            // is not rebuilt here.
            board.AddComponentParameter(44, "ValueChanged", EventCallback.Factory.Create<double>(this, (double newValue) => _value = newValue));
            board.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Stacks six scenario groups vertically, each pairing a rendered example with its code text.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(45);
        __builder.AddComponentParameter(46, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(47, "Gap", ControlSize.Large);
        __builder.AddComponentParameter(48, "ChildContent", (RenderFragment)(stack =>
        {
            // Local helper reused for every scenario, so all groups share sequence numbers 49 to
            // 53, which is allowed because they are siblings built by the same code.
            void Scenario(string title, RenderFragment effect, string code)
            {
                // Every scenario group gets razor as its code language, whatever the live
                // snippet's language is.
                stack.OpenComponent<WorkbenchScenarioGroup>(49);
                stack.AddComponentParameter(50, "Title", title);
                stack.AddComponentParameter(51, "Effect", effect);
                stack.AddComponentParameter(52, "Code", code);
                stack.AddComponentParameter(53, "Language", "razor");
                stack.CloseComponent();
            }

            Scenario("基础输入", RenderBasic, _basicCode);
            Scenario("填充样式", RenderFilled, _filledCode);
            Scenario("形状变体", RenderShape, _shapeCode);
            Scenario("状态与范围", RenderState, _stateCode);
            Scenario("紧凑模式", RenderCompact, _compactCode);
            Scenario("隐藏步进按钮", RenderHideStep, _hideStepCode);
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Fixed values, so this example never follows the inspector settings.
    /// </summary>
    private RenderFragment RenderBasic => __builder =>
    {
        __builder.OpenComponent<SxNumberInput<double>>(54);
        __builder.AddComponentParameter(55, "Value", 10d);
        __builder.AddComponentParameter(56, "Label", "价格");
        __builder.CloseComponent();
    };

    private RenderFragment RenderFilled => __builder =>
    {
        __builder.OpenComponent<SxNumberInput<double>>(57);
        __builder.AddComponentParameter(58, "Value", 8d);
        __builder.AddComponentParameter(59, "Appearance", SxInputAppearance.Filled);
        __builder.CloseComponent();
    };

    private RenderFragment RenderShape => __builder =>
    {
        __builder.OpenComponent<SxStack>(60);
        __builder.AddComponentParameter(61, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(62, "Gap", ControlSize.Small);
        __builder.AddComponentParameter(63, "ChildContent", (RenderFragment)(stack =>
        {
            // Called three times with the same sequence numbers; the placeholder text tells the
            // three shapes apart.
            void ShapeInput(SxInputShape shape, string placeholder)
            {
                stack.OpenComponent<SxNumberInput<double>>(64);
                stack.AddComponentParameter(65, "Value", 5d);
                stack.AddComponentParameter(66, "Shape", shape);
                stack.AddComponentParameter(67, "Placeholder", placeholder);
                stack.CloseComponent();
            }

            ShapeInput(SxInputShape.Rounded, "Rounded（默认）");
            ShapeInput(SxInputShape.Capsule, "Capsule 胶囊");
            ShapeInput(SxInputShape.Square, "Square 直角");
        }));
        __builder.CloseComponent();
    };

    private RenderFragment RenderState => __builder =>
    {
        __builder.OpenComponent<SxStack>(68);
        __builder.AddComponentParameter(69, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(70, "Gap", ControlSize.Small);
        __builder.AddComponentParameter(71, "ChildContent", (RenderFragment)(stack =>
        {
            // Shows a range example: Min, Max and Step go in as text, so a step of 5 between 0 and
            // 100 starts from the value 60.
            stack.OpenComponent<SxNumberInput<double>>(72);
            stack.AddComponentParameter(73, "Value", 60d);
            stack.AddComponentParameter(74, "Min", "0");
            stack.AddComponentParameter(75, "Max", "100");
            stack.AddComponentParameter(76, "Step", "5");
            stack.AddComponentParameter(77, "Label", "范围 0-100, 步进 5");
            stack.CloseComponent();

            // The disabled and read-only inputs sit next to the range example so the difference
            // between them can be seen side by side.
            stack.OpenComponent<SxNumberInput<double>>(78);
            stack.AddComponentParameter(79, "Value", 0d);
            stack.AddComponentParameter(80, "Disabled", true);
            stack.AddComponentParameter(81, "Label", "禁用状态");
            stack.CloseComponent();

            stack.OpenComponent<SxNumberInput<double>>(82);
            stack.AddComponentParameter(83, "Value", 42d);
            stack.AddComponentParameter(84, "ReadOnly", true);
            stack.AddComponentParameter(85, "Label", "只读状态");
            stack.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    private RenderFragment RenderCompact => __builder =>
    {
        __builder.OpenComponent<SxStack>(86);
        __builder.AddComponentParameter(87, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(88, "Gap", ControlSize.Small);
        __builder.AddComponentParameter(89, "ChildContent", (RenderFragment)(stack =>
        {
            // The same value is rendered with and without Compact so the size difference is
            // visible.
            stack.OpenComponent<SxNumberInput<double>>(90);
            stack.AddComponentParameter(91, "Value", 3d);
            stack.AddComponentParameter(92, "Compact", true);
            stack.AddComponentParameter(93, "Label", "紧凑模式");
            stack.CloseComponent();

            stack.OpenComponent<SxNumberInput<double>>(94);
            stack.AddComponentParameter(95, "Value", 3d);
            stack.AddComponentParameter(96, "Label", "普通模式");
            stack.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    private RenderFragment RenderHideStep => __builder =>
    {
        // With HideStep the value can only be changed by typing.
        __builder.OpenComponent<SxNumberInput<double>>(97);
        __builder.AddComponentParameter(98, "Value", 42d);
        __builder.AddComponentParameter(99, "HideStep", true);
        __builder.AddComponentParameter(100, "Label", "无步进按钮");
        __builder.CloseComponent();
    };

    /// <summary>
    /// Builds the markup shown for the live preview. Each optional attribute becomes text starting
    /// with a space, or an empty string when the field is empty, false, or at the value treated as
    /// default.
    /// </summary>
    private void UpdateSnippets()
    {
        string lStr = string.IsNullOrEmpty(_label) ? "" : $" Label=\"{_label}\"";
        string pStr = string.IsNullOrEmpty(_placeholder) ? "" : $" Placeholder=\"{_placeholder}\"";
        // Outline and Rounded are treated as defaults and left out; any other member is written
        // with its enum type prefix.
        string apStr = _appearance != SxInputAppearance.Outline ? $" Appearance=\"SxInputAppearance.{_appearance}\"" : "";
        string shStr = _shape != SxInputShape.Rounded ? $" Shape=\"SxInputShape.{_shape}\"" : "";
        string hStr = _hideStep ? " HideStep=\"true\"" : "";
        string cStr = _compact ? " Compact=\"true\"" : "";
        string bStr = _borderless ? " Borderless=\"true\"" : "";
        string dStr = _disabled ? " Disabled=\"true\"" : "";
        string rStr = _readOnly ? " ReadOnly=\"true\"" : "";
        // Written only for a positive width: null, 0 and negative numbers leave Size out.
        string sStr = (_size.HasValue && _size.Value > 0) ? $" Size=\"{_size}\"" : "";
        string idStr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        string clStr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        string stStr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        string tStr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // Min, Max and Step are always written, on a second line indented by four spaces. With a
        // label of Price, Min 0, Max 100, Step 1 and no other settings, the result is the tag with
        // Label="Price", then a line break, then Min="0" Max="100" Step="1" />.
        _currentCode = FormattableString.Invariant($"<SxNumberInput TValue=\"double\" @bind-Value=\"_value\"{lStr}{pStr}{apStr}{shStr}{hStr}{cStr}{bStr}\n    Min=\"{_min}\" Max=\"{_max}\" Step=\"{_step}\"{dStr}{rStr}{sStr}{idStr}{clStr}{stStr}{tStr} />");

        // Set to fixed text every time, whatever the fields hold.
        _htmlSnippet = "<!-- HTML preview not available for SxNumberInput -->";
        _configSnippet = "No additional config preview.";
    }
}
