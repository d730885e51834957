/*
 * Renders a gallery page where a set of boolean flags and text fields decide which navigation-bar
 * slot components appear and what they contain. Beside them, a playground shows switches, preset
 * buttons, a property inspector, a generated Razor sample and a click log. Every state change ends
 * with the same pair of calls, UpdateInspector then UpdateSnippets, which recompute the inspector
 * values and the code text from the fields. Presets overwrite the whole flag set at once, while
 * single toggles and text edits clear the active preset id. OnInitialized must build the inspector
 * groups before the first preset is applied, because the refresh indexes those groups by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;

namespace BrinoRex.Workbench.Pages;

// ── Pages ───────────────────────────────────────────────────────────────────

[Route("/components/SxNavBarSlot")]
public class NavBarSlotPage : ComponentBase
{
    /// <summary>
    /// Used only by OpenStandalone to open a new browser window.
    /// </summary>
    [Inject] private IJSRuntime JS { get; set; } = default!;

    // ── 页面状态 ──

    private bool _showCenterSlot = true;
    /// <summary>
    /// These starting values are replaced when OnInitialized applies the first preset; for example,
    /// the right zone starts true here but custom-title sets it to false.
    /// </summary>
    private bool _showRightSlot = true;
    private bool _showLeftSlot = false;
    private bool _showBottomSlot = false;
    /// <summary>
    /// Nested mode and the four zones exclude each other. ToggleNested clears the zones when it is
    /// switched on, and switching any zone on clears this flag.
    /// </summary>
    private bool _showNestedDemo = false;

    /// <summary>
    /// When the icon is empty it is skipped both in the rendered slot and in the snippet. An empty
    /// title is what ToggleCenter treats as unset.
    /// </summary>
    private string _centerText   = "NavBarSlot 演示";
    private string _centerIcon   = "puzzle-piece";
    /// <summary>
    /// Only full-combo and with-subtitle assign this text, so this initial value survives into the
    /// first preset and any presets that follow.
    /// </summary>
    private string _bottomText   = "声明式地向 SxAppShell 的 NavBar 注入自定义内容。支持左/中/右/底四区插槽。";

    /// <summary>
    /// Presets and toggles replace these lists with new instances and never mutate them. Each entry
    /// holds an icon, a label, an appearance and whether the label is shown as text.
    /// </summary>
    private List<SlotButton> _rightButtons = new()
    {
        new("rotate", "刷新", ButtonAppearance.Subtle, false),
        new("plus", "新建", ButtonAppearance.Primary, true)
    };
    private List<SlotButton> _leftButtons = new()
    {
        new("filter", "筛选", ButtonAppearance.Subtle, true)
    };

    /// <summary>
    /// Entries are kept newest first and capped at ten by LogAction.
    /// </summary>
    private List<string> _actionLog = new();

    // ── 预设场景 ──

    private static readonly List<PresetScenario> Presets = new()
    {
        new("custom-title", "自定义标题", "heading",
            "替换 NavBar 中间标题区域"),
        new("action-buttons", "操作按钮", "wand-magic-sparkles",
            "在右侧注入操作按钮"),
        new("left-filter", "左侧筛选", "filter",
            "在左侧注入筛选按钮"),
        new("full-combo", "完整组合", "layer-group",
            "四区插槽全部启用"),
        new("nested", "嵌套容器", "object-group",
            "外层隐藏 + 内层传送"),
        new("with-subtitle", "带描述", "align-left",
            "标题 + 底部描述行（第二行）")
    };
    /// <summary>
    /// Id of the preset button drawn as Primary. An empty string matches no preset, so no button is
    /// highlighted and no description is shown.
    /// </summary>
    private string _activePreset = "custom-title";

    // ── 代码片段 ──

    private string _htmlSnippet = "";
    /// <summary>
    /// Reassigned with fixed text on every UpdateSnippets call.
    /// </summary>
    private string _configSnippet = "";
    /// <summary>
    /// Holds the snippet lines joined with newlines; _codeLang always stays razor.
    /// </summary>
    private string _currentCode = "";
    private string _codeLang = "razor";
    /// <summary>
    /// Built in OnInitialized. UpdateInspector rewrites values by fixed index, so the group and
    /// property order must match BuildInspectorGroups.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

    // ── #region 页面布局 ──

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Slot components come first in the output, each guarded by its flag, followed by the page
        // header and playground. Sequence numbers are fixed literals, so each conditional block
        // keeps its numbers whether or not the others render.
        if (_showCenterSlot)
        {
            builder.OpenComponent<SxNavBarSlot>(0);
            builder.AddComponentParameter(1, "Zone", (NavBarSlotZone?)NavBarSlotZone.Center);
            // Joins title and icon with a bar, so a change to either gives a different string;
            // custom-title, for example, yields its title followed by "|star".
            builder.AddComponentParameter(2, "ContentKey", _centerText + "|" + _centerIcon);
            // The content is a lambda, so it reads the current title and icon each time the slot
            // renders its child content.
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(slot =>
                AddStack(slot, 0, StackOrientation.Horizontal, ControlSize.Small, false, true, stack =>
                {
                    if (!string.IsNullOrEmpty(_centerIcon))
                    {
                        stack.OpenComponent<SxIcon>(0);
                        stack.AddComponentParameter(1, "Name", _centerIcon);
                        stack.CloseComponent();
                    }
                    AddTypography(stack, 2, TypographyVariant.Subtitle2, _centerText, "font-weight: 600;");
                })));
            builder.CloseComponent();
        }

        if (_showRightSlot)
        {
            // Left and right slots pass no ContentKey; their content comes from RenderSlotButtons
            // over the current list.
            builder.OpenComponent<SxNavBarSlot>(4);
            builder.AddComponentParameter(5, "Zone", (NavBarSlotZone?)NavBarSlotZone.Right);
            builder.AddAttribute(6, "ChildContent", RenderSlotButtons(_rightButtons));
            builder.CloseComponent();
        }

        if (_showLeftSlot)
        {
            builder.OpenComponent<SxNavBarSlot>(7);
            builder.AddComponentParameter(8, "Zone", (NavBarSlotZone?)NavBarSlotZone.Left);
            builder.AddAttribute(9, "ChildContent", RenderSlotButtons(_leftButtons));
            builder.CloseComponent();
        }

        if (_showBottomSlot)
        {
            builder.OpenComponent<SxNavBarSlot>(10);
            builder.AddComponentParameter(11, "Zone", (NavBarSlotZone?)NavBarSlotZone.Bottom);
            // The key is the description text itself, so every edit to it changes the key.
            builder.AddComponentParameter(12, "ContentKey", _bottomText);
            builder.AddAttribute(13, "ChildContent", (RenderFragment)(slot =>
                AddTypography(slot, 0, TypographyVariant.Caption, _bottomText, "color: var(--sx-colorNeutralForeground3);")));
            builder.CloseComponent();
        }

        if (_showNestedDemo)
        {
            // This outer slot is the only one opened without a Zone parameter. It wraps a styled
            // div holding two zoned slots and a caption, matching the nested block in
            // UpdateSnippets.
            builder.OpenComponent<SxNavBarSlot>(14);
            builder.AddAttribute(15, "ChildContent", (RenderFragment)(outer =>
            {
                outer.OpenElement(0, "div");
                outer.AddAttribute(1, "style", "padding: var(--sx-spacing-sm) var(--sx-spacing-md); background: var(--sx-colorNeutralBackground3); border-radius: var(--sx-borderRadiusMedium);");

                outer.OpenComponent<SxNavBarSlot>(2);
                outer.AddComponentParameter(3, "Zone", (NavBarSlotZone?)NavBarSlotZone.Center);
                outer.AddAttribute(4, "ChildContent", (RenderFragment)(slot =>
                    AddTypography(slot, 0, TypographyVariant.Subtitle2, "嵌套模式标题", "font-weight: 600;")));
                outer.CloseComponent();

                outer.OpenComponent<SxNavBarSlot>(5);
                outer.AddComponentParameter(6, "Zone", (NavBarSlotZone?)NavBarSlotZone.Right);
                // No label fragment is passed, so AddButton leaves ChildContent unset; a click
                // logs a fixed action name.
                outer.AddAttribute(7, "ChildContent", (RenderFragment)(slot =>
                    AddButton(slot, 0, ButtonAppearance.Subtle, "ellipsis",
                        EventCallback.Factory.Create<MouseEventArgs>(this, () => LogAction("更多操作")), null)));
                outer.CloseComponent();

                AddTypography(outer, 8, TypographyVariant.Caption, "此区域在 Shell 内自动隐藏，独立运行时就地渲染");
                outer.CloseElement();
            }));
            builder.CloseComponent();
        }

        // The header and playground render on every pass, whatever the flags are.
        builder.OpenComponent<SxPageHeader>(16);
        builder.AddComponentParameter(17, "Title", "SxNavBarSlot (导航栏插槽)");
        builder.AddComponentParameter(18, "Description", "声明式地向 SxAppShell 的 NavBar 注入自定义内容。支持左/中/右/底四区插槽和上下文感知渲染。");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(19);
        builder.AddComponentParameter(20, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(21, "Fill", true);
        builder.AddAttribute(22, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "Fill", true);
            section.AddComponentParameter(2, "PaddingSize", ControlSize.Medium);
            section.AddAttribute(3, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(0);
                box.AddComponentParameter(1, "ComponentName", "SxNavBarSlot");
                // Showcase and BlazorPreview are fragments that re-read page state when they
                // render. The snippet and inspector values are passed as they stand at this
                // render.
                box.AddComponentParameter(2, "Showcase", RenderShowcase);
                box.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(5, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(6, "CurrentCode", _currentCode);
                box.AddComponentParameter(7, "CodeLanguage", _codeLang);
                box.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
                // Inspector edits come back through HandleUpdate, which routes switch ids to the
                // same toggle methods the showcase switches use.
                box.AddComponentParameter(9, "OnPropertyUpdate",
                    EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds a horizontal stack with one button per entry, in list order; an empty list yields an
    /// empty stack.
    /// </summary>
    private RenderFragment RenderSlotButtons(List<SlotButton> buttons) => builder =>
        AddStack(builder, 0, StackOrientation.Horizontal, ControlSize.Small, false, false, stack =>
        {
            foreach (var button in buttons)
            {
                // Every button uses sequence 0 inside its own region. The foreach variable is
                // fresh per iteration, so each callback logs its own label. When ShowLabel is
                // false, Text receives null, so a fragment is still passed but adds no text.
                AddButton(stack, 0, button.Appearance, button.Icon,
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => LogAction(button.Label)),
                    Text(button.ShowLabel ? button.Label : null));
            }
        });

    // #endregion

    // ── #region Init ──

    protected override void OnInitialized()
    {
        // Must run before ApplyPreset, because UpdateInspector indexes groups 0 to 2 and would go
        // out of range on the empty list from the field initialiser.
        BuildInspectorGroups();
        ApplyPreset("custom-title");
    }

    // #region 预设应用

    private void ApplyPreset(string presetId)
    {
        // Every preset first resets nested mode, and only the nested case turns it back on. An
        // unknown id changes no zone flags but still refreshes the inspector and snippet.
        _activePreset = presetId;
        _showNestedDemo = false;

        switch (presetId)
        {
            case "custom-title":
                // Each case sets all four zone flags and gives both button lists fresh instances.
                // Nothing from an earlier preset carries over except the bottom text, which only
                // two cases assign.
                _showCenterSlot = true; _showRightSlot = false; _showLeftSlot = false; _showBottomSlot = false;
                _centerText = "自定义页面标题"; _centerIcon = "star";
                _rightButtons = new(); _leftButtons = new();
                break;
            case "action-buttons":
                _showCenterSlot = false; _showRightSlot = true; _showLeftSlot = false; _showBottomSlot = false;
                // Clearing the title makes ToggleCenter restore the default title and icon if the
                // center switch is turned on later.
                _centerText = ""; _centerIcon = "";
                _rightButtons = new()
                {
                    new("rotate", "刷新", ButtonAppearance.Subtle, false),
                    new("download", "导出", ButtonAppearance.Outline, true),
                    new("plus", "新建", ButtonAppearance.Primary, true)
                };
                _leftButtons = new();
                break;
            case "left-filter":
                _showCenterSlot = false; _showRightSlot = false; _showLeftSlot = true; _showBottomSlot = false;
                _centerText = ""; _centerIcon = "";
                _rightButtons = new();
                _leftButtons = new()
                {
                    new("filter", "筛选", ButtonAppearance.Subtle, true),
                    new("arrow-down-wide-short", "排序", ButtonAppearance.Subtle, true)
                };
                break;
            case "full-combo":
                _showCenterSlot = true; _showRightSlot = true; _showLeftSlot = true; _showBottomSlot = true;
                _centerText = "数据管理"; _centerIcon = "database";
                _bottomText = "管理数据库连接、表结构和数据迁移。支持多种数据源的统一管理。";
                _rightButtons = new()
                {
                    new("rotate", "刷新", ButtonAppearance.Subtle, false),
                    new("plus", "新建", ButtonAppearance.Primary, true)
                };
                _leftButtons = new()
                {
                    new("filter", "筛选", ButtonAppearance.Subtle, true)
                };
                break;
            case "nested":
                _showCenterSlot = false; _showRightSlot = false; _showLeftSlot = false; _showBottomSlot = false;
                // Nested is the only preset that turns all four zones off; the nested block then
                // supplies its own center and right content.
                _showNestedDemo = true;
                _centerText = ""; _centerIcon = "";
                _rightButtons = new(); _leftButtons = new();
                break;
            case "with-subtitle":
                _showCenterSlot = true; _showRightSlot = false; _showLeftSlot = false; _showBottomSlot = true;
                _centerText = "SxNavBarSlot 导航栏插槽";
                _centerIcon = "puzzle-piece";
                _bottomText = "声明式地向 SxAppShell 的 NavBar 注入自定义内容。支持左/中/右/底四区插槽。";
                _rightButtons = new(); _leftButtons = new();
                break;
        }

        // Called after the switch so the inspector and sample reflect whichever case ran.
        UpdateInspector();
        UpdateSnippets();
    }

    // #endregion

    // #region 预览操作

    private void ToggleLeft(bool val)
    {
        // Turning a zone on drops nested mode, while turning it off leaves nested mode as it was.
        // In either case the active preset is cleared.
        _showLeftSlot = val;
        if (val && _showNestedDemo) _showNestedDemo = false;
        _activePreset = "";
        // Restores a single filter button when the list is empty, as custom-title leaves it, so
        // switching the zone on never shows an empty stack.
        if (_showLeftSlot && _leftButtons.Count == 0)
            _leftButtons = new() { new("filter", "筛选", ButtonAppearance.Subtle, true) };
        UpdateInspector();
        UpdateSnippets();
    }

    private void ToggleCenter(bool val)
    {
        _showCenterSlot = val;
        if (val && _showNestedDemo) _showNestedDemo = false;
        _activePreset = "";
        // Only an empty title triggers the default, and the icon is reset along with it even if
        // one was set.
        if (_showCenterSlot && string.IsNullOrEmpty(_centerText))
        {
            _centerText = "NavBarSlot 演示"; _centerIcon = "puzzle-piece";
        }
        UpdateInspector();
        UpdateSnippets();
    }

    private void ToggleRight(bool val)
    {
        _showRightSlot = val;
        if (val && _showNestedDemo) _showNestedDemo = false;
        _activePreset = "";
        // Same restore rule as the left zone, with refresh and new buttons as the defaults.
        if (_showRightSlot && _rightButtons.Count == 0)
            _rightButtons = new()
            {
                new("rotate", "刷新", ButtonAppearance.Subtle, false),
                new("plus", "新建", ButtonAppearance.Primary, true)
            };
        UpdateInspector();
        UpdateSnippets();
    }

    private void ToggleBottom(bool val)
    {
        _showBottomSlot = val;
        if (val && _showNestedDemo) _showNestedDemo = false;
        _activePreset = "";
        // An empty description gets a one-line placeholder before the slot renders.
        if (_showBottomSlot && string.IsNullOrEmpty(_bottomText))
            _bottomText = "这是 NavBar 第二行的描述内容。";
        UpdateInspector();
        UpdateSnippets();
    }

    private void ToggleNested(bool val)
    {
        _showNestedDemo = val;
        // Switching nested on turns every zone off. Switching it off does not restore them, so no
        // slot renders until a zone or preset is chosen.
        if (val)
        {
            _showCenterSlot = false;
            _showRightSlot = false;
            _showLeftSlot = false;
            _showBottomSlot = false;
        }
        // Turning nested on selects the nested preset so its button and description light up;
        // turning it off clears the preset.
        _activePreset = val ? "nested" : "";
        UpdateInspector();
        UpdateSnippets();
    }

    /// <summary>
    /// Called from the center title input's ValueChanged; clearing the preset stops any preset
    /// button from staying highlighted after a manual edit.
    /// </summary>
    private void OnCenterTextChanged(string val)
    {
        _centerText = val;
        _activePreset = "";
        UpdateInspector();
        UpdateSnippets();
    }

    private void OnBottomTextChanged(string val)
    {
        _bottomText = val;
        _activePreset = "";
        UpdateInspector();
        UpdateSnippets();
    }

    /// <summary>
    /// Invokes window.open through JS interop with target _blank, so the standalone route opens in
    /// a new tab or window.
    /// </summary>
    private async Task OpenStandalone() => await JS.InvokeVoidAsync("open", "/standalone/SxNavBarSlot", "_blank");

    private void LogAction(string action)
    {
        // Prepends a local-time HH:mm:ss stamp so the newest entry stays at index 0.
        _actionLog.Insert(0, $"[{DateTime.Now:HH:mm:ss}] {action}");
        // Caps the log at ten entries. The eleventh insert makes Count 11, and the oldest entry at
        // index 10 is removed.
        if (_actionLog.Count > 10)
            _actionLog.RemoveAt(_actionLog.Count - 1);
    }

    // #endregion

    // ── #region 预览侧边面板 ──

    private void BuildInspectorGroups()
    {
        // Values are stored as strings. Flags go through bool.ToString, giving True or False,
        // which HandleUpdate parses back with bool.TryParse.
        _inspectorGroups = new()
        {
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "插槽开关",
                Properties = new()
                {
                    new SxPropertyInspector.PropertyItem { Id = "showCenter", Label = "Center Slot", Type = SxPropertyInspector.PropertyType.Switch, Value = _showCenterSlot.ToString() },
                    new SxPropertyInspector.PropertyItem { Id = "showRight", Label = "Right Slot", Type = SxPropertyInspector.PropertyType.Switch, Value = _showRightSlot.ToString() },
                    new SxPropertyInspector.PropertyItem { Id = "showLeft", Label = "Left Slot", Type = SxPropertyInspector.PropertyType.Switch, Value = _showLeftSlot.ToString() },
                    new SxPropertyInspector.PropertyItem { Id = "showBottom", Label = "Bottom Slot", Type = SxPropertyInspector.PropertyType.Switch, Value = _showBottomSlot.ToString() },
                    new SxPropertyInspector.PropertyItem { Id = "showNested", Label = "嵌套容器模式", Type = SxPropertyInspector.PropertyType.Switch, Value = _showNestedDemo.ToString() }
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "Center 配置",
                Properties = new()
                {
                    new SxPropertyInspector.PropertyItem { Id = "centerText", Label = "标题文本", Type = SxPropertyInspector.PropertyType.Text, Value = _centerText },
                    new SxPropertyInspector.PropertyItem { Id = "centerIcon", Label = "标题图标", Type = SxPropertyInspector.PropertyType.Text, Value = _centerIcon }
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "Bottom 配置",
                Properties = new()
                {
                    new SxPropertyInspector.PropertyItem { Id = "bottomText", Label = "描述文本", Type = SxPropertyInspector.PropertyType.Text, Value = _bottomText }
                }
            }
        };
    }

    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // Switch ids return at once, because each toggle method already clears the preset and
        // refreshes. Text ids fall through to the shared refresh below.
        switch (args.Id)
        {
            // A null or unparseable value counts as false and switches the zone off; "True" parses
            // to true and switches it on.
            case "showCenter": ToggleCenter(bool.TryParse(args.Value?.ToString(), out var sc) && sc); return;
            case "showRight":  ToggleRight(bool.TryParse(args.Value?.ToString(), out var sr) && sr); return;
            case "showLeft":   ToggleLeft(bool.TryParse(args.Value?.ToString(), out var sl) && sl); return;
            case "showBottom": ToggleBottom(bool.TryParse(args.Value?.ToString(), out var sb) && sb); return;
            case "showNested": ToggleNested(bool.TryParse(args.Value?.ToString(), out var sn) && sn); return;
            // Null becomes an empty string. An empty title later triggers the default in
            // ToggleCenter, and an empty icon is left out of both render and snippet.
            case "centerText": _centerText = args.Value?.ToString() ?? ""; break;
            case "centerIcon": _centerIcon = args.Value?.ToString() ?? ""; break;
            case "bottomText": _bottomText = args.Value?.ToString() ?? ""; break;
        }
        _activePreset = "";
        UpdateInspector();
        UpdateSnippets();
    }

    private void UpdateInspector()
    {
        // Positions mirror BuildInspectorGroups: 0 center, 1 right, 2 left, 3 bottom, 4 nested.
        // Reordering one list without the other writes values into the wrong rows.
        var switchProps = _inspectorGroups[0].Properties;
        switchProps[0].Value = _showCenterSlot.ToString();
        switchProps[1].Value = _showRightSlot.ToString();
        switchProps[2].Value = _showLeftSlot.ToString();
        switchProps[3].Value = _showBottomSlot.ToString();
        switchProps[4].Value = _showNestedDemo.ToString();

        var centerProps = _inspectorGroups[1].Properties;
        centerProps[0].Value = _centerText;
        centerProps[1].Value = _centerIcon;

        var bottomProps = _inspectorGroups[2].Properties;
        bottomProps[0].Value = _bottomText;
    }

    // #endregion

    // ── #region 代码片段 ──

    private void UpdateSnippets()
    {
        // Builds the Razor sample in the same zone order as BuildRenderTree. Each zone block ends
        // with a blank line; the nested block does not.
        var lines = new List<string>();

        if (_showCenterSlot)
        {
            lines.Add("<SxNavBarSlot Zone=\"NavBarSlotZone.Center\">");
            // Mirrors the render path, where an empty icon adds no icon component.
            if (!string.IsNullOrEmpty(_centerIcon))
                lines.Add("    <SxIcon Name=\"" + _centerIcon + "\" />");
            lines.Add("    <SxTypography>" + _centerText + "</SxTypography>");
            lines.Add("</SxNavBarSlot>");
            lines.Add("");
        }

        if (_showRightSlot)
        {
            lines.Add("<SxNavBarSlot Zone=\"NavBarSlotZone.Right\">");
            foreach (var b in _rightButtons)
            {
                // Labelled buttons close with the label and an end tag, while unlabelled ones
                // self-close. The refresh button in full-combo, for example, gives <SxButton
                // Appearance="Subtle" IconStart="rotate" />, with Appearance written as the enum
                // name.
                var labelAttr = b.ShowLabel ? ">" + b.Label + "</SxButton>" : " />";
                lines.Add($"    <SxButton Appearance=\"{b.Appearance}\" IconStart=\"{b.Icon}\"{labelAttr}");
            }
            lines.Add("</SxNavBarSlot>");
            lines.Add("");
        }

        if (_showLeftSlot)
        {
            lines.Add("<SxNavBarSlot Zone=\"NavBarSlotZone.Left\">");
            foreach (var b in _leftButtons)
            {
                var labelAttr = b.ShowLabel ? ">" + b.Label + "</SxButton>" : " />";
                lines.Add($"    <SxButton Appearance=\"{b.Appearance}\" IconStart=\"{b.Icon}\"{labelAttr}");
            }
            lines.Add("</SxNavBarSlot>");
            lines.Add("");
        }

        if (_showBottomSlot)
        {
            lines.Add("<SxNavBarSlot Zone=\"NavBarSlotZone.Bottom\">");
            lines.Add("    <SxTypography Variant=\"TypographyVariant.Caption\">" + _bottomText + "</SxTypography>");
            lines.Add("</SxNavBarSlot>");
            lines.Add("");
        }

        if (_showNestedDemo)
        {
            lines.Add("<SxNavBarSlot>  @* Shell 内整块隐藏 *@");
            lines.Add("    <SxNavBarSlot Zone=\"NavBarSlotZone.Center\">");
            lines.Add("        <SxTypography>嵌套模式标题</SxTypography>");
            lines.Add("    </SxNavBarSlot>");
            lines.Add("    <SxNavBarSlot Zone=\"NavBarSlotZone.Right\">");
            lines.Add("        <SxButton IconStart=\"ellipsis\" />");
            lines.Add("    </SxNavBarSlot>");
            lines.Add("    <span>独立模式下就地渲染的内容</span>");
            lines.Add("</SxNavBarSlot>");
        }

        // With every flag off, the sample shows a page title component instead, matching the
        // fallback tag in the status card.
        if (!_showCenterSlot && !_showRightSlot && !_showLeftSlot && !_showBottomSlot && !_showNestedDemo)
        {
            lines.Add("@* 无 SxNavBarSlot — NavBar 回退到 SxPageTitle *@");
            lines.Add("<SxPageTitle Title=\"页面标题\" />");
        }

        _currentCode = string.Join("\n", lines);
        _codeLang = "razor";
        // The HTML and config texts are fixed strings, reassigned on every call.
        _htmlSnippet = "<!-- SxNavBarSlot 是纯逻辑组件，不生成额外 HTML -->\n" +
                       "<!-- 内容直接传送到 NavBar 对应区域 -->";
        _configSnippet = "优先级：CenterSlot > TitleTemplate > TitleText > SxPageTitle\n" +
                         "Bottom 区域独立于标题优先级链，始终显示在第二行。\n" +
                         "在 SxAppShell 外使用时，内容就地渲染。";
    }

    // #endregion

    // ── #region ComponentPlayground ──

    private RenderFragment RenderShowcase => builder =>
        AddStack(builder, 0, StackOrientation.Vertical, ControlSize.Large, false, false, page =>
        {
            // The showcase is a vertical stack of cards. The two configuration cards appear only
            // while their zone is on, and the log card only once an entry exists.
            AddTypography(page, 0, TypographyVariant.Caption, "请观察上方 NavBar 的实时变化。点击下方开关或预设场景来切换各插槽。");

            AddCard(page, 1, ControlSize.Medium, card =>
            {
                AddTypography(card, 0, TypographyVariant.Subtitle2, "插槽开关");
                AddStack(card, 1, StackOrientation.Horizontal, ControlSize.Large, true, true, row =>
                {
                    // Each switch reads the current flag and calls its toggle, the same method the
                    // inspector routes to.
                    AddSwitch(row, 0, _showLeftSlot, ToggleLeft, "Left");
                    AddSwitch(row, 1, _showCenterSlot, ToggleCenter, "Center");
                    AddSwitch(row, 2, _showRightSlot, ToggleRight, "Right");
                    AddSwitch(row, 3, _showBottomSlot, ToggleBottom, "Bottom");
                    // The divider separates the four zone switches from the nested switch. Its
                    // component numbers 4 to 6 sit between the regions numbered 3 and 7.
                    row.OpenComponent<SxDivider>(4);
                    row.AddComponentParameter(5, "Orientation", BrinoRex.Blazor.Components.Orientation.Vertical);
                    row.AddComponentParameter(6, "Style", "height: 1.5rem;");
                    row.CloseComponent();
                    AddSwitch(row, 7, _showNestedDemo, ToggleNested, "嵌套容器");
                });
            });

            if (_showCenterSlot)
            {
                AddCard(page, 2, ControlSize.Small, card =>
                {
                    AddTypography(card, 0, TypographyVariant.Subtitle2, "Center Slot 配置");
                    AddStack(card, 1, StackOrientation.Horizontal, ControlSize.Medium, true, true, row =>
                    {
                        AddInput(row, 0, _centerText, EventCallback.Factory.Create<string>(this, OnCenterTextChanged),
                                 "输入标题文本…", null, "flex: 1; min-width: 10rem;");
                        // The icon input sets the field, clears the preset and requests a render
                        // inline. It is the only input given a start icon.
                        AddInput(row, 1, _centerIcon, EventCallback.Factory.Create<string>(this, (string v) => { _centerIcon = v; _activePreset = ""; UpdateInspector(); UpdateSnippets(); StateHasChanged(); }),
                                 "图标名", "icons", "width: 10rem;");
                    });
                });
            }

            if (_showBottomSlot)
            {
                AddCard(page, 3, ControlSize.Small, card =>
                {
                    AddTypography(card, 0, TypographyVariant.Subtitle2, "Bottom Slot 配置");
                    AddInput(card, 1, _bottomText, EventCallback.Factory.Create<string>(this, OnBottomTextChanged),
                             "输入描述文本…", null, "width: 100%;");
                });
            }

            AddCard(page, 4, ControlSize.Medium, card =>
            {
                AddTypography(card, 0, TypographyVariant.Subtitle2, "预设场景");
                AddStack(card, 1, StackOrientation.Horizontal, ControlSize.Small, true, false, row =>
                {
                    foreach (var p in Presets)
                    {
                        // Only the active preset is drawn as Primary. Each closure captures its
                        // own p, so a click applies that preset's id.
                        AddButton(row, 0, p.Id == _activePreset ? ButtonAppearance.Primary : ButtonAppearance.Outline,
                                  p.Icon,
                                  EventCallback.Factory.Create<MouseEventArgs>(this, () => ApplyPreset(p.Id)),
                                  Text(p.Label));
                    }
                });
                // Null when the preset id is empty, as after any manual toggle or edit, so the
                // description line is skipped.
                var activeDesc = Presets.FirstOrDefault(p => p.Id == _activePreset);
                if (activeDesc != null)
                {
                    AddTypography(card, 2, TypographyVariant.Caption, activeDesc.Description);
                }
                AddButton(card, 3, ButtonAppearance.Outline,
                          "arrow-up-right-from-square",
                          EventCallback.Factory.Create<MouseEventArgs>(this, OpenStandalone),
                          Text("独立页面查看"));
            });

            AddCard(page, 5, ControlSize.Small, card =>
            {
                AddTypography(card, 0, TypographyVariant.Subtitle2, "NavBar 当前状态");
                AddStack(card, 1, StackOrientation.Horizontal, ControlSize.Small, true, true, row =>
                {
                    AddTag(row, 0, _showLeftSlot ? TagAppearance.Primary : TagAppearance.Outline,
                           "Left: " + (_showLeftSlot ? "开启" : "关闭"));
                    // Center and right also read as on in nested mode, because the nested block
                    // renders zoned center and right slots inside it.
                    AddTag(row, 1, _showCenterSlot || _showNestedDemo ? TagAppearance.Primary : TagAppearance.Outline,
                           "Center: " + (_showCenterSlot || _showNestedDemo ? "开启" : "关闭"));
                    AddTag(row, 2, _showRightSlot || _showNestedDemo ? TagAppearance.Primary : TagAppearance.Outline,
                           "Right: " + (_showRightSlot || _showNestedDemo ? "开启" : "关闭"));
                    AddTag(row, 3, _showBottomSlot ? TagAppearance.Primary : TagAppearance.Outline,
                           "Bottom: " + (_showBottomSlot ? "开启" : "关闭"));
                    if (_showNestedDemo)
                    {
                        AddTag(row, 4, TagAppearance.Secondary, "嵌套模式");
                    }
                    // Uses the same all-off test as UpdateSnippets, so the fallback tag and the
                    // fallback sample appear together.
                    if (!_showCenterSlot && !_showRightSlot && !_showLeftSlot && !_showBottomSlot && !_showNestedDemo)
                    {
                        AddTag(row, 5, TagAppearance.Outline, "SxPageTitle 回退");
                    }
                });
            });

            // Hidden until the first click is logged; its clear button empties the list, which
            // hides the card again.
            if (_actionLog.Count > 0)
            {
                AddCard(page, 6, ControlSize.Small, card =>
                {
                    AddStack(card, 0, StackOrientation.Horizontal, ControlSize.Medium, false, true, header =>
                    {
                        AddTypography(header, 0, TypographyVariant.Subtitle2, "操作日志");
                        AddButton(header, 1, ButtonAppearance.Subtle,
                                  "trash-can",
                                  EventCallback.Factory.Create<MouseEventArgs>(this, () => { _actionLog.Clear(); StateHasChanged(); }),
                                  Text("清除"));
                    });
                    AddTypography(card, 1, TypographyVariant.Caption, "点击 NavBar 中注入的按钮，事件会传回此页面：");
                    // Shows at most eight of the up to ten stored entries, newest first.
                    foreach (var log in _actionLog.Take(8))
                    {
                        AddTypography(card, 2, TypographyVariant.Caption, log, "font-family: var(--sx-fontFamilyMonospace);");
                    }
                });
            }

            AddCard(page, 7, ControlSize.Medium, card =>
            {
                AddTypography(card, 0, TypographyVariant.Subtitle2, "工作原理");

                AddPrinciple(card, 1, "1. 四区插槽",
                    "Left（左翼）、Center（中枢/标题）、Right（右翼）、Bottom（第二行/描述）。声明即生效，组件自动检测 SxAppShell 环境。");

                AddPrinciple(card, 2, "2. 优先级",
                    "CenterSlot > TitleTemplate > TitleText > SxPageTitle。Bottom 独立于标题优先级链。");

                AddPrinciple(card, 3, "3. 嵌套容器",
                    "外层无 Zone 的 SxNavBarSlot 在 Shell 内整块隐藏；内层有 Zone 的 Slot 仍传送到 NavBar。");

                AddPrinciple(card, 4, "4. Bottom 区域",
                    "横跨 NavBar 全宽的第二行，适合放置页面描述、面包屑或筛选条。内容多行时自动撑开高度。");
            });
        });

    /// <summary>
    /// Only points the reader to the code panel; the sample itself is passed separately as
    /// _currentCode.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
        AddTypography(builder, 0, TypographyVariant.Caption, "请查看 Code 面板中的实时代码片段。");

    // #endregion

    // ── #region 渲染辅助 ──

    private static RenderFragment Text(string? text) => builder => builder.AddContent(0, text);

    /// <summary>
    /// The region lets inner sequence numbers start at 0 regardless of the caller's number. Style
    /// is added only when given, otherwise the component's default stays.
    /// </summary>
    private static void AddTypography(RenderTreeBuilder builder, int sequence, TypographyVariant variant, string? text, string? style = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxTypography>(0);
        builder.AddComponentParameter(1, "Variant", variant);
        if (style != null)
            builder.AddComponentParameter(2, "Style", style);
        builder.AddAttribute(3, "ChildContent", Text(text));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Wrap and vertical centering are added only when their flags are true; otherwise the
    /// component's own defaults apply.
    /// </summary>
    private static void AddStack(RenderTreeBuilder builder, int sequence, StackOrientation orientation, ControlSize gap, bool wrap, bool centered, RenderFragment content)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", orientation);
        builder.AddComponentParameter(2, "Gap", gap);
        if (wrap)
            builder.AddComponentParameter(3, "Wrap", true);
        if (centered)
            builder.AddComponentParameter(4, "VerticalAlignment", VerticalAlignment.Center);
        builder.AddAttribute(5, "ChildContent", content);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Every card's content is placed in a vertical stack whose gap is the card's gap argument.
    /// </summary>
    private static void AddCard(RenderTreeBuilder builder, int sequence, ControlSize gap, RenderFragment content)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxCard>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(card =>
            AddStack(card, 0, StackOrientation.Vertical, gap, false, false, content)));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Renders a weighted Subtitle1 heading above a caption body, stacked with a small gap.
    /// </summary>
    private static void AddPrinciple(RenderTreeBuilder builder, int sequence, string title, string text)
    {
        AddStack(builder, sequence, StackOrientation.Vertical, ControlSize.Small, false, false, inner =>
        {
            AddTypography(inner, 0, TypographyVariant.Subtitle1, title, "font-weight: 600;");
            AddTypography(inner, 1, TypographyVariant.Caption, text);
        });
    }

    /// <summary>
    /// Every button is small. ChildContent is set only for a non-null fragment, so icon-only
    /// buttons pass null.
    /// </summary>
    private static void AddButton(RenderTreeBuilder builder, int sequence, ButtonAppearance appearance, string icon, EventCallback<MouseEventArgs> onClick, RenderFragment? content)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxButton>(0);
        builder.AddComponentParameter(1, "Appearance", appearance);
        builder.AddComponentParameter(2, "IconStart", icon);
        builder.AddComponentParameter(3, "Size", ControlSize.Small);
        builder.AddComponentParameter(4, "OnClick", onClick);
        if (content != null)
            builder.AddAttribute(5, "ChildContent", content);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    private static void AddTag(RenderTreeBuilder builder, int sequence, TagAppearance appearance, string text)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxTag>(0);
        builder.AddComponentParameter(1, "Shape", TagShape.Rounded);
        builder.AddComponentParameter(2, "Appearance", appearance);
        builder.AddAttribute(3, "ChildContent", Text(text));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Not static, because EventCallback.Factory.Create needs this page as the receiver, which
    /// makes the page re-render after the toggle runs.
    /// </summary>
    private void AddSwitch(RenderTreeBuilder builder, int sequence, bool value, Action<bool> onChanged, string label)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxSwitch>(0);
        builder.AddComponentParameter(1, "Value", value);
        builder.AddComponentParameter(2, "ValueChanged", EventCallback.Factory.Create<bool>(this, onChanged));
        builder.AddComponentParameter(3, "Label", label);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Every input gets Immediate set to true; IconStart is added only when non-null.
    /// </summary>
    private static void AddInput(RenderTreeBuilder builder, int sequence, string value, EventCallback<string> valueChanged, string placeholder, string? iconStart, string style)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxInput>(0);
        builder.AddComponentParameter(1, "Value", value);
        builder.AddComponentParameter(2, "ValueChanged", valueChanged);
        builder.AddComponentParameter(3, "Immediate", true);
        builder.AddComponentParameter(4, "Placeholder", placeholder);
        if (iconStart != null)
            builder.AddComponentParameter(5, "IconStart", iconStart);
        builder.AddComponentParameter(6, "Style", style);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    // #endregion

    private record PresetScenario(string Id, string Label, string Icon, string Description);
    /// <summary>
    /// ShowLabel decides whether the label appears as button text and in the snippet. The label is
    /// always what LogAction records on a click.
    /// </summary>
    private record SlotButton(string Icon, string Label, ButtonAppearance Appearance, bool ShowLabel);
}
