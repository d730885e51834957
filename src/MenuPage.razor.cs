/*
 * Renders a gallery page for the SxMenu control with a live, inspector-driven preview, a generated
 * example snippet, and a set of fixed showcase menus. BuildRenderTree hands two render fragments
 * and the snippet strings to SxComponentPlayground. Property edits come back through HandleUpdate,
 * which writes the backing fields and calls UpdateSnippets; the page then re-renders so both the
 * preview and the code text reflect the new values. Showcase menus keep their open state in one
 * dictionary keyed by string, and the programmatic demo feeds a ten-entry event log. Menu
 * references and the custom anchor element are captured during rendering and are only usable after
 * the first render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// Routable page component that builds its markup entirely in C# through RenderTreeBuilder instead
/// of Razor syntax.
/// </summary>
[Route("/components/SxMenu")]
public class MenuPage : ComponentBase
{
    /// <summary>
    /// Emitted as a valueless attribute on every div opened through OpenScopedElement, on the
    /// divider markup and on the custom anchor, so all of the page's own elements carry the same
    /// marker.
    /// </summary>
    private const string CssScope = "b-bvoy5bj3bx";
    /// <summary>
    /// Raw markup for a menu separator, built once from the scope attribute so it carries the same
    /// marker as the other page elements.
    /// </summary>
    private const string Divider = "<div class=\"sx-menu-divider\" " + CssScope + "></div>";

    /// <summary>
    /// Open state of the preview menu, bound both ways: passed as IsOpen and written back by
    /// IsOpenChanged, and also read for the trigger button's label.
    /// </summary>
    private bool _isOpen = false;
    private MenuPlacement _placement = MenuPlacement.Auto;
    private MenuAlignment _alignment = MenuAlignment.Start;
    private bool _showCheckedItems = false;
    private bool _useMenuService = true;

    /// <summary>
    /// Checked states for the preview menu's checkable items, each written back by that item's
    /// CheckedChanged callback.
    /// </summary>
    private bool? _checkedWifi = true;
    private bool? _checkedNotify = false;
    private bool? _checkedAutoSave = true;
    private bool? _checkedDarkMode = false;

    /// <summary>
    /// Each anchor id gets a fresh GUID in "N" format (32 hex digits, no dashes), so two instances
    /// of this page never produce the same DOM id for the menus to anchor to.
    /// </summary>
    private string _anchorId = $"menu-anchor-{Guid.NewGuid():N}";
    private string _programmaticAnchorId = $"prog-anchor-{Guid.NewGuid():N}";
    private string _customAnchorId = $"custom-anchor-{Guid.NewGuid():N}";

    /// <summary>
    /// Filled in by component reference capture after the first render and null before it, which is
    /// why every call site uses ?. with a Task.CompletedTask fallback.
    /// </summary>
    private SxMenu? _menu;
    private SxMenu? _programmaticMenu;
    private ElementReference _customAnchor;

    /// <summary>
    /// Built once in OnInitialized; the Value on each item is the field's value at that moment, and
    /// later edits arrive only through HandleUpdate.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _codeLang = "razor";
    
    /// <summary>
    /// Holds the most recent programmatic-menu events, newest first, capped at ten entries by
    /// LogEvent.
    /// </summary>
    private List<string> _eventLog = new();

    /// <summary>
    /// Checked states for the showcase checkbox panel, kept apart from the preview's fields so
    /// toggling one panel never changes the other.
    /// </summary>
    private bool? _scWifi = true;
    private bool? _scNotify = false;
    private bool? _scPreview = true;
    private bool? _scAutoSave = true;
    private bool? _scSpellCheck = true;
    private bool? _scDarkMode = false;

    /// <summary>
    /// Open state for every showcase menu, keyed by strings such as "placement-TopStart", "auto-1"
    /// or "programmatic"; a missing key counts as closed.
    /// </summary>
    private Dictionary<string, bool> _showcaseMenus = new();
    /// <summary>
    /// Flips the stored state for menuId; a key seen for the first time becomes true, so the first
    /// click on any showcase button opens its menu.
    /// </summary>
    private void ToggleShowcaseMenu(string menuId)
    {
        if (_showcaseMenus.ContainsKey(menuId))
        {
            _showcaseMenus[menuId] = !_showcaseMenus[menuId];
        }
        else
        {
            _showcaseMenus[menuId] = true;
        }
        StateHasChanged();
    }

    /// <summary>
    /// Receives the state a menu reports through IsOpenChanged (for example when it closes itself
    /// on Escape or an outside click), keeping the dictionary in step with the menu.
    /// </summary>
    private void UpdateShowcaseMenu(string menuId, bool isOpen)
    {
        _showcaseMenus[menuId] = isOpen;
        StateHasChanged();
    }

    // Generic parameters for Sx components
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Lays out header, section and page box, then hands the preview and showcase fragments plus
    /// the current snippet strings to the playground; each nested RenderFragment has its own
    /// sequence numbers starting at 0.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxMenu (基础菜单)");
        builder.AddComponentParameter(2, "Description", "纯净的菜单弹出容器，支持 ESC 退出、遮罩关闭及快捷键显示。常用于自定义触发场景。");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(5, "Fill", true);
        // The section's content is a lambda with its own builder, so its sequence numbers do not
        // clash with those of the outer builder.
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "Fill", true);
            section.AddComponentParameter(2, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(3, "EnableSafeArea", false);
            section.AddAttribute(4, "ChildContent", (RenderFragment)(box =>
            {
                // The snippet fields are read at render time, so values rebuilt by UpdateSnippets
                // reach the playground on the next render.
                box.OpenComponent<SxComponentPlayground>(0);
                box.AddComponentParameter(1, "ComponentName", "SxMenu");
                box.AddComponentParameter(2, "Showcase", RenderShowcase);
                box.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(5, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(6, "CurrentCode", _currentCode);
                box.AddComponentParameter(7, "CodeLanguage", _codeLang);
                box.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
                // An EventCallback created with this as receiver makes the page re-render after
                // HandleUpdate returns, which is how inspector edits reach the preview.
                box.AddComponentParameter(9, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds the inspector groups from the current field values, then generates the first snippet
    /// before the first render.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "状态控制",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "isOpen", Label = "是否打开", Type = SxPropertyInspector.PropertyType.Boolean, Value = _isOpen }
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "位置配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { 
                        // The options are the enum's own names, so any choice made in the
                        // inspector parses back in HandleUpdate.
                        Id = "placement", 
                        Label = "弹出位置", 
                        Type = SxPropertyInspector.PropertyType.Enum, 
                        Value = _placement.ToString(),
                        Options = Enum.GetNames<MenuPlacement>().ToList()
                    },
                    new() { 
                        Id = "alignment", 
                        Label = "对齐方式", 
                        Type = SxPropertyInspector.PropertyType.Enum, 
                        Value = _alignment.ToString(),
                        Options = Enum.GetNames<MenuAlignment>().ToList()
                    }
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "菜单项特性",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { 
                        Id = "showCheckedItems", 
                        Label = "显示可选中菜单项", 
                        Type = SxPropertyInspector.PropertyType.Boolean, 
                        Value = _showCheckedItems 
                    }
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "高级选项",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { 
                        // Starts as true, matching the field's default, so the snippet omits
                        // UseMenuService until this is switched off.
                        Id = "useMenuService", 
                        Label = "使用 MenuService", 
                        Type = SxPropertyInspector.PropertyType.Boolean, 
                        Value = _useMenuService 
                    }
                }
            },
            new SxPropertyInspector.PropertyResultGroup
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

        // Without this call the snippet strings would stay empty until the first property edit.
        UpdateSnippets();
    }

    /// <summary>
    /// Writes the selected item's Text, Id and Value to the event log; used by both the preview
    /// menu and the programmatic menu.
    /// </summary>
    private void HandleMenuChanged(MenuChangeEventArgs args)
    {
        LogEvent($"菜单项选择: {args.Text} (ID: {args.Id}, Value: {args.Value})");
    }

    /// <summary>
    /// Adds a timestamped entry and requests a re-render so the log panel shows it straight away.
    /// </summary>
    private void LogEvent(string msg)
    {
        // Inserting at index 0 keeps the list newest first.
        _eventLog.Insert(0, $"{DateTime.Now:HH:mm:ss} - {msg}");
        // Each call adds exactly one entry, so removing index 10 (the oldest) whenever the count
        // reaches 11 holds the list at ten.
        if (_eventLog.Count > 10) _eventLog.RemoveAt(10);
        StateHasChanged();
    }

    /// <summary>
    /// Maps an inspector property id to its backing field, then rebuilds the snippets; ids with no
    /// case, such as the read-only additionalAttributes, change nothing but still trigger the
    /// rebuild.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "isOpen":
                // Boolean values arrive as object; a null value falls back to false before the
                // unboxing cast.
                _isOpen = (bool)(args.Value ?? false);
                break;
            case "placement":
                // A null value falls back to the enum's default name; Enum.Parse throws on a name
                // the enum does not define.
                _placement = Enum.Parse<MenuPlacement>(args.Value?.ToString() ?? "Auto");
                break;
            case "alignment":
                _alignment = Enum.Parse<MenuAlignment>(args.Value?.ToString() ?? "Start");
                break;
            case "showCheckedItems":
                _showCheckedItems = (bool)(args.Value ?? false);
                break;
            case "useMenuService":
                // The null fallback here is true, matching the field's initial value rather than
                // the false used by the other booleans.
                _useMenuService = (bool)(args.Value ?? true);
                break;
            case "id":
                _id = args.Value?.ToString() ?? "";
                break;
            case "class":
                _class = args.Value?.ToString() ?? "";
                break;
            case "style":
                _style = args.Value?.ToString() ?? "";
                break;
            case "title":
                _title = args.Value?.ToString() ?? "";
                break;
        }
        // Runs after every case, so the code text never lags behind the preview.
        UpdateSnippets();
    }

    /// <summary>
    /// Builds the example Razor markup from the current field values; attributes still at their
    /// default value are left out, so the snippet shows only what was changed.
    /// </summary>
    private void UpdateSnippets()
    {
        // Example: placement BottomStart with alignment Start gives "
        // Placement=\"MenuPlacement.BottomStart\"" and an empty alignment string, because Start is
        // the default.
        string placementStr = _placement != MenuPlacement.Auto ? $" Placement=\"MenuPlacement.{_placement}\"" : "";
        string alignmentStr = _alignment != MenuAlignment.Start ? $" Alignment=\"MenuAlignment.{_alignment}\"" : "";
        string useMenuServiceStr = !_useMenuService ? $" UseMenuService=\"false\"" : "";
        
        // Generic Attributes
        string idSnippet = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        // Empty or null strings drop the attribute entirely, so an unset Class adds nothing to the
        // tag.
        string classSnippet = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        string styleSnippet = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        string titleSnippet = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";
        
        // Chooses the item markup by the same flag that switches the preview's items between
        // checkable and plain entries.
        string itemsStr = _showCheckedItems 
            ? "    <SxMenuItem Text=\"Wi-Fi\" Icon=\"wifi\" Checked=\"@_checkedWifi\" />\n" +
              "    <SxMenuItem Text=\"通知\" Icon=\"bell\" Checked=\"@_checkedNotify\" />\n" +
              "    <div class=\"sx-menu-divider\"></div>\n" +
              "    <SxMenuItem Text=\"自动保存\" Checked=\"@_checkedAutoSave\" />\n" +
              "    <SxMenuItem Text=\"深色模式\" Checked=\"@_checkedDarkMode\" />"
            : "    <SxMenuItem Text=\"新建文件\" Icon=\"file-plus\" Shortcut=\"Ctrl+N\" Value=\"new_file\" />\n" +
              "    <SxMenuItem Text=\"打开项目\" Icon=\"folder-open\" Shortcut=\"Ctrl+O\" Value=\"open_project\" />\n" +
              "    <div class=\"sx-menu-divider\"></div>\n" +
              "    <SxMenuItem Text=\"全局搜索\" Icon=\"magnifying-glass\" Shortcut=\"Ctrl+Shift+F\" Value=\"search\" />\n" +
              "    <SxMenuItem Text=\"退出\" Icon=\"xmark\" OnClick=\"@(() => _menu?.Close())\" />";

        // Optional attributes are appended in a fixed order after AnchorId on the opening tag, and
        // the item lines are placed between the opening and closing tags.
        _currentCode = $"<SxMenu IsOpen=\"@_isOpen\"\n" +
                       $"              IsOpenChanged=\"@((v) => _isOpen = v)\"\n" +
                       $"              OnMenuChanged=\"@HandleMenuChanged\"\n" +
                       $"              AnchorId=\"@_anchorId\"{placementStr}{alignmentStr}{useMenuServiceStr}{idSnippet}{classSnippet}{styleSnippet}{titleSnippet}>\n" +
                       $"{itemsStr}\n" +
                       $"</SxMenu>";
        
        // These two previews are fixed text for this control and do not depend on any field.
        _htmlSnippet = "<!-- HTML preview not available for SxMenu -->";
        _configSnippet = "No additional config preview.";
    }

    /// <summary>
    /// Opens a div and adds the class and the scope marker, using sequence, sequence+1 and
    /// sequence+2; callers must leave those three numbers free and close the element themselves.
    /// Example: a call with 10 uses 10 to 12, so the next frame starts at 13.
    /// </summary>
    private static void OpenScopedElement(RenderTreeBuilder builder, int sequence, string className)
    {
        builder.OpenElement(sequence, "div");
        builder.AddAttribute(sequence + 1, "class", className);
        // The two-argument AddAttribute adds an attribute without a value.
        builder.AddAttribute(sequence + 2, CssScope);
    }

    /// <summary>
    /// Wraps the heading in a region, so the caller spends only one sequence number and the inner
    /// numbers can restart at 0.
    /// </summary>
    private static void RenderHeading(RenderTreeBuilder builder, int sequence, string text)
    {
        // Regions give each helper call its own sequence space, so one helper can be called many
        // times in the same fragment without number clashes.
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxTypography>(0);
        builder.AddComponentParameter(1, "Variant", TypographyVariant.H6);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(content => content.AddContent(0, text)));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Like RenderHeading, but as a caption with a CSS class that callers can override, for example
    /// for the log title.
    /// </summary>
    private static void RenderCaption(RenderTreeBuilder builder, int sequence, string text, string className = "sx-menu-caption")
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxTypography>(0);
        builder.AddComponentParameter(1, "Variant", TypographyVariant.Caption);
        builder.AddComponentParameter(2, "Class", className);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(content => content.AddContent(0, text)));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Renders one SxMenuItem in its own region; each optional parameter is added only when given,
    /// and keeps its fixed sequence number whether or not the others are present.
    /// </summary>
    private static void RenderMenuItem(RenderTreeBuilder builder, int sequence, string text, string? icon = null, string? shortcut = null, object? value = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxMenuItem>(0);
        builder.AddComponentParameter(1, "Text", text);
        // Skipping a null parameter leaves the component's own default in place instead of setting
        // it explicitly to null.
        if (icon != null) builder.AddComponentParameter(2, "Icon", icon);
        if (shortcut != null) builder.AddComponentParameter(3, "Shortcut", shortcut);
        if (value != null) builder.AddComponentParameter(4, "Value", value);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Renders a checkable item whose state lives in a page field: isChecked is read at render time
    /// and setChecked writes the new value back. Not static, because the callback needs this as
    /// receiver so the page re-renders after the write.
    /// </summary>
    private void RenderCheckedItem(RenderTreeBuilder builder, int sequence, string text, string? icon, bool? isChecked, Action<bool?> setChecked)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxMenuItem>(0);
        builder.AddComponentParameter(1, "Text", text);
        if (icon != null) builder.AddComponentParameter(2, "Icon", icon);
        builder.AddComponentParameter(3, "Checked", isChecked);
        // Without this write-back the next render would pass the old isChecked again and the
        // item's state would revert.
        builder.AddComponentParameter(4, "CheckedChanged", EventCallback.Factory.Create<bool?>(this, setChecked));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// The live preview: a trigger button and an SxMenu inside one anchor div, with every menu
    /// parameter taken from the fields the inspector edits.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Adaptive);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(artboard =>
        {
            OpenScopedElement(artboard, 0, "sx-menu-anchor");
            artboard.OpenComponent<SxButton>(3);
            artboard.AddComponentParameter(4, "Id", _anchorId);
            // Toggles through the captured component; before the first render has finished _menu
            // is null and the click only completes an empty task.
            artboard.AddComponentParameter(5, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _menu?.Toggle() ?? Task.CompletedTask));
            artboard.AddAttribute(6, "ChildContent", (RenderFragment)(label =>
            {
                label.AddContent(0, "点击操控菜单 (");
                // The label reads _isOpen, which the menu updates through IsOpenChanged, so the
                // text follows the menu's actual state.
                label.AddContent(1, _isOpen ? "关闭" : "打开");
                label.AddContent(2, ")");
            }));
            artboard.CloseComponent();

            // All component parameters use their own sequence numbers in the same order on every
            // render, so the diff can match each one to the previous render.
            artboard.OpenComponent<SxMenu>(7);
            artboard.AddComponentParameter(8, "OnMenuChanged", EventCallback.Factory.Create<MenuChangeEventArgs>(this, HandleMenuChanged));
            artboard.AddComponentParameter(9, "AnchorId", _anchorId);
            artboard.AddComponentParameter(10, "Placement", _placement);
            artboard.AddComponentParameter(11, "Alignment", _alignment);
            artboard.AddComponentParameter(12, "UseMenuService", _useMenuService);
            artboard.AddComponentParameter(13, "Id", _id);
            artboard.AddComponentParameter(14, "Class", _class);
            artboard.AddComponentParameter(15, "Style", _style);
            artboard.AddComponentParameter(16, "Title", _title);
            artboard.AddComponentParameter(17, "IsOpen", _isOpen);
            // Keeps _isOpen in step when the menu opens or closes itself; because the callback
            // re-renders the page, the button label updates too.
            artboard.AddComponentParameter(18, "IsOpenChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { _isOpen = value; }));
            artboard.AddAttribute(19, "ChildContent", (RenderFragment)(items =>
            {
                // The two branches use different sequence numbers (0 to 4 versus 5 to 12), so
                // switching the flag replaces the items instead of trying to match unrelated
                // frames.
                if (_showCheckedItems)
                {
                    RenderCheckedItem(items, 0, "Wi-Fi", "wifi", _checkedWifi, value => _checkedWifi = value);
                    RenderCheckedItem(items, 1, "通知", "bell", _checkedNotify, value => _checkedNotify = value);
                    items.AddMarkupContent(2, Divider);
                    RenderCheckedItem(items, 3, "自动保存", null, _checkedAutoSave, value => _checkedAutoSave = value);
                    RenderCheckedItem(items, 4, "深色模式", null, _checkedDarkMode, value => _checkedDarkMode = value);
                }
                else
                {
                    // The fourth argument becomes the item's Value, which HandleMenuChanged
                    // reports in the log.
                    RenderMenuItem(items, 5, "新建文件", "file-plus", "Ctrl+N", "new_file");
                    RenderMenuItem(items, 6, "打开项目", "folder-open", "Ctrl+O", "open_project");
                    items.AddMarkupContent(7, Divider);
                    RenderMenuItem(items, 8, "全局搜索", "magnifying-glass", "Ctrl+Shift+F", "search");
                    items.OpenComponent<SxMenuItem>(9);
                    items.AddComponentParameter(10, "Text", "退出");
                    items.AddComponentParameter(11, "Icon", "xmark");
                    // This item closes the menu from its own click handler through the captured
                    // reference instead of passing a Value.
                    items.AddComponentParameter(12, "OnClick", EventCallback.Factory.Create(this, () => _menu?.Close() ?? Task.CompletedTask));
                    items.CloseComponent();
                }
            }));
            // Added after all of the menu's parameters; the reference becomes available to the
            // click handlers only after this render.
            artboard.AddComponentReferenceCapture(20, component => _menu = component as SxMenu);
            artboard.CloseComponent();
            artboard.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Static demos, each in a section div: item styles, checked states, placements, alignments,
    /// Auto placement, programmatic control with the event log, and anchoring by ElementReference.
    /// Section sequence bases (0, 10, 30, 50, and so on) leave room for each helper's three
    /// numbers.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        // Outer wrapper, closed by the last CloseElement of this fragment.
        OpenScopedElement(builder, 0, "menu-showcase");

        // Basic Items
        OpenScopedElement(builder, 10, "showcase-section");
        // The items here are rendered straight into a panel div, not into an SxMenu, so they are
        // always visible.
        RenderHeading(builder, 13, "菜单项功能展示");
        OpenScopedElement(builder, 14, "sx-menu-panel");
        RenderMenuItem(builder, 17, "启用快捷键", "keyboard", "Alt+K");
        RenderMenuItem(builder, 18, "仅文字项");
        builder.OpenComponent<SxMenuItem>(19);
        builder.AddComponentParameter(20, "Text", "禁用项");
        builder.AddComponentParameter(21, "Icon", "ban");
        builder.AddComponentParameter(22, "Disabled", true);
        builder.CloseComponent();
        builder.AddMarkupContent(23, Divider);
        builder.OpenComponent<SxMenuItem>(24);
        builder.AddComponentParameter(25, "Text", "危险操作");
        builder.AddComponentParameter(26, "Icon", "trash");
        builder.AddComponentParameter(27, "Class", "sx-menu-item-danger");
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        // Checkbox Items
        OpenScopedElement(builder, 30, "showcase-section");
        RenderHeading(builder, 33, "选中状态 (Checked)");
        RenderCaption(builder, 34, "有图标时显示为高亮背景（类似 Toggle），无图标时显示为复选框。");
        OpenScopedElement(builder, 35, "sx-menu-panel");
        RenderCheckedItem(builder, 38, "Wi-Fi", "wifi", _scWifi, value => _scWifi = value);
        RenderCheckedItem(builder, 39, "通知", "bell", _scNotify, value => _scNotify = value);
        RenderCheckedItem(builder, 40, "预览", "eye", _scPreview, value => _scPreview = value);
        builder.AddMarkupContent(41, Divider);
        RenderCheckedItem(builder, 42, "自动保存", null, _scAutoSave, value => _scAutoSave = value);
        RenderCheckedItem(builder, 43, "拼写检查", null, _scSpellCheck, value => _scSpellCheck = value);
        RenderCheckedItem(builder, 44, "深色模式", null, _scDarkMode, value => _scDarkMode = value);
        builder.CloseElement();
        builder.CloseElement();

        // Placement Showcase
        OpenScopedElement(builder, 50, "showcase-section");
        RenderHeading(builder, 53, "不同弹出位置");
        RenderCaption(builder, 54, "点击按钮查看不同位置的菜单弹出效果。");
        OpenScopedElement(builder, 55, "showcase-grid");
        // Every iteration reuses the same sequence numbers, which RenderTreeBuilder allows inside
        // a loop; the four placements stay in the same order on every render.
        foreach (var placement in new[] { MenuPlacement.TopStart, MenuPlacement.BottomStart, MenuPlacement.LeftStart, MenuPlacement.RightStart })
        {
            // Example: TopStart gives the dictionary key "placement-TopStart" and the button id
            // "anchor-placement-TopStart", which the menu uses as its AnchorId.
            var key = $"placement-{placement}";
            var anchorId = $"anchor-{key}";
            OpenScopedElement(builder, 58, "showcase-item sx-menu-anchor");
            builder.OpenComponent<SxButton>(61);
            builder.AddComponentParameter(62, "Id", anchorId);
            // A foreach variable is a new variable on each iteration, so each lambda keeps its own
            // key rather than the last one.
            builder.AddComponentParameter(63, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ToggleShowcaseMenu(key)));
            builder.AddAttribute(64, "ChildContent", (RenderFragment)(label =>
            {
                label.AddContent(0, placement);
                label.AddContent(1, " 弹出");
            }));
            builder.CloseComponent();
            builder.OpenComponent<SxMenu>(65);
            // A key not yet in the dictionary counts as closed, so every showcase menu starts
            // closed.
            builder.AddComponentParameter(66, "IsOpen", _showcaseMenus.ContainsKey(key) && _showcaseMenus[key]);
            builder.AddComponentParameter(67, "IsOpenChanged", EventCallback.Factory.Create<bool>(this, (bool v) => UpdateShowcaseMenu(key, v)));
            builder.AddComponentParameter(68, "AnchorId", anchorId);
            builder.AddComponentParameter(69, "Placement", placement);
            builder.AddAttribute(70, "ChildContent", (RenderFragment)(items =>
            {
                RenderMenuItem(items, 0, "选项 1");
                RenderMenuItem(items, 1, "选项 2");
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        // Alignment Showcase
        OpenScopedElement(builder, 75, "showcase-section");
        RenderHeading(builder, 78, "不同对齐方式");
        RenderCaption(builder, 79, "菜单相对于触发按钮的对齐方式。");
        OpenScopedElement(builder, 80, "showcase-row");
        // Iterates over every value the enum defines, so a new alignment value gets its own button
        // with no change here.
        foreach (var alignment in Enum.GetValues<MenuAlignment>())
        {
            var key = $"alignment-{alignment}";
            var anchorId = $"anchor-{key}";
            OpenScopedElement(builder, 83, "sx-menu-anchor");
            builder.OpenComponent<SxButton>(86);
            builder.AddComponentParameter(87, "Id", anchorId);
            builder.AddComponentParameter(88, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ToggleShowcaseMenu(key)));
            builder.AddAttribute(89, "ChildContent", (RenderFragment)(label =>
            {
                label.AddContent(0, alignment);
                label.AddContent(1, " 对齐");
            }));
            builder.CloseComponent();
            builder.OpenComponent<SxMenu>(90);
            builder.AddComponentParameter(91, "IsOpen", _showcaseMenus.ContainsKey(key) && _showcaseMenus[key]);
            builder.AddComponentParameter(92, "IsOpenChanged", EventCallback.Factory.Create<bool>(this, (bool v) => UpdateShowcaseMenu(key, v)));
            builder.AddComponentParameter(93, "AnchorId", anchorId);
            // Placement is fixed so that only the alignment differs between the buttons.
            builder.AddComponentParameter(94, "Placement", MenuPlacement.BottomStart);
            builder.AddComponentParameter(95, "Alignment", alignment);
            builder.AddAttribute(96, "ChildContent", (RenderFragment)(items =>
            {
                RenderMenuItem(items, 0, "选项 1");
                RenderMenuItem(items, 1, "选项 2");
                RenderMenuItem(items, 2, "选项 3");
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        // Auto Placement Showcase
        OpenScopedElement(builder, 100, "showcase-section");
        RenderHeading(builder, 103, "自动定位（Auto）");
        RenderCaption(builder, 104, "当空间不足时，菜单会自动调整弹出方向，避免被切掉。");
        OpenScopedElement(builder, 105, "sx-menu-row");
        OpenScopedElement(builder, 108, "sx-menu-anchor");
        builder.OpenComponent<SxButton>(111);
        builder.AddComponentParameter(112, "Id", "auto-anchor-1");
        builder.AddComponentParameter(113, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ToggleShowcaseMenu("auto-1")));
        builder.AddAttribute(114, "ChildContent", (RenderFragment)(label => label.AddContent(0, "靠近边缘的菜单")));
        builder.CloseComponent();
        builder.OpenComponent<SxMenu>(115);
        // This demo uses the fixed key "auto-1" and the fixed anchor id "auto-anchor-1".
        builder.AddComponentParameter(116, "IsOpen", _showcaseMenus.ContainsKey("auto-1") && _showcaseMenus["auto-1"]);
        builder.AddComponentParameter(117, "IsOpenChanged", EventCallback.Factory.Create<bool>(this, (bool v) => UpdateShowcaseMenu("auto-1", v)));
        builder.AddComponentParameter(118, "AnchorId", "auto-anchor-1");
        builder.AddComponentParameter(119, "Placement", MenuPlacement.Auto);
        builder.AddAttribute(120, "ChildContent", (RenderFragment)(items =>
        {
            RenderMenuItem(items, 0, "自动调整方向");
            RenderMenuItem(items, 1, "避免被切掉");
        }));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Programmatic Control
        OpenScopedElement(builder, 130, "showcase-section");
        RenderHeading(builder, 133, "手动编程控制与事件");
        RenderCaption(builder, 134, "通过代码调用 Open() / Close() / Toggle() 方法控制菜单。");
        OpenScopedElement(builder, 135, "sx-menu-log-layout");
        OpenScopedElement(builder, 138, "sx-menu-flex");
        OpenScopedElement(builder, 141, "sx-menu-button-row sx-menu-anchor");
        builder.OpenComponent<SxButton>(144);
        builder.AddComponentParameter(145, "Id", _programmaticAnchorId);
        builder.AddComponentParameter(146, "Appearance", ButtonAppearance.Outline);
        // This button is also the menu's anchor; it and the Toggle() button both call Toggle on
        // the reference captured below.
        builder.AddComponentParameter(147, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _programmaticMenu?.Toggle() ?? Task.CompletedTask));
        builder.AddAttribute(148, "ChildContent", (RenderFragment)(label => label.AddContent(0, "点击弹出菜单")));
        builder.CloseComponent();
        builder.OpenComponent<SxButton>(149);
        // Open, Close and Toggle change the menu's state from code; the change returns through
        // IsOpenChanged, which is where the log entry is written.
        builder.AddComponentParameter(150, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _programmaticMenu?.Open() ?? Task.CompletedTask));
        builder.AddAttribute(151, "ChildContent", (RenderFragment)(label => label.AddContent(0, "Open()")));
        builder.CloseComponent();
        builder.OpenComponent<SxButton>(152);
        builder.AddComponentParameter(153, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _programmaticMenu?.Close() ?? Task.CompletedTask));
        builder.AddAttribute(154, "ChildContent", (RenderFragment)(label => label.AddContent(0, "Close()")));
        builder.CloseComponent();
        builder.OpenComponent<SxButton>(155);
        builder.AddComponentParameter(156, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _programmaticMenu?.Toggle() ?? Task.CompletedTask));
        builder.AddAttribute(157, "ChildContent", (RenderFragment)(label => label.AddContent(0, "Toggle()")));
        builder.CloseComponent();
        builder.OpenComponent<SxMenu>(158);
        builder.AddComponentParameter(159, "IsOpen", _showcaseMenus.ContainsKey("programmatic") && _showcaseMenus["programmatic"]);
        // Stores the new state and also logs it, so opening or closing from a button, a menu item
        // or Escape all show up in the log.
        builder.AddComponentParameter(160, "IsOpenChanged", EventCallback.Factory.Create<bool>(this, (bool v) => { UpdateShowcaseMenu("programmatic", v); LogEvent(v ? "菜单已打开 (OnOpen)" : "菜单已关闭 (OnClose)"); }));
        builder.AddComponentParameter(161, "OnMenuChanged", EventCallback.Factory.Create<MenuChangeEventArgs>(this, HandleMenuChanged));
        builder.AddComponentParameter(162, "AnchorId", _programmaticAnchorId);
        builder.AddComponentParameter(163, "Placement", MenuPlacement.BottomStart);
        builder.AddAttribute(164, "ChildContent", (RenderFragment)(items =>
        {
            RenderMenuItem(items, 0, "剪切", "scissors", "Ctrl+X", "cut");
            RenderMenuItem(items, 1, "复制", "copy", "Ctrl+C", "copy");
            RenderMenuItem(items, 2, "粘贴", "paste", "Ctrl+V", "paste");
        }));
        builder.AddComponentReferenceCapture(165, component => _programmaticMenu = component as SxMenu);
        builder.CloseComponent();
        builder.CloseElement();
        OpenScopedElement(builder, 170, "sx-menu-log");
        RenderCaption(builder, 173, "事件日志 (最近 10 条):", "sx-menu-log-title");
        // Rendered newest first, as LogEvent stores the entries; all entries share the same
        // sequence numbers because they come from a loop.
        foreach (var log in _eventLog)
        {
            OpenScopedElement(builder, 174, "sx-menu-log-item");
            builder.AddContent(177, log);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Custom AnchorElement
        OpenScopedElement(builder, 180, "showcase-section");
        RenderHeading(builder, 183, "使用 ElementReference 锚定");
        RenderCaption(builder, 184, "通过 AnchorElement 参数将菜单锚定到指定的 DOM 元素。");
        OpenScopedElement(builder, 185, "sx-menu-flex");
        builder.OpenElement(188, "div");
        builder.AddAttribute(189, "id", _customAnchorId);
        builder.AddAttribute(190, "class", "sx-menu-custom-anchor");
        builder.AddAttribute(191, CssScope);
        // The reference is assigned once the element is rendered, so the first render passes a
        // default ElementReference to the menu below.
        builder.AddElementReferenceCapture(192, element => _customAnchor = element);
        builder.AddContent(193, "我是自定义锚点");
        builder.CloseElement();
        builder.OpenComponent<SxButton>(194);
        builder.AddComponentParameter(195, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ToggleShowcaseMenu("custom-anchor")));
        builder.AddComponentParameter(196, "Class", "sx-menu-anchor-button");
        builder.AddAttribute(197, "ChildContent", (RenderFragment)(label => label.AddContent(0, "在该锚点弹出")));
        builder.CloseComponent();
        builder.OpenComponent<SxMenu>(199);
        builder.AddComponentParameter(200, "IsOpen", _showcaseMenus.ContainsKey("custom-anchor") && _showcaseMenus["custom-anchor"]);
        builder.AddComponentParameter(201, "IsOpenChanged", EventCallback.Factory.Create<bool>(this, (bool v) => UpdateShowcaseMenu("custom-anchor", v)));
        // The opening click re-renders the page, so by the time the menu is open this passes the
        // captured element rather than the default value.
        builder.AddComponentParameter(202, "AnchorElement", _customAnchor);
        builder.AddComponentParameter(203, "Placement", MenuPlacement.RightStart);
        builder.AddAttribute(204, "ChildContent", (RenderFragment)(items =>
        {
            RenderMenuItem(items, 0, "通过 ElementReference 定位", "location-crosshairs");
            RenderMenuItem(items, 1, "右侧弹出", "arrow-right");
        }));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    };
}
