/*
 * Renders a gallery page for the counter badge entirely through a hand-built render tree, with no
 * markup template. OnInitialized fills the property inspector groups from the field defaults and
 * then builds the code snippet. BuildRenderTree hands the playground two preview fragments, the
 * inspector groups and the current snippet strings. Each inspector edit goes through HandleUpdate:
 * it changes one field, rebuilds the snippet, and the page re-renders. RenderBlazor and the
 * generated snippet both read the same fields, so the live badge and the code stay in step. The
 * four showcase scenarios use fixed values, each paired with a matching code string.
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

[Route("/components/SxCounterBadge")]
public class CounterBadgePage : ComponentBase
{
    /// <summary>
    /// These starting values seed both the inspector items and the first snippet. A Max of 99 is
    /// also the value that UpdateSnippets leaves out and the fallback in HandleUpdate, so the three
    /// places must agree.
    /// </summary>
    private int _count = 12;
    private int _max = 99;
    private bool _dot = false;
    private bool _showZero = false;

    private BadgeAppearance _appearance = BadgeAppearance.Accent;

    /// <summary>
    /// An empty string in any of these base attributes means UpdateSnippets leaves that attribute
    /// out of the generated code.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Built once in OnInitialized. Each item's Value holds the field's starting value, and
    /// HandleUpdate never writes back into these items.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

    /// <summary>
    /// After UpdateSnippets, _htmlSnippet is always empty and _configSnippet is always the same
    /// fixed text. Only _currentCode follows the settings, and _codeLang never changes.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Trim drops the leading newline, so each snippet starts at the opening tag. Each of these
    /// strings must be edited together with its matching Render* fragment, or the shown code will
    /// stop describing the preview.
    /// </summary>
    private readonly string _defaultCode = "\n<SxCounterBadge Count=\"5\">\n    <SxIcon Name=\"bell\" />\n</SxCounterBadge>".Trim();
    private readonly string _appearanceCode = "\n<SxCounterBadge Count=\"8\" Appearance=\"BadgeAppearance.Accent\">\n    <SxIcon Name=\"bell\" />\n</SxCounterBadge>\n<SxCounterBadge Count=\"8\" Appearance=\"BadgeAppearance.Danger\">\n    <SxIcon Name=\"bell\" />\n</SxCounterBadge>\n<SxCounterBadge Count=\"8\" Appearance=\"BadgeAppearance.Neutral\">\n    <SxIcon Name=\"bell\" />\n</SxCounterBadge>".Trim();
    /// <summary>
    /// Paired with RenderColor. It covers a zero count with ShowZero on, and a Count of 120 that is
    /// above its Max of 99.
    /// </summary>
    private readonly string _colorCode = "\n<SxCounterBadge Count=\"0\" ShowZero=\"true\">\n    <SxIcon Name=\"envelope\" />\n</SxCounterBadge>\n<SxCounterBadge Count=\"120\" Max=\"99\">\n    <SxIcon Name=\"bell\" />\n</SxCounterBadge>".Trim();
    private readonly string _shapeCode = "\n<SxCounterBadge Count=\"3\" Dot=\"true\">\n    <SxIcon Name=\"circle-info\" />\n</SxCounterBadge>\n<SxCounterBadge Count=\"3\">\n    <SxIcon Name=\"circle-info\" />\n</SxCounterBadge>".Trim();

    /// <summary>
    /// Sequence numbers in this class are fixed per source position and must stay unique and
    /// stable, because the renderer uses them to match frames between renders. The snippet strings
    /// are passed by value at render time, so UpdateSnippets must run before the render that
    /// follows an edit.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxCounterBadge 计数徽标");
        builder.AddComponentParameter(2, "Description", "专门用于展示数字计数的徽标，支持最大值溢出显示。");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(8);
            section.AddComponentParameter(9, "Fill", true);
            section.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(11, "EnableSafeArea", false);
            section.AddAttribute(12, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(13);
                box.AddComponentParameter(14, "ComponentName", "SxCounterBadge");
                box.AddComponentParameter(15, "Showcase", RenderShowcase);
                box.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(19, "CurrentCode", _currentCode);
                box.AddComponentParameter(20, "CodeLanguage", _codeLang);
                box.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this as receiver makes ComponentBase re-render the
                // page after HandleUpdate returns. That re-render is what pushes the new fields
                // and snippet to the playground.
                box.AddComponentParameter(22, "OnPropertyUpdate",
                    EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // The item Ids must match the case labels in HandleUpdate exactly. The appearance options
        // come from Enum.GetNames, so any value picked in the inspector round-trips through
        // Enum.Parse. The read-only additionalAttributes item has no case and is never applied.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                Title = "计数配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "count", Label = "计数值 (Count)", Type = SxPropertyInspector.PropertyType.Number, Value = _count },
                    new() { Id = "max", Label = "最大显示值 (Max)", Type = SxPropertyInspector.PropertyType.Number, Value = _max },
                    new() { Id = "dot", Label = "红点模式 (Dot)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _dot },
                    new() { Id = "showZero", Label = "显示 0 (ShowZero)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showZero }
                }
            },
            new()
            {
                Title = "外观",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "appearance", Label = "风格 (Appearance)", Type = SxPropertyInspector.PropertyType.Enum, Value = _appearance.ToString(), Options = Enum.GetNames<BadgeAppearance>().ToList() }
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
        // Builds _currentCode so the first render already shows a snippet that matches the
        // defaults.
        UpdateSnippets();
    }

    /// <summary>
    /// Ids with no case, such as additionalAttributes, fall through the switch and change nothing,
    /// but the snippet is still rebuilt.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // Convert.ToInt32 accepts a boxed double or a numeric string. A double rounds to the
            // nearest even integer, so 2.5 becomes 2. A null value gives 0, and a non-numeric
            // string throws.
            case "count": _count = Convert.ToInt32(args.Value ?? 0); break;
            // A null value gives 99, the default, which UpdateSnippets then leaves out of the
            // code.
            case "max": _max = Convert.ToInt32(args.Value ?? 99); break;
            // This is a direct unboxing cast, so the value must be a boxed bool. A string such as
            // "true" throws InvalidCastException.
            case "dot": _dot = (bool)(args.Value ?? false); break;
            case "showZero": _showZero = (bool)(args.Value ?? false); break;
            // Enum.Parse is case-sensitive here and throws on a name outside BadgeAppearance. A
            // null value falls back to Accent.
            case "appearance": _appearance = Enum.Parse<BadgeAppearance>(args.Value?.ToString() ?? "Accent"); break;
            // A null value becomes an empty string, which removes the attribute from the generated
            // code.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    #region Render Fragments

    /// <summary>
    /// This is an expression-bodied property, so each access makes a new delegate. That delegate
    /// reads the fields when it renders, which means the preview always reflects the latest
    /// HandleUpdate.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(23);
        builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.Auto);
        builder.AddAttribute(25, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenElement(26, "div");
            artboard.AddAttribute(27, "class", "sx-counter-badge-demo");
            artboard.AddAttribute(28, "b-jsbyno56wc");
            // Every setting is passed even when it is empty or at its default, unlike the snippet,
            // which leaves those out. So an empty Id reaches the badge as an empty string.
            artboard.OpenComponent<SxCounterBadge>(29);
            artboard.AddComponentParameter(30, "Count", _count);
            artboard.AddComponentParameter(31, "Max", _max);
            artboard.AddComponentParameter(32, "Dot", _dot);
            artboard.AddComponentParameter(33, "ShowZero", _showZero);
            artboard.AddComponentParameter(34, "Appearance", _appearance);
            artboard.AddComponentParameter(35, "Id", _id);
            artboard.AddComponentParameter(36, "Class", _class);
            artboard.AddComponentParameter(37, "Style", _style);
            artboard.AddComponentParameter(38, "Title", _title);
            artboard.AddAttribute(39, "ChildContent", (RenderFragment)(badge =>
            {
                // This outlined button is the badge's content. Its text must match the child
                // content written in UpdateSnippets.
                badge.OpenComponent<SxButton>(40);
                badge.AddComponentParameter(41, "Appearance", ButtonAppearance.Outline);
                badge.AddAttribute(42, "ChildContent", (RenderFragment)(button => button.AddMarkupContent(43, "我的消息")));
                badge.CloseComponent();
            }));
            artboard.CloseComponent();
            artboard.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// AddScenario uses five sequence numbers starting at its argument, for example 48 through 52.
    /// The separators at 53, 59 and 65 sit in the gaps, so the starting numbers must stay at least
    /// six apart.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(44);
        builder.AddComponentParameter(45, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(46, "Gap", ControlSize.Large);
        builder.AddAttribute(47, "ChildContent", (RenderFragment)(stack =>
        {
            AddScenario(stack, 48, "默认用法", RenderDefault, _defaultCode);
            stack.AddMarkupContent(53, "\n            ");
            AddScenario(stack, 54, "外观样式", RenderAppearance, _appearanceCode);
            stack.AddMarkupContent(59, "\n            ");
            AddScenario(stack, 60, "颜色", RenderColor, _colorCode);
            stack.AddMarkupContent(65, "\n            ");
            AddScenario(stack, 66, "形状", RenderShape, _shapeCode);
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Must match _defaultCode: a count of 5 over a bell icon.
    /// </summary>
    private RenderFragment RenderDefault => builder =>
    {
        builder.OpenComponent<SxCounterBadge>(71);
        builder.AddComponentParameter(72, "Count", 5);
        builder.AddAttribute(73, "ChildContent", (RenderFragment)(badge => AddBadgeIcon(badge, 74, "bell")));
        builder.CloseComponent();
    };

    /// <summary>
    /// Shows the same count of 8 in Accent, Danger and Neutral. Each AddBadgeIcon call uses three
    /// sequence numbers, for example 85 through 87, before the next separator at 88.
    /// </summary>
    private RenderFragment RenderAppearance => builder =>
    {
        builder.OpenComponent<SxStack>(77);
        builder.AddComponentParameter(78, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(79, "Gap", ControlSize.Large);
        builder.AddAttribute(80, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxCounterBadge>(81);
            stack.AddComponentParameter(82, "Count", 8);
            stack.AddComponentParameter(83, "Appearance", BadgeAppearance.Accent);
            stack.AddAttribute(84, "ChildContent", (RenderFragment)(badge => AddBadgeIcon(badge, 85, "bell")));
            stack.CloseComponent();
            stack.AddMarkupContent(88, "\n            ");
            stack.OpenComponent<SxCounterBadge>(89);
            stack.AddComponentParameter(90, "Count", 8);
            stack.AddComponentParameter(91, "Appearance", BadgeAppearance.Danger);
            stack.AddAttribute(92, "ChildContent", (RenderFragment)(badge => AddBadgeIcon(badge, 93, "bell")));
            stack.CloseComponent();
            stack.AddMarkupContent(96, "\n            ");
            stack.OpenComponent<SxCounterBadge>(97);
            stack.AddComponentParameter(98, "Count", 8);
            stack.AddComponentParameter(99, "Appearance", BadgeAppearance.Neutral);
            stack.AddAttribute(100, "ChildContent", (RenderFragment)(badge => AddBadgeIcon(badge, 101, "bell")));
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// The second badge's Count of 120 is above its Max of 99, which shows the overflow case next
    /// to the zero case.
    /// </summary>
    private RenderFragment RenderColor => builder =>
    {
        builder.OpenComponent<SxStack>(104);
        builder.AddComponentParameter(105, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(106, "Gap", ControlSize.Large);
        builder.AddAttribute(107, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxCounterBadge>(108);
            stack.AddComponentParameter(109, "Count", 0);
            stack.AddComponentParameter(110, "ShowZero", true);
            stack.AddAttribute(111, "ChildContent", (RenderFragment)(badge => AddBadgeIcon(badge, 112, "envelope")));
            stack.CloseComponent();
            stack.AddMarkupContent(115, "\n            ");
            stack.OpenComponent<SxCounterBadge>(116);
            stack.AddComponentParameter(117, "Count", 120);
            stack.AddComponentParameter(118, "Max", 99);
            stack.AddAttribute(119, "ChildContent", (RenderFragment)(badge => AddBadgeIcon(badge, 120, "bell")));
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// The same count of 3 appears with and without Dot, so the two shapes can be compared side by
    /// side.
    /// </summary>
    private RenderFragment RenderShape => builder =>
    {
        builder.OpenComponent<SxStack>(123);
        builder.AddComponentParameter(124, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(125, "Gap", ControlSize.Large);
        builder.AddAttribute(126, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxCounterBadge>(127);
            stack.AddComponentParameter(128, "Count", 3);
            stack.AddComponentParameter(129, "Dot", true);
            stack.AddAttribute(130, "ChildContent", (RenderFragment)(badge => AddBadgeIcon(badge, 131, "circle-info")));
            stack.CloseComponent();
            stack.AddMarkupContent(134, "\n            ");
            stack.OpenComponent<SxCounterBadge>(135);
            stack.AddComponentParameter(136, "Count", 3);
            stack.AddAttribute(137, "ChildContent", (RenderFragment)(badge => AddBadgeIcon(badge, 138, "circle-info")));
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Uses sequence through sequence+4. Callers must leave that range free. The language is always
    /// razor, to match the code strings.
    /// </summary>
    private static void AddScenario(RenderTreeBuilder builder, int sequence, string title, RenderFragment effect, string code)
    {
        builder.OpenComponent<WorkbenchScenarioGroup>(sequence);
        builder.AddComponentParameter(sequence + 1, "Title", title);
        builder.AddComponentParameter(sequence + 2, "Effect", effect);
        builder.AddComponentParameter(sequence + 3, "Code", code);
        builder.AddComponentParameter(sequence + 4, "Language", "razor");
        builder.CloseComponent();
    }

    /// <summary>
    /// Uses sequence through sequence+2 and always adds the sx-counter-badge-icon class to the
    /// icon.
    /// </summary>
    private static void AddBadgeIcon(RenderTreeBuilder builder, int sequence, string name)
    {
        builder.OpenComponent<SxIcon>(sequence);
        builder.AddComponentParameter(sequence + 1, "Name", name);
        builder.AddComponentParameter(sequence + 2, "Class", "sx-counter-badge-icon");
        builder.CloseComponent();
    }

    #endregion

    /// <summary>
    /// Traced with the defaults (count 12, max 99, no dot, no ShowZero, Accent, empty strings),
    /// this gives &lt;SxCounterBadge Count="12" Appearance="BadgeAppearance.Accent"&gt; around the
    /// button. Count and Appearance are always written. Appearance is written in the
    /// BadgeAppearance.-prefixed form used in the showcase strings.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = "";
        _configSnippet = "No additional config preview.";

        string tCount = $" Count=\"{_count}\"";
        // Max is left out only when it is exactly 99. For example, 50 yields Max="50", and 100
        // also gets written.
        string tMax = _max != 99 ? $" Max=\"{_max}\"" : "";
        string tDot = _dot ? " Dot=\"true\"" : "";
        string tShowZero = _showZero ? " ShowZero=\"true\"" : "";
        string tApp = $" Appearance=\"BadgeAppearance.{_appearance}\"";
        // A null or empty value drops the attribute. Any other value is inserted verbatim between
        // the quotes.
        string tId = string.IsNullOrEmpty(_id) ? "" : " Id=\"" + _id + "\"";
        string tClass = string.IsNullOrEmpty(_class) ? "" : " Class=\"" + _class + "\"";
        string tStyle = string.IsNullOrEmpty(_style) ? "" : " Style=\"" + _style + "\"";
        string tTitle = string.IsNullOrEmpty(_title) ? "" : " Title=\"" + _title + "\"";

        _currentCode = $"<SxCounterBadge{tCount}{tMax}{tDot}{tShowZero}{tApp}{tId}{tClass}{tStyle}{tTitle}>\n    <SxButton Appearance=\"ButtonAppearance.Outline\">我的消息</SxButton>\n</SxCounterBadge>";
    }
}
