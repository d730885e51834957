/*
 * Runs a Blazor page that shows the SxInput component in two parts: a fixed showcase of nine
 * example scenarios, each pairing a hand-built render fragment with a matching markup string, and
 * a live playground whose single SxInput is driven by the private fields below. The property
 * inspector starts from the groups built in OnInitialized and reports each edit to HandleUpdate.
 * HandleUpdate writes the matching field and calls UpdateSnippets to rebuild the code text.
 * Because the callback is bound to this page, every edit is followed by a rerender, so
 * BuildRenderTree passes the new strings and RenderBlazor reads the new field values.
 * OnInitialized must call UpdateSnippets once so that the first render already has code to show.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// The route attribute makes the class reachable as a routable page at /components/SxInput, even
/// though it is written as a plain ComponentBase subclass with a hand-written BuildRenderTree.
/// </summary>
[Route("/components/SxInput")]
public class InputPage : ComponentBase
{
    // May bind: Parameters that can be changed dynamically
    private string _value = "";
    /// <summary>
    /// These fields are the single source of truth for the playground. OnInitialized copies their
    /// starting values into the inspector, HandleUpdate overwrites them, and RenderBlazor and
    /// UpdateSnippets read them at render time.
    /// </summary>
    private string _label = "用户名";
    private string _placeholder = "请输入...";
    private bool _disabled = false;
    private SxInputAppearance _appearance = SxInputAppearance.Outline;
    private SxInputShape _shape = SxInputShape.Rounded;
    private bool _floatingLabel = true;
    /// <summary>
    /// Together with _appearance and _shape, these starting values are the same ones UpdateSnippets
    /// treats as not worth writing out, so the initial snippet carries no Type, Appearance or Shape
    /// attribute.
    /// </summary>
    private TextFieldType _type = TextFieldType.Text;
    private string _iconStart = "user";
    private string _iconEnd = "";
    private bool _readOnly = false;
    private bool _required = false;
    private bool _clearable = false;
    private bool _borderless = false;
    private bool _compact = false;
    /// <summary>
    /// Starts as true, so the initial snippet already contains Immediate="true". A false value
    /// produces no attribute at all.
    /// </summary>
    private bool _immediate = true;
    /// <summary>
    /// Whole milliseconds or whatever unit SxInput expects. UpdateSnippets writes it only when it
    /// is above zero, so zero and negative values leave no trace in the code text.
    /// </summary>
    private int _immediateDelay = 0;
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    // Code Preview Data
    private List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// Constant language tag passed to the playground for highlighting the generated code.
    /// </summary>
    private string _codeLang = "razor";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    /// <summary>
    /// Rebuilt by UpdateSnippets after every inspector edit. It stays empty only until
    /// OnInitialized has run.
    /// </summary>
    private string _currentCode = "";

    /* Code Examples */
    private readonly string _basicCode = """
<SxInput Label="用户名" Placeholder="请输入..." IconStart="user" />
""".Trim();

    /// <summary>
    /// Each example string must be edited together with its render fragment in RenderShowcase,
    /// because the page shows the string as the code for that fragment and nothing ties the two
    /// together. Trim removes any surrounding whitespace, so the shown code begins and ends on the
    /// markup.
    /// </summary>
    private readonly string _filledCode = """
<SxInput Appearance="SxInputAppearance.Filled" Placeholder="Filled 样式" IconStart="magnifying-glass" />
""".Trim();

    private readonly string _shapesCode = """
<SxInput Shape="SxInputShape.Rounded" Placeholder="Rounded（默认）" />
<SxInput Shape="SxInputShape.Capsule" Placeholder="Capsule 胶囊" />
<SxInput Shape="SxInputShape.Square" Placeholder="Square 直角" />
""".Trim();

    private readonly string _filledShapesCode = """
<SxInput Appearance="SxInputAppearance.Filled" Shape="SxInputShape.Capsule" Placeholder="Filled + Capsule" />
<SxInput Appearance="SxInputAppearance.Filled" Shape="SxInputShape.Square" Placeholder="Filled + Square" />
""".Trim();

    private readonly string _clearableCode = """
<SxInput Clearable="true" Placeholder="输入后可清除" Value="Hello World" />
""".Trim();

    private readonly string _borderlessCode = """
<SxInput Borderless="true" Placeholder="无边框输入" />
""".Trim();

    private readonly string _compactCode = """
<SxInput Compact="true" Placeholder="紧凑模式" />
<SxInput Placeholder="普通模式" />
""".Trim();

    private readonly string _floatingCode = """
<SxInput FloatingLabel="true" Label="邮箱" Placeholder="example@domain.com" IconStart="envelope" />
""".Trim();

    private readonly string _statesCode = """
<SxInput Disabled="true" Placeholder="禁用状态" />
<SxInput ReadOnly="true" Value="只读内容" />
""".Trim();

    // For Clearable demo
    private string _clearableValue = "Hello World";

    /// <summary>
    /// Lays out header, section, page box and playground. Blazor's diffing needs each sequence
    /// number to be a fixed literal that is unique within the builder that emits it, which is why
    /// numbers keep rising through the nested fragments instead of restarting.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxInput 输入框");
        builder.AddComponentParameter(2, "Description", "标准文本输入组件，支持图标与浮动标签。");
        builder.CloseComponent();
        // Adds whitespace text between the header and the section, as a markup file would.
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        // The section's child content is a nested fragment. It runs with its own builder when the
        // section renders, not during this method.
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(8);
            section.AddComponentParameter(9, "Fill", true);
            section.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(11, "EnableSafeArea", false);
            section.AddAttribute(12, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(13);
                box.AddComponentParameter(14, "ComponentName", "SxInput");
                // Showcase and BlazorPreview receive the fragment properties. Each get returns a
                // fresh lambda that reads the fields when it runs, so the preview always reflects
                // the latest inspector state.
                box.AddComponentParameter(15, "Showcase", RenderShowcase);
                box.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // These four strings are passed by value at this render. They reach the playground
                // updated only because HandleUpdate rebuilds them before the rerender that follows
                // each edit.
                box.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(19, "CurrentCode", _currentCode);
                box.AddComponentParameter(20, "CodeLanguage", _codeLang);
                box.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // The callback is created with this page as receiver. Blazor therefore rerenders
                // the page after HandleUpdate returns, which pushes the new fields and snippets
                // down without an explicit StateHasChanged call.
                box.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Every entry's Id must match a case label in HandleUpdate, or the edit is ignored. Select
        // options come from Enum.GetNames, so they are exactly the names Enum.Parse later accepts.
        // The Number entry boxes _immediateDelay as an int. The additionalAttributes entry is
        // read-only and has no case in HandleUpdate.
        _inspectorGroups = new List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup>
        {
            new() { Title = "基本配置", Properties = new()
                {
                    new() { Id = "label", Label = "标签 (Label)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _label },
                    new() { Id = "placeholder", Label = "占位符 (Placeholder)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _placeholder },
                    new() { Id = "type", Label = "类型 (Type)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Select, Value = _type.ToString(), Options = Enum.GetNames(typeof(TextFieldType)).ToList() },
                    new() { Id = "appearance", Label = "风格 (Appearance)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Select, Value = _appearance.ToString(), Options = Enum.GetNames(typeof(SxInputAppearance)).ToList() },
                    new() { Id = "shape", Label = "形状 (Shape)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Select, Value = _shape.ToString(), Options = Enum.GetNames(typeof(SxInputShape)).ToList() },
                }
            },
            new() { Title = "图标与状态", Properties = new()
                {
                    new() { Id = "iconStart", Label = "前置图标 (IconStart)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _iconStart },
                    new() { Id = "iconEnd", Label = "后置图标 (IconEnd)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _iconEnd },
                    new() { Id = "floating", Label = "浮动标签 (FloatingLabel)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value = _floatingLabel },
                    new() { Id = "clearable", Label = "可清除 (Clearable)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value = _clearable },
                    new() { Id = "borderless", Label = "无边框 (Borderless)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value = _borderless },
                    new() { Id = "compact", Label = "紧凑 (Compact)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value = _compact },
                    new() { Id = "disabled", Label = "禁用 (Disabled)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value = _disabled },
                    new() { Id = "readOnly", Label = "只读 (ReadOnly)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value = _readOnly },
                    new() { Id = "required", Label = "必填 (Required)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value = _required },
                    new() { Id = "immediate", Label = "立即同步 (Immediate)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value = _immediate },
                    new() { Id = "immediateDelay", Label = "同步延迟 (ImmediateDelay)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Number, Value = _immediateDelay },
                }
            },
            new() { Title = "基础属性 (继承)", Properties = new()
                {
                    new() { Id = "id", Label = "Id", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _id },
                    new() { Id = "class", Label = "Class", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _class },
                    new() { Id = "style", Label = "Style", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _style },
                    new() { Id = "title", Label = "Title", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _title },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." },
                }
            }
        };
        // Fills _currentCode and the two fixed preview strings before the first BuildRenderTree.
        // Without this call the playground would first receive empty code.
        UpdateSnippets();
    }

    /// <summary>
    /// Maps one inspector edit onto one field and then regenerates the snippets. An unknown Id,
    /// such as additionalAttributes, matches no case and only leads to UpdateSnippets running again
    /// with unchanged state.
    /// </summary>
    private void HandleUpdate(BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs args)
    {
        // The Id "floating" is the one that sets _floatingLabel. Text cases turn a null Value into
        // the empty string, which UpdateSnippets then treats as "attribute absent".
        switch (args.Id)
        {
            case "label": _label = args.Value?.ToString() ?? ""; break;
            case "placeholder": _placeholder = args.Value?.ToString() ?? ""; break;
            // Enum.Parse is case-sensitive and throws on a name outside the enum. A null Value
            // falls back to the name of the field's starting value, e.g. null for "type" gives
            // TextFieldType.Text.
            case "type": _type = Enum.Parse<TextFieldType>(args.Value?.ToString() ?? "Text"); break;
            case "appearance": _appearance = Enum.Parse<SxInputAppearance>(args.Value?.ToString() ?? "Outline"); break;
            case "shape": _shape = Enum.Parse<SxInputShape>(args.Value?.ToString() ?? "Rounded"); break;
            case "iconStart": _iconStart = args.Value?.ToString() ?? ""; break;
            case "iconEnd": _iconEnd = args.Value?.ToString() ?? ""; break;
            // The cast unboxes, so Value must be a boxed bool or null. Null counts as false, while
            // a string such as "true" would throw InvalidCastException.
            case "floating": _floatingLabel = (bool)(args.Value ?? false); break;
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "readOnly": _readOnly = (bool)(args.Value ?? false); break;
            case "required": _required = (bool)(args.Value ?? false); break;
            case "clearable": _clearable = (bool)(args.Value ?? false); break;
            case "borderless": _borderless = (bool)(args.Value ?? false); break;
            case "compact": _compact = (bool)(args.Value ?? false); break;
            case "immediate": _immediate = (bool)(args.Value ?? false); break;
            // Convert.ToInt32 accepts any convertible value: the boxed int 250 gives 250, the
            // string "250" gives 250, and a double 2.5 rounds to even, giving 2. Null becomes 0,
            // which UpdateSnippets omits.
            case "immediateDelay": _immediateDelay = Convert.ToInt32(args.Value ?? 0); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }

        // Runs for every Id, including unknown ones, so the code text is always rebuilt from the
        // current fields.
        UpdateSnippets();
    }

    /// <summary>
    /// Builds the live preview inside an artboard, passing every field as a parameter so that any
    /// inspector change reaches the one SxInput on the next render.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Auto);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(content =>
        {
            // The sequence numbers restart at this fragment's own builder. They need only be
            // unique and fixed within this lambda.
            content.OpenComponent<SxInput>(3);
            content.AddComponentParameter(4, "Label", _label);
            content.AddComponentParameter(5, "Placeholder", _placeholder);
            content.AddComponentParameter(6, "FloatingLabel", _floatingLabel);
            content.AddComponentParameter(7, "Disabled", _disabled);
            content.AddComponentParameter(8, "ReadOnly", _readOnly);
            content.AddComponentParameter(9, "Required", _required);
            // Enum fields are passed as typed values, not names, unlike the inspector, which deals
            // in strings.
            content.AddComponentParameter(10, "Type", _type);
            content.AddComponentParameter(11, "Appearance", _appearance);
            content.AddComponentParameter(12, "Shape", _shape);
            content.AddComponentParameter(13, "Clearable", _clearable);
            content.AddComponentParameter(14, "Borderless", _borderless);
            content.AddComponentParameter(15, "Compact", _compact);
            content.AddComponentParameter(16, "IconStart", _iconStart);
            content.AddComponentParameter(17, "IconEnd", _iconEnd);
            content.AddComponentParameter(18, "Immediate", _immediate);
            content.AddComponentParameter(19, "ImmediateDelay", _immediateDelay);
            content.AddComponentParameter(20, "Id", _id);
            content.AddComponentParameter(21, "Class", _class);
            content.AddComponentParameter(22, "Style", _style);
            content.AddComponentParameter(23, "Title", _title);
            // Value and ValueChanged form a manual two-way binding. The callback stores what the
            // input reports, and because its receiver is this page, the following rerender feeds
            // the stored text back as Value. UpdateSnippets is not called here, since the snippet
            // never includes the text.
            content.AddComponentParameter(24, "Value", _value);
            content.AddComponentParameter(25, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _value = value));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Stacks the nine fixed scenario groups vertically. Each group receives a fragment for the
    /// live effect and the matching static string for the displayed code, both in razor.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Lg);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(4);
            stack.AddComponentParameter(5, "Title", "基础用法");
            stack.AddComponentParameter(6, "Effect", RenderBasic);
            stack.AddComponentParameter(7, "Code", _basicCode);
            stack.AddComponentParameter(8, "Language", "razor");
            stack.CloseComponent();
            // Whitespace markup between sibling groups, as a markup file would produce. It has no
            // effect on the layout given by the stack's Gap.
            stack.AddMarkupContent(9, "\n            ");
            stack.OpenComponent<WorkbenchScenarioGroup>(10);
            stack.AddComponentParameter(11, "Title", "填充样式");
            stack.AddComponentParameter(12, "Effect", RenderFilled);
            stack.AddComponentParameter(13, "Code", _filledCode);
            stack.AddComponentParameter(14, "Language", "razor");
            stack.CloseComponent();
            stack.AddMarkupContent(15, "\n            ");
            stack.OpenComponent<WorkbenchScenarioGroup>(16);
            stack.AddComponentParameter(17, "Title", "形状变体");
            stack.AddComponentParameter(18, "Effect", RenderShapes);
            stack.AddComponentParameter(19, "Code", _shapesCode);
            stack.AddComponentParameter(20, "Language", "razor");
            stack.CloseComponent();
            stack.AddMarkupContent(21, "\n            ");
            stack.OpenComponent<WorkbenchScenarioGroup>(22);
            stack.AddComponentParameter(23, "Title", "填充 + 形状组合");
            stack.AddComponentParameter(24, "Effect", RenderFilledShapes);
            stack.AddComponentParameter(25, "Code", _filledShapesCode);
            stack.AddComponentParameter(26, "Language", "razor");
            stack.CloseComponent();
            stack.AddMarkupContent(27, "\n            ");
            stack.OpenComponent<WorkbenchScenarioGroup>(28);
            stack.AddComponentParameter(29, "Title", "可清除");
            stack.AddComponentParameter(30, "Effect", RenderClearable);
            stack.AddComponentParameter(31, "Code", _clearableCode);
            stack.AddComponentParameter(32, "Language", "razor");
            stack.CloseComponent();
            stack.AddMarkupContent(33, "\n            ");
            stack.OpenComponent<WorkbenchScenarioGroup>(34);
            stack.AddComponentParameter(35, "Title", "无边框");
            stack.AddComponentParameter(36, "Effect", RenderBorderless);
            stack.AddComponentParameter(37, "Code", _borderlessCode);
            stack.AddComponentParameter(38, "Language", "razor");
            stack.CloseComponent();
            stack.AddMarkupContent(39, "\n            ");
            stack.OpenComponent<WorkbenchScenarioGroup>(40);
            stack.AddComponentParameter(41, "Title", "紧凑模式");
            stack.AddComponentParameter(42, "Effect", RenderCompact);
            stack.AddComponentParameter(43, "Code", _compactCode);
            stack.AddComponentParameter(44, "Language", "razor");
            stack.CloseComponent();
            stack.AddMarkupContent(45, "\n            ");
            stack.OpenComponent<WorkbenchScenarioGroup>(46);
            stack.AddComponentParameter(47, "Title", "浮动标签");
            stack.AddComponentParameter(48, "Effect", RenderFloating);
            stack.AddComponentParameter(49, "Code", _floatingCode);
            stack.AddComponentParameter(50, "Language", "razor");
            stack.CloseComponent();
            stack.AddMarkupContent(51, "\n            ");
            stack.OpenComponent<WorkbenchScenarioGroup>(52);
            stack.AddComponentParameter(53, "Title", "状态变体");
            stack.AddComponentParameter(54, "Effect", RenderStates);
            stack.AddComponentParameter(55, "Code", _statesCode);
            stack.AddComponentParameter(56, "Language", "razor");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// The showcase fragments below use literal values only, except RenderClearable, so they ignore
    /// the inspector entirely.
    /// </summary>
    private RenderFragment RenderBasic => builder =>
    {
        builder.OpenComponent<SxInput>(0);
        builder.AddComponentParameter(1, "Label", "用户名");
        builder.AddComponentParameter(2, "Placeholder", "请输入...");
        builder.AddComponentParameter(3, "IconStart", "user");
        builder.CloseComponent();
    };

    private RenderFragment RenderFilled => builder =>
    {
        builder.OpenComponent<SxInput>(0);
        builder.AddComponentParameter(1, "Appearance", SxInputAppearance.Filled);
        builder.AddComponentParameter(2, "Placeholder", "Filled 样式");
        builder.AddComponentParameter(3, "IconStart", "magnifying-glass");
        builder.CloseComponent();
    };

    private RenderFragment RenderShapes => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Sm);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxInput>(4);
            stack.AddComponentParameter(5, "Shape", SxInputShape.Rounded);
            stack.AddComponentParameter(6, "Placeholder", "Rounded（默认）");
            stack.CloseComponent();
            stack.AddMarkupContent(7, "\n            ");
            stack.OpenComponent<SxInput>(8);
            stack.AddComponentParameter(9, "Shape", SxInputShape.Capsule);
            stack.AddComponentParameter(10, "Placeholder", "Capsule 胶囊");
            stack.CloseComponent();
            stack.AddMarkupContent(11, "\n            ");
            stack.OpenComponent<SxInput>(12);
            stack.AddComponentParameter(13, "Shape", SxInputShape.Square);
            stack.AddComponentParameter(14, "Placeholder", "Square 直角");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    private RenderFragment RenderFilledShapes => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Sm);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxInput>(4);
            stack.AddComponentParameter(5, "Appearance", SxInputAppearance.Filled);
            stack.AddComponentParameter(6, "Shape", SxInputShape.Capsule);
            stack.AddComponentParameter(7, "Placeholder", "Filled + Capsule");
            stack.CloseComponent();
            stack.AddMarkupContent(8, "\n            ");
            stack.OpenComponent<SxInput>(9);
            stack.AddComponentParameter(10, "Appearance", SxInputAppearance.Filled);
            stack.AddComponentParameter(11, "Shape", SxInputShape.Square);
            stack.AddComponentParameter(12, "Placeholder", "Filled + Square");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Unlike the other examples, this input is bound to _clearableValue, starting from "Hello
    /// World". Whatever the input reports through ValueChanged is kept and handed back on the next
    /// render, so an emptied value stays empty instead of reverting.
    /// </summary>
    private RenderFragment RenderClearable => builder =>
    {
        builder.OpenComponent<SxInput>(0);
        builder.AddComponentParameter(1, "Clearable", true);
        builder.AddComponentParameter(2, "Placeholder", "输入后可清除");
        builder.AddComponentParameter(3, "Immediate", true);
        builder.AddComponentParameter(4, "Value", _clearableValue);
        builder.AddComponentParameter(5, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _clearableValue = value));
        builder.CloseComponent();
    };

    private RenderFragment RenderBorderless => builder =>
    {
        builder.OpenComponent<SxInput>(0);
        builder.AddComponentParameter(1, "Borderless", true);
        builder.AddComponentParameter(2, "Placeholder", "无边框输入");
        builder.CloseComponent();
    };

    private RenderFragment RenderCompact => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Sm);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxInput>(4);
            stack.AddComponentParameter(5, "Compact", true);
            stack.AddComponentParameter(6, "Placeholder", "紧凑模式");
            stack.CloseComponent();
            stack.AddMarkupContent(7, "\n            ");
            stack.OpenComponent<SxInput>(8);
            stack.AddComponentParameter(9, "Placeholder", "普通模式");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    private RenderFragment RenderFloating => builder =>
    {
        builder.OpenComponent<SxInput>(0);
        builder.AddComponentParameter(1, "FloatingLabel", true);
        builder.AddComponentParameter(2, "Label", "邮箱");
        builder.AddComponentParameter(3, "Placeholder", "example@domain.com");
        builder.AddComponentParameter(4, "IconStart", "envelope");
        builder.CloseComponent();
    };

    /// <summary>
    /// The read-only input gets a fixed Value and no ValueChanged, so its text is constant across
    /// renders.
    /// </summary>
    private RenderFragment RenderStates => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Sm);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxInput>(4);
            stack.AddComponentParameter(5, "Disabled", true);
            stack.AddComponentParameter(6, "Placeholder", "禁用状态");
            stack.CloseComponent();
            stack.AddMarkupContent(7, "\n            ");
            stack.OpenComponent<SxInput>(8);
            stack.AddComponentParameter(9, "ReadOnly", true);
            stack.AddComponentParameter(10, "Value", "只读内容");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Regenerates the three preview strings from the current fields. The HTML and config texts are
    /// fixed messages that are simply rewritten on every call.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = "<!-- HTML preview not available for SxInput -->";
        _configSnippet = "No additional config preview.";

        // Every attribute fragment is either empty or begins with one space, so plain
        // concatenation always yields single spacing between attributes. Text values are written
        // only when non-empty and are inserted as they are.
        string labelAttr = string.IsNullOrEmpty(_label) ? "" : $" Label=\"{_label}\"";
        string placeholderAttr = string.IsNullOrEmpty(_placeholder) ? "" : $" Placeholder=\"{_placeholder}\"";
        string floatingAttr = _floatingLabel ? " FloatingLabel=\"true\"" : "";
        string disabledAttr = _disabled ? " Disabled=\"true\"" : "";
        string readOnlyAttr = _readOnly ? " ReadOnly=\"true\"" : "";
        string requiredAttr = _required ? " Required=\"true\"" : "";
        // Enum attributes are written only when they differ from Text, Outline and Rounded, using
        // the qualified name. For example, Filled gives Appearance="SxInputAppearance.Filled".
        string typeAttr = _type != TextFieldType.Text ? $" Type=\"TextFieldType.{_type}\"" : "";
        string appearanceAttr = _appearance != SxInputAppearance.Outline ? $" Appearance=\"SxInputAppearance.{_appearance}\"" : "";
        string shapeAttr = _shape != SxInputShape.Rounded ? $" Shape=\"SxInputShape.{_shape}\"" : "";
        string iconStartAttr = string.IsNullOrEmpty(_iconStart) ? "" : $" IconStart=\"{_iconStart}\"";
        string iconEndAttr = string.IsNullOrEmpty(_iconEnd) ? "" : $" IconEnd=\"{_iconEnd}\"";
        string clearableAttr = _clearable ? " Clearable=\"true\"" : "";
        string borderlessAttr = _borderless ? " Borderless=\"true\"" : "";
        string compactAttr = _compact ? " Compact=\"true\"" : "";
        // Booleans appear only when true, so a false setting and the absence of the attribute read
        // the same in the snippet.
        string immediateAttr = _immediate ? " Immediate=\"true\"" : "";
        string delayAttr = _immediateDelay > 0 ? $" ImmediateDelay=\"{_immediateDelay}\"" : "";
        string idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        string classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        string styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        string titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // Attributes follow a fixed order, independent of edit order. For example, Label "Name",
        // empty placeholder, floating label on, Filled appearance, IconStart "user", Immediate on
        // and delay 0 give <SxInput @bind-Value="_value" Label="Name" FloatingLabel="true"
        // Appearance="SxInputAppearance.Filled" IconStart="user" Immediate="true" />.
        _currentCode = $"<SxInput @bind-Value=\"_value\"{labelAttr}{placeholderAttr}{floatingAttr}{disabledAttr}{readOnlyAttr}{requiredAttr}{typeAttr}{appearanceAttr}{shapeAttr}{iconStartAttr}{iconEndAttr}{clearableAttr}{borderlessAttr}{compactAttr}{immediateAttr}{delayAttr}{idAttr}{classAttr}{styleAttr}{titleAttr} />";
    }
}
