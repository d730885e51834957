/*
 * Builds the interactive catalogue page for the SxFab component entirely in C# render-tree code.
 * OnInitialized seeds the property inspector's groups from the private setting fields and then
 * calls UpdateSnippets. Each inspector edit arrives in HandleUpdate, which writes one field and
 * calls UpdateSnippets again, and then the page re-renders. BuildRenderTree passes the playground
 * the live preview fragment, the fixed showcase fragment and the snippet strings, so those strings
 * must be refreshed before a render reads them. The showcase pairs four hard-coded render
 * fragments with matching sample markup strings, using small helpers that emit stacks, FABs and
 * circular action buttons.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// The class is not partial and has no markup of its own, so everything on this route is drawn by
/// BuildRenderTree below.
/// </summary>
[Route("/components/SxFab")]
public class FabPage : ComponentBase
{
    /// <summary>
    /// Current inspector settings. Apart from the icon, the starting values (xmark, Accent, Large,
    /// BottomRight, Up, not disabled) are also the values UpdateSnippets treats as defaults and
    /// leaves out of the generated tag.
    /// </summary>
    private string _icon = "plus";
    private string _openIcon = "xmark";
    private string _text = "";
    private ButtonAppearance _appearance = ButtonAppearance.Accent;
    private ControlSize _size = ControlSize.Large;
    /// <summary>
    /// Only the snippets read this; the live preview always passes FabPosition.None.
    /// </summary>
    private FabPosition _position = FabPosition.BottomRight;
    private FabDirection _direction = FabDirection.Up;
    private bool _disabled = false;

    /// <summary>
    /// Plain attribute settings. When one is empty it is left out of the generated tag, but the
    /// preview still passes it through as an empty string.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Built once in OnInitialized; HandleUpdate writes only the fields and never touches this
    /// list.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    /// <summary>
    /// Razor tag for the current settings, handed to the playground together with _codeLang, which
    /// nothing here changes from razor.
    /// </summary>
    private string _currentCode = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Sample markup shown beside each showcase scenario: in these verbatim strings a doubled quote
    /// yields one quote, and Trim drops the leading line break. Each string mirrors what the
    /// matching Render*Effect fragment draws, so a change to one needs the same change to the
    /// other.
    /// </summary>
    private readonly string _standaloneCode = @"
<SxFab Icon=""plus"" Appearance=""ButtonAppearance.Accent"" Position=""FabPosition.None"" />
<SxFab Icon=""pen"" Appearance=""ButtonAppearance.Neutral"" Position=""FabPosition.None"" />
<SxFab Icon=""trash"" Appearance=""ButtonAppearance.Outline"" Position=""FabPosition.None"" />
<SxFab Icon=""gear"" Appearance=""ButtonAppearance.Stealth"" Position=""FabPosition.None"" />".Trim();

    private readonly string _sizesCode = @"
<SxFab Icon=""plus"" Size=""ControlSize.Small"" Position=""FabPosition.None"" />
<SxFab Icon=""plus"" Size=""ControlSize.Medium"" Position=""FabPosition.None"" />
<SxFab Icon=""plus"" Size=""ControlSize.Large"" Position=""FabPosition.None"" />".Trim();

    private readonly string _extendedCode = @"
<SxFab Icon=""plus"" Text=""新建"" Position=""FabPosition.None"" />
<SxFab Icon=""pen"" Text=""编辑"" Appearance=""ButtonAppearance.Neutral"" Position=""FabPosition.None"" />
<SxFab Icon=""paper-plane"" Text=""发送"" Appearance=""ButtonAppearance.Outline"" Position=""FabPosition.None"" />".Trim();

    private readonly string _speedDialCode = @"
<SxFab Icon=""plus"" Position=""FabPosition.None"" Direction=""FabDirection.Up"">
    <SxButton Appearance=""ButtonAppearance.Accent"" Shape=""ButtonShape.Circular"" Size=""ControlSize.Small"" IconStart=""pen"" IconStyle=""IconStyle.Solid"" />
    <SxButton Appearance=""ButtonAppearance.Outline"" Shape=""ButtonShape.Circular"" Size=""ControlSize.Small"" IconStart=""image"" IconStyle=""IconStyle.Solid"" />
    <SxButton Appearance=""ButtonAppearance.Outline"" Shape=""ButtonShape.Circular"" Size=""ControlSize.Small"" IconStart=""link"" IconStyle=""IconStyle.Solid"" />
</SxFab>".Trim();

    /// <summary>
    /// Sequence numbers restart at 0 inside each child-content lambda because every RenderFragment
    /// is diffed as its own region.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxFab 悬浮按钮");
        builder.AddComponentParameter(2, "Description", "在页面角落浮动的操作按钮，支持独立 FAB 和速拨盘两种模式。");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(5, "Fill", true);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "Fill", true);
            section.AddComponentParameter(2, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(3, "EnableSafeArea", false);
            section.AddAttribute(4, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(0);
                box.AddComponentParameter(1, "ComponentName", "SxFab");
                // Showcase and BlazorPreview are properties that build a new delegate on each
                // read, while the snippet strings are read now, so they must already reflect the
                // latest edit.
                box.AddComponentParameter(2, "Showcase", RenderShowcase);
                box.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(5, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(6, "CurrentCode", _currentCode);
                box.AddComponentParameter(7, "CodeLanguage", _codeLang);
                box.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this page as receiver makes Blazor re-render the page
                // after HandleUpdate returns, which pushes the refreshed snippets and preview to
                // the playground.
                box.AddComponentParameter(9, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Each property Id must match a case label in HandleUpdate, or edits to it change nothing.
        // Enum options come from Enum.GetNames, so every choice the inspector offers parses back
        // with Enum.Parse.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new() { Title = "外观配置", Properties = new()
            {
                new() { Id = "icon", Label = "图标", Type = SxPropertyInspector.PropertyType.String, Value = _icon },
                new() { Id = "openIcon", Label = "展开图标", Type = SxPropertyInspector.PropertyType.String, Value = _openIcon },
                new() { Id = "text", Label = "文字标签", Type = SxPropertyInspector.PropertyType.String, Value = _text },
                new() { Id = "appearance", Label = "风格", Type = SxPropertyInspector.PropertyType.Enum, Value = _appearance.ToString(), Options = Enum.GetNames<ButtonAppearance>().ToList() },
                new() { Id = "size", Label = "尺寸", Type = SxPropertyInspector.PropertyType.Enum, Value = _size.ToString(), Options = Enum.GetNames<ControlSize>().ToList() },
                new() { Id = "position", Label = "位置", Type = SxPropertyInspector.PropertyType.Enum, Value = _position.ToString(), Options = Enum.GetNames<FabPosition>().ToList() },
                new() { Id = "direction", Label = "展开方向", Type = SxPropertyInspector.PropertyType.Enum, Value = _direction.ToString(), Options = Enum.GetNames<FabDirection>().ToList() }
            } },
            new() { Title = "状态控制", Properties = new()
            {
                new() { Id = "disabled", Label = "禁用", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled }
            } },
            new() { Title = "基础属性", Properties = new()
            {
                new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title }
            } }
        };

        // Runs before the first render so the code and config views start filled.
        UpdateSnippets();
    }

    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null value becomes an empty string, never null.
            case "icon": _icon = args.Value?.ToString() ?? ""; break;
            case "openIcon": _openIcon = args.Value?.ToString() ?? ""; break;
            case "text": _text = args.Value?.ToString() ?? ""; break;
            // A null value falls back to the starting value's name. A name outside the enum makes
            // Enum.Parse throw, and the GetNames option lists offer only valid names.
            case "appearance": _appearance = Enum.Parse<ButtonAppearance>(args.Value?.ToString() ?? "Accent"); break;
            case "size": _size = Enum.Parse<ControlSize>(args.Value?.ToString() ?? "Large"); break;
            case "position": _position = Enum.Parse<FabPosition>(args.Value?.ToString() ?? "BottomRight"); break;
            case "direction": _direction = Enum.Parse<FabDirection>(args.Value?.ToString() ?? "Up"); break;
            // The unboxing cast expects a boxed bool, and a null value means false.
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // Runs for every Id, unknown ones included, so the strings always match the fields.
        UpdateSnippets();
    }

    /// <summary>
    /// Live preview of the current settings, with two fixed speed-dial actions as children.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Full);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(board =>
        {
            board.OpenElement(0, "div");
            // Bottom-aligns the FAB in a centred area at least 12rem tall.
            board.AddAttribute(1, "style", "display: flex; align-items: flex-end; justify-content: center; min-height: 12rem;");
            board.OpenComponent<SxFab>(2);
            board.AddComponentParameter(3, "Icon", _icon);
            board.AddComponentParameter(4, "OpenIcon", _openIcon);
            // An empty label is passed as null rather than as an empty string.
            board.AddComponentParameter(5, "Text", string.IsNullOrEmpty(_text) ? null : _text);
            board.AddComponentParameter(6, "Appearance", _appearance);
            board.AddComponentParameter(7, "Size", _size);
            // Always None regardless of _position, as in the showcase samples; the chosen position
            // appears only in the snippets.
            board.AddComponentParameter(8, "Position", FabPosition.None);
            board.AddComponentParameter(9, "Direction", _direction);
            board.AddComponentParameter(10, "Disabled", _disabled);
            board.AddComponentParameter(11, "Id", _id);
            board.AddComponentParameter(12, "Class", _class);
            board.AddComponentParameter(13, "Style", _style);
            board.AddComponentParameter(14, "Title", _title);
            // The children start at 0 and 10 because each action button uses six slots (0–5 and
            // 10–15), so the ranges never overlap.
            board.AddAttribute(15, "ChildContent", (RenderFragment)(fab =>
            {
                AddActionButton(fab, 0, ButtonAppearance.Accent, "pen");
                AddActionButton(fab, 10, ButtonAppearance.Outline, "image");
            }));
            board.CloseComponent();
            board.CloseElement();
        }));
        builder.CloseComponent();
    };

    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            // Scenarios start 10 apart because AddScenario uses sequence through sequence+4.
            AddScenario(stack, 0, "独立 FAB（各 Appearance）", RenderStandaloneEffect, _standaloneCode);
            AddScenario(stack, 10, "各尺寸", RenderSizesEffect, _sizesCode);
            AddScenario(stack, 20, "Extended FAB（带文字）", RenderExtendedEffect, _extendedCode);
            AddScenario(stack, 30, "速拨盘（展开子操作）", RenderSpeedDialEffect, _speedDialCode);
        }));
        builder.CloseComponent();
    };

    private RenderFragment RenderStandaloneEffect => builder =>
    {
        // OpenHorizontalStack leaves the stack open after using sequences 0–3, so the caller adds
        // ChildContent at 10 and closes the component itself.
        OpenHorizontalStack(builder);
        builder.AddAttribute(10, "ChildContent", (RenderFragment)(stack =>
        {
            AddFab(stack, 0, "plus", appearance: ButtonAppearance.Accent);
            AddFab(stack, 10, "pen", appearance: ButtonAppearance.Neutral);
            AddFab(stack, 20, "trash", appearance: ButtonAppearance.Outline);
            AddFab(stack, 30, "gear", appearance: ButtonAppearance.Stealth);
        }));
        builder.CloseComponent();
    };

    private RenderFragment RenderSizesEffect => builder =>
    {
        OpenHorizontalStack(builder);
        builder.AddAttribute(10, "ChildContent", (RenderFragment)(stack =>
        {
            // Only the size is set here, so Appearance is not passed and SxFab's own value
            // applies.
            AddFab(stack, 0, "plus", size: ControlSize.Small);
            AddFab(stack, 10, "plus", size: ControlSize.Medium);
            AddFab(stack, 20, "plus", size: ControlSize.Large);
        }));
        builder.CloseComponent();
    };

    private RenderFragment RenderExtendedEffect => builder =>
    {
        OpenHorizontalStack(builder);
        builder.AddAttribute(10, "ChildContent", (RenderFragment)(stack =>
        {
            // Passing text makes these the labelled variant, and the first one also leaves
            // Appearance unset.
            AddFab(stack, 0, "plus", text: "新建");
            AddFab(stack, 10, "pen", text: "编辑", appearance: ButtonAppearance.Neutral);
            AddFab(stack, 20, "paper-plane", text: "发送", appearance: ButtonAppearance.Outline);
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Speed-dial scenario with three child actions under a plus FAB that opens upward.
    /// </summary>
    private RenderFragment RenderSpeedDialEffect => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(2, "Gap", ControlSize.XLarge);
        builder.AddComponentParameter(3, "VerticalAlignment", VerticalAlignment.End);
        // Gives the end-aligned row a 12rem minimum height with bottom padding, like the preview's
        // flex-end container.
        builder.AddComponentParameter(4, "Style", "min-height: 12rem; padding-bottom: 1rem;");
        builder.AddAttribute(5, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxFab>(0);
            stack.AddComponentParameter(1, "Icon", "plus");
            stack.AddComponentParameter(2, "Position", FabPosition.None);
            stack.AddComponentParameter(3, "Direction", FabDirection.Up);
            stack.AddAttribute(4, "ChildContent", (RenderFragment)(fab =>
            {
                AddActionButton(fab, 0, ButtonAppearance.Accent, "pen");
                AddActionButton(fab, 10, ButtonAppearance.Outline, "image");
                AddActionButton(fab, 20, ButtonAppearance.Outline, "link");
            }));
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Opens a horizontal, centre-aligned stack without closing it; callers must add ChildContent
    /// with a sequence above 3 and then call CloseComponent.
    /// </summary>
    private static void OpenHorizontalStack(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddComponentParameter(3, "VerticalAlignment", VerticalAlignment.Center);
    }

    /// <summary>
    /// Every scenario's code is labelled razor, and each call uses five consecutive sequence
    /// numbers from the one passed in.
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
    /// Each optional argument keeps its own fixed offset even when skipped; gaps are allowed
    /// because sequence numbers only need to rise within a frame. A null text, appearance or size
    /// leaves that parameter unset. For example AddFab(b, 10, "pen", appearance: Neutral) emits
    /// Icon at 11, Appearance at 13 and Position at 15.
    /// </summary>
    private static void AddFab(RenderTreeBuilder builder, int sequence, string icon, string? text = null, ButtonAppearance? appearance = null, ControlSize? size = null)
    {
        builder.OpenComponent<SxFab>(sequence);
        builder.AddComponentParameter(sequence + 1, "Icon", icon);
        if (text != null)
        {
            builder.AddComponentParameter(sequence + 2, "Text", text);
        }
        if (appearance.HasValue)
        {
            builder.AddComponentParameter(sequence + 3, "Appearance", appearance.Value);
        }
        if (size.HasValue)
        {
            builder.AddComponentParameter(sequence + 4, "Size", size.Value);
        }
        builder.AddComponentParameter(sequence + 5, "Position", FabPosition.None);
        builder.CloseComponent();
    }

    /// <summary>
    /// Emits a small circular button with a solid start icon, used as a speed-dial child. It uses
    /// sequence through sequence+5, so callers space calls by 10.
    /// </summary>
    private static void AddActionButton(RenderTreeBuilder builder, int sequence, ButtonAppearance appearance, string icon)
    {
        builder.OpenComponent<SxButton>(sequence);
        builder.AddComponentParameter(sequence + 1, "Appearance", appearance);
        builder.AddComponentParameter(sequence + 2, "Shape", ButtonShape.Circular);
        builder.AddComponentParameter(sequence + 3, "Size", ControlSize.Small);
        builder.AddComponentParameter(sequence + 4, "IconStart", icon);
        builder.AddComponentParameter(sequence + 5, "IconStyle", IconStyle.Solid);
        builder.CloseComponent();
    }

    private void UpdateSnippets()
    {
        // The HTML preview is always handed an empty string.
        _htmlSnippet = "";

        // Each fragment is either empty or a leading space plus one attribute, so joining them
        // gives a well-spaced tag.
        var iconStr = string.IsNullOrEmpty(_icon) ? "" : $" Icon=\"{_icon}\"";
        // Left out only when it equals xmark, so an emptied open icon still yields OpenIcon="".
        var openIconStr = _openIcon == "xmark" ? "" : $" OpenIcon=\"{_openIcon}\"";
        var textStr = string.IsNullOrEmpty(_text) ? "" : $" Text=\"{_text}\"";
        // Enum values are written with their type name: Neutral gives
        // Appearance="ButtonAppearance.Neutral", while Accent gives nothing.
        var appearanceStr = _appearance == ButtonAppearance.Accent ? "" : $" Appearance=\"ButtonAppearance.{_appearance}\"";
        var sizeStr = _size == ControlSize.Large ? "" : $" Size=\"ControlSize.{_size}\"";
        var positionStr = _position == FabPosition.BottomRight ? "" : $" Position=\"FabPosition.{_position}\"";
        var directionStr = _direction == FabDirection.Up ? "" : $" Direction=\"FabDirection.{_direction}\"";
        // Written only when true, since false is the starting value.
        var disabledStr = _disabled ? " Disabled=\"true\"" : "";
        var idStr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classStr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleStr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleStr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // Doubled braces give the literal braces of a JSON-shaped object. It always holds all
        // eight FAB settings but not id, class, style or title, writes disabled as an unquoted
        // true or false, and inserts the string values as they are.
        this._configSnippet = $"{{\n  \"icon\": \"{_icon}\",\n  \"openIcon\": \"{_openIcon}\",\n  \"text\": \"{_text}\",\n  \"appearance\": \"{_appearance}\",\n  \"size\": \"{_size}\",\n  \"position\": \"{_position}\",\n  \"direction\": \"{_direction}\",\n  \"disabled\": {(_disabled ? "true" : "false")}\n}}";

        // With the starting values only Icon remains, giving <SxFab Icon="plus"> around one pen
        // button. After choosing Size Small and Disabled it becomes <SxFab Icon="plus"
        // Size="ControlSize.Small" Disabled="true">, because the attributes always follow the fixed
        // order above.
        _currentCode = $"<SxFab{iconStr}{openIconStr}{textStr}{appearanceStr}{sizeStr}{positionStr}{directionStr}{disabledStr}{idStr}{classStr}{styleStr}{titleStr}>\n    <SxButton IconStart=\"pen\" IconStyle=\"IconStyle.Solid\" Shape=\"ButtonShape.Circular\" Size=\"ControlSize.Small\" />\n</SxFab>";
    }
}
