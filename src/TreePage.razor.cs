/*
 * Builds a gallery page for the tree control by hand with RenderTreeBuilder: a header, then a
 * playground that gets a live preview, a set of example scenarios, a generated markup snippet and
 * inspector property groups. OnInitialized fills the inspector groups from the current field
 * values and creates the first snippet. Every inspector edit comes back through HandleUpdate,
 * which sets one field and rebuilds the snippet, and the next render passes both to the
 * playground. The main preview and the default scenario share one sample tree and one selection
 * handler. The three custom scenarios each hold their own copy of a deeper tree, so selecting in
 * one never changes another.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;
using static BrinoRex.Blazor.Components.SxTree;
using BrinoRex.Blazor.Models;
using BrinoRex.Workbench.Components;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxTree")]
public class TreePage : ComponentBase {
    /// <summary>
    /// Set only by OnSelect and read only in OnInitialized, which runs before any selection can
    /// happen, so the inspector always starts at "None"; later selections reach the inspector
    /// through OnSelect instead.
    /// </summary>
    private SxTreeItemData? _selectedItem;
    /// <summary>
    /// Normal is the mode UpdateSnippets leaves out of the snippet, so the starting snippet has no
    /// IndentMode attribute.
    /// </summary>
    private TreeIndentMode _indentMode = TreeIndentMode.Normal;
    private bool _showGuideLines = false;

    /// <summary>
    /// Each RenderFragment lambda builds its own frame sequence, so the nested builders can start
    /// their sequence numbers again at 0. Within one builder the numbers must stay fixed constants
    /// for Blazor's diffing to line up frames between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder) {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxTree 树形列表");
        builder.AddComponentParameter(2, "Description", "用于展示层级结构数据，支持展开与选中。");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(5, "Fill", true);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(section => {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "Fill", true);
            section.AddComponentParameter(2, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(3, "EnableSafeArea", false);
            section.AddAttribute(4, "ChildContent", (RenderFragment)(box => {
                box.OpenComponent<SxComponentPlayground>(0);
                box.AddComponentParameter(1, "ComponentName", "SxTree");
                box.AddComponentParameter(2, "Showcase", RenderShowcase);
                box.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                // These snippet and inspector values are read when this render runs, so
                // UpdateSnippets must have run before the render for the playground to show
                // current text.
                box.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(5, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(6, "CurrentCode", _currentCode);
                box.AddComponentParameter(7, "CodeLanguage", _codeLang);
                box.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
                // The callback is created with this page as receiver, so after HandleUpdate
                // returns, Blazor re-renders this page and the preview and snippet pick up the new
                // field values.
                box.AddComponentParameter(9, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Each PropertyItem.Value is a copy of its field at this moment. The only entry the page
    /// writes back to later is the read-only "selected" entry, which OnSelect updates.
    /// </summary>
    protected override void OnInitialized() {
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new()
            {
                // This group must stay first and "selected" must stay its first property, because
                // OnSelect writes to _inspectorGroups[0].Properties[0] by position.
                Title = "树配置",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "selected", Label = "当前选中", Type = PropertyType.Text, Value = _selectedItem?.Text ?? "None", IsReadOnly = true },
                    new() { Id = "indentMode", Label = "IndentMode", Type = PropertyType.Select, Value = _indentMode.ToString(), Options = Enum.GetNames<TreeIndentMode>().ToList() },
                    new() { Id = "showGuideLines", Label = "ShowGuideLines", Type = PropertyType.Boolean, Value = _showGuideLines },
                    new() { Id = "showHorizontalLines", Label = "ShowHorizontalLines", Type = PropertyType.Boolean, Value = _showHorizontalLines },
                    new() { Id = "indentWidth", Label = "IndentWidth", Type = PropertyType.Text, Value = _indentWidth, Hint = "CSS value, e.g. 2rem, 24px" },
                    new() { Id = "expandIcon", Label = "ExpandIcon", Type = PropertyType.Text, Value = _expandIcon, Hint = "Icon name, e.g. minus, angle-down" },
                    new() { Id = "collapseIcon", Label = "CollapseIcon", Type = PropertyType.Text, Value = _collapseIcon, Hint = "Icon name, e.g. plus, angle-right" },
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "id", Label = "Id", Type = PropertyType.Text, Value = _id },
                    new() { Id = "class", Label = "Class", Type = PropertyType.Text, Value = _class },
                    new() { Id = "style", Label = "Style", Type = PropertyType.Text, Value = _style },
                    new() { Id = "title", Label = "Title", Type = PropertyType.Text, Value = _title },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." },
                }
            }
        };
        // Fills _currentCode before the first render, so the code panel never starts empty.
        UpdateSnippets();
    }

    /// <summary>
    /// Matches args.Id against the Ids given in OnInitialized. Ids with no case, such as the
    /// read-only "selected" and "additionalAttributes", change nothing but still rebuild the
    /// snippet. A null value becomes an empty string, which later means "attribute left out".
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args) {
        switch (args.Id) {
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
            case "indentWidth": _indentWidth = args.Value?.ToString() ?? ""; break;
            case "indentMode":
                // The inspector options come from Enum.GetNames, so valid names parse. If parsing
                // fails, _indentMode keeps its old value instead of being reset.
                if (Enum.TryParse<TreeIndentMode>(args.Value?.ToString(), out var m)) _indentMode = m;
                break;
            case "showGuideLines":
                // Takes a real bool as is, or the strings "true" and "True". Any other string,
                // such as "TRUE" or "yes", or any other type, gives false.
                _showGuideLines = args.Value is bool b4 ? b4 : args.Value is string s4 && (s4 == "true" || s4 == "True");
                break;
            case "showHorizontalLines":
                _showHorizontalLines = args.Value is bool b5 ? b5 : args.Value is string s5 && (s5 == "true" || s5 == "True");
                break;
            case "expandIcon":
                _expandIcon = args.Value?.ToString() ?? "";
                break;
            case "collapseIcon":
                _collapseIcon = args.Value?.ToString() ?? "";
                break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// Clearing the whole _items tree first leaves exactly one node selected, and doing it before
    /// setting the flag keeps the new item from being cleared too. Both the main preview and the
    /// default scenario route here, since both render _items.
    /// </summary>
    private void OnSelect(SxTreeItemData item) {
        ClearSelection(_items);
        item.IsSelected = true;
        _selectedItem = item;
        // Written by position because _selectedItem is not read again after OnInitialized, so this
        // is the only way the inspector shows the new selection.
        _inspectorGroups[0].Properties[0].Value = item.Text;
        UpdateSnippets();
    }

    /// <summary>
    /// The deep-tree handlers only move the selection flag inside their own tree. They leave the
    /// inspector and the snippet alone.
    /// </summary>
    private void OnSelectDeep1(SxTreeItemData item) {
        ClearSelection(_deepItems1);
        item.IsSelected = true;
    }

    private void OnSelectDeep2(SxTreeItemData item) {
        ClearSelection(_deepItems2);
        item.IsSelected = true;
    }

    private void OnSelectDeep3(SxTreeItemData item) {
        ClearSelection(_deepItems3);
        item.IsSelected = true;
    }

    /// <summary>
    /// Goes through the tree depth-first: each node's flag is cleared, and then the same is done to
    /// its Children.
    /// </summary>
    private void ClearSelection(IEnumerable<SxTreeItemData> items) {
        foreach (var item in items) {
            item.IsSelected = false;
            ClearSelection(item.Children);
        }
    }

    /// <summary>
    /// An expression-bodied property, so each read gives a new fragment that reads the fields when
    /// it runs and shows their current values.
    /// </summary>
    private RenderFragment RenderBlazor => builder => {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.FillAnchor);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(artboard => {
            artboard.OpenElement(0, "div");
            artboard.AddAttribute(1, "class", "sx-tree-preview");
            artboard.OpenComponent<SxTree>(2);
            // Passes the same _items list the default scenario uses, so selecting in either one
            // changes the same node objects.
            artboard.AddComponentParameter(3, "Items", _items);
            artboard.AddComponentParameter(4, "OnSelectedChange", EventCallback.Factory.Create<SxTreeItemData>(this, OnSelect));
            artboard.AddComponentParameter(5, "IndentMode", _indentMode);
            artboard.AddComponentParameter(6, "ShowGuideLines", _showGuideLines);
            artboard.AddComponentParameter(7, "ShowHorizontalLines", _showHorizontalLines);
            // An empty inspector text becomes null here, so the tree gets no value at all instead
            // of an empty string.
            artboard.AddComponentParameter(8, "IndentWidth", string.IsNullOrEmpty(_indentWidth) ? null : _indentWidth);
            artboard.AddComponentParameter(9, "ExpandIcon", string.IsNullOrEmpty(_expandIcon) ? null : _expandIcon);
            artboard.AddComponentParameter(10, "CollapseIcon", string.IsNullOrEmpty(_collapseIcon) ? null : _collapseIcon);
            artboard.AddComponentParameter(11, "Id", _id);
            artboard.AddComponentParameter(12, "Class", _class);
            artboard.AddComponentParameter(13, "Style", _style);
            artboard.AddComponentParameter(14, "Title", _title);
            artboard.CloseComponent();
            artboard.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// All three scenario groups are built in one builder, so their sequence numbers go on from
    /// each other (0, 5, 10) instead of starting again.
    /// </summary>
    private RenderFragment RenderShowcase => builder => {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack => {
            stack.OpenComponent<WorkbenchScenarioGroup>(0);
            stack.AddComponentParameter(1, "Title", "默认用法");
            // The Effect fragments show live trees, while Code is fixed sample text that does not
            // follow the inspector state.
            stack.AddComponentParameter(2, "Effect", RenderDefault);
            stack.AddComponentParameter(3, "Code", _defaultCode);
            stack.AddComponentParameter(4, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(5);
            stack.AddComponentParameter(6, "Title", "选择模式");
            stack.AddComponentParameter(7, "Effect", RenderSelectionMode);
            stack.AddComponentParameter(8, "Code", _selectionModeCode);
            stack.AddComponentParameter(9, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(10);
            stack.AddComponentParameter(11, "Title", "自定义图标");
            stack.AddComponentParameter(12, "Effect", RenderCustomIcon);
            stack.AddComponentParameter(13, "Code", _customIconCode);
            stack.AddComponentParameter(14, "Language", "razor");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Sets no layout parameters, so this tree shows the control's defaults no matter what the
    /// inspector is set to.
    /// </summary>
    private RenderFragment RenderDefault => builder => {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-tree-preview");
        builder.OpenComponent<SxTree>(2);
        builder.AddComponentParameter(3, "Items", _items);
        builder.AddComponentParameter(4, "OnSelectedChange", EventCallback.Factory.Create<SxTreeItemData>(this, OnSelect));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Uses the same _items nodes but gives no OnSelectedChange, so this instance never calls a
    /// page handler.
    /// </summary>
    private RenderFragment RenderSelectionMode => builder => {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-tree-preview");
        builder.OpenComponent<SxTree>(2);
        builder.AddComponentParameter(3, "Items", _items);
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Static and builds a new list on every call. The three calls below give three separate trees,
    /// so selection and expansion in one scenario stay out of the others. The depth goes root, src,
    /// Components, then three files: four levels, enough to show guide lines and indentation.
    /// </summary>
    private static List<SxTreeItemData> MakeDeepItems() => new List<SxTreeItemData>
    {
        new()
        {
            Text = "项目根目录", Icon = "folder", IsExpanded = true,
            Children = new List<SxTreeItemData>
            {
                new()
                {
                    Text = "src", Icon = "folder", IsExpanded = true,
                    Children = new List<SxTreeItemData>
                    {
                        new() { Text = "Components", Icon = "folder-open", IsExpanded = true,
                            Children = new List<SxTreeItemData>
                            {
                                new() { Text = "Button.razor", Icon = "file-code" },
                                new() { Text = "Input.razor", Icon = "file-code" },
                                new() { Text = "Dialog.razor", Icon = "file-code" },
                            }
                        },
                        new() { Text = "Models", Icon = "folder-open" }
                    }
                },
                new()
                {
                    Text = "tests", Icon = "folder",
                    Children = new List<SxTreeItemData>
                    {
                        new() { Text = "UnitTests", Icon = "folder-open" }
                    }
                },
            }
        },
        new() { Text = "README.md", Icon = "file-lines" },
    };

    /// <summary>
    /// Shows three labelled trees, each with one fixed setting. The outer stacks use sequence
    /// numbers 0, 4 and 8 in the shared outer builder, while each inner builder starts again at 0.
    /// </summary>
    private RenderFragment RenderCustomIcon => builder => {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(outer => {
            outer.OpenComponent<SxStack>(0);
            outer.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
            outer.AddComponentParameter(2, "Gap", ControlSize.Medium);
            outer.AddAttribute(3, "ChildContent", (RenderFragment)(inner => {
                inner.OpenComponent<SxTypography>(0);
                inner.AddComponentParameter(1, "Variant", TypographyVariant.H4);
                inner.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(0, "连接线模式 (ShowGuideLines)")));
                inner.CloseComponent();
                inner.OpenElement(3, "div");
                inner.AddAttribute(4, "class", "sx-tree-preview");
                inner.OpenComponent<SxTree>(5);
                inner.AddComponentParameter(6, "Items", _deepItems1);
                // A fixed value, so this example does not follow the inspector's ShowGuideLines
                // toggle.
                inner.AddComponentParameter(7, "ShowGuideLines", true);
                inner.AddComponentParameter(8, "OnSelectedChange", EventCallback.Factory.Create<SxTreeItemData>(this, OnSelectDeep1));
                inner.CloseComponent();
                inner.CloseElement();
            }));
            outer.CloseComponent();

            outer.OpenComponent<SxStack>(4);
            outer.AddComponentParameter(5, "Orientation", StackOrientation.Vertical);
            outer.AddComponentParameter(6, "Gap", ControlSize.Medium);
            outer.AddAttribute(7, "ChildContent", (RenderFragment)(inner => {
                inner.OpenComponent<SxTypography>(0);
                inner.AddComponentParameter(1, "Variant", TypographyVariant.H4);
                inner.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(0, "扁平模式 (IndentMode=Flat)")));
                inner.CloseComponent();
                inner.OpenElement(3, "div");
                inner.AddAttribute(4, "class", "sx-tree-preview");
                inner.OpenComponent<SxTree>(5);
                inner.AddComponentParameter(6, "Items", _deepItems2);
                inner.AddComponentParameter(7, "IndentMode", TreeIndentMode.Flat);
                inner.AddComponentParameter(8, "OnSelectedChange", EventCallback.Factory.Create<SxTreeItemData>(this, OnSelectDeep2));
                inner.CloseComponent();
                inner.CloseElement();
            }));
            outer.CloseComponent();

            outer.OpenComponent<SxStack>(8);
            outer.AddComponentParameter(9, "Orientation", StackOrientation.Vertical);
            outer.AddComponentParameter(10, "Gap", ControlSize.Medium);
            outer.AddAttribute(11, "ChildContent", (RenderFragment)(inner => {
                inner.OpenComponent<SxTypography>(0);
                inner.AddComponentParameter(1, "Variant", TypographyVariant.H4);
                inner.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(0, "自定义缩进 (IndentWidth=2.5rem)")));
                inner.CloseComponent();
                inner.OpenElement(3, "div");
                inner.AddAttribute(4, "class", "sx-tree-preview");
                inner.OpenComponent<SxTree>(5);
                inner.AddComponentParameter(6, "Items", _deepItems3);
                // A literal CSS length given to IndentWidth, matching the label above and the
                // sample code in _customIconCode.
                inner.AddComponentParameter(7, "IndentWidth", "2.5rem");
                inner.AddComponentParameter(8, "OnSelectedChange", EventCallback.Factory.Create<SxTreeItemData>(this, OnSelectDeep3));
                inner.CloseComponent();
                inner.CloseElement();
            }));
            outer.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Writes each attribute only when its field differs from its default, in a fixed order with
    /// IndentWidth last. For example, with IndentMode Flat, guide lines on and everything else at
    /// default, the result is &lt;SxTree Items="_items" IndentMode="TreeIndentMode.Flat"
    /// ShowGuideLines="true" /&gt;.
    /// </summary>
    private void UpdateSnippets() {
        // The HTML preview is always set empty and the config preview to fixed text; only
        // _currentCode depends on the page state.
        _htmlSnippet = "";
        _configSnippet = "No additional config preview.";
        // User text is put into the attribute exactly as typed.
        var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var cls = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var style = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var title = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";
        var indentWidth = string.IsNullOrEmpty(_indentWidth) ? "" : $" IndentWidth=\"{_indentWidth}\"";
        var indentMode = _indentMode == TreeIndentMode.Normal ? "" : $" IndentMode=\"TreeIndentMode.{_indentMode}\"";
        var guideLines = _showGuideLines ? " ShowGuideLines=\"true\"" : "";
        // The logic is reversed here because horizontal lines start on (_showHorizontalLines is
        // true). The attribute is written only when they are turned off.
        var horizontal = !_showHorizontalLines ? " ShowHorizontalLines=\"false\"" : "";
        var expandIcon = string.IsNullOrEmpty(_expandIcon) ? "" : $" ExpandIcon=\"{_expandIcon}\"";
        var collapseIcon = string.IsNullOrEmpty(_collapseIcon) ? "" : $" CollapseIcon=\"{_collapseIcon}\"";
        _currentCode = $"<SxTree Items=\"_items\"{idAttr}{cls}{style}{title}{indentMode}{guideLines}{horizontal}{expandIcon}{collapseIcon}{indentWidth} />";
    }

    /// <summary>
    /// A readonly list, but its nodes can change: the selection handlers set IsSelected on them in
    /// place. The main preview, the default scenario and the selection-mode scenario all share it.
    /// </summary>
    private readonly List<SxTreeItemData> _items = new() {
        new() {
            Text = "src", Icon = "folder", IsExpanded = true,
            Children = new() {
                new() { Text = "BrinoRex.Core", Icon = "folder-open" },
                new() { Text = "BrinoRex.Blazor", Icon = "folder-open" },
                new() { Text = "BrinoRex.Tokens", Icon = "folder-open" },
            }
        },
        new() { 
            Text = "workbench", Icon = "folder",
            Children = new() {
                new() { Text = "BrinoRex.Workbench", Icon = "folder-open" }
            }
        },
        new() { Text = "README.md", Icon = "file-lines" }
    };

    /// <summary>
    /// An empty string means "not set": UpdateSnippets leaves the attribute out, and RenderBlazor
    /// passes null for IndentWidth, ExpandIcon and CollapseIcon.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    private string _indentWidth = "";
    /// <summary>
    /// Starts as true to match the inspector's first value and the snippet rule that writes this
    /// attribute only when it is false.
    /// </summary>
    private bool _showHorizontalLines = true;
    private string _expandIcon = "";
    private string _collapseIcon = "";
    /// <summary>
    /// Replaced in OnInitialized; the empty list only covers the time before that runs.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = new();
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    private string _codeLang = "razor";


    /// <summary>
    /// A verbatim string, with quotes written doubled. Trim drops the line break that follows @" so
    /// the snippet starts with the tag.
    /// </summary>
    private readonly string _defaultCode = @"
<SxTree Items=""_items"" OnSelectedChange=""OnSelect"" />".Trim();

    private readonly string _selectionModeCode = @"
<SxTree Items=""_items"" />".Trim();

    /// <summary>
    /// Sample code for the three custom scenarios; its attribute values match the literal
    /// parameters given in RenderCustomIcon.
    /// </summary>
    private readonly string _customIconCode = @"
@* 连接线模式 *@
<SxTree Items=""_items"" ShowGuideLines=""true"" />

@* 扁平模式（左侧色条表示层级） *@
<SxTree Items=""_items"" IndentMode=""TreeIndentMode.Flat"" />

@* 自定义缩进宽度 *@
<SxTree Items=""_items"" IndentWidth=""2.5rem"" />".Trim();

    /// <summary>
    /// Each field calls MakeDeepItems on its own, so the three scenario trees never share nodes,
    /// and each OnSelectDeep handler clears only its own tree.
    /// </summary>
    private readonly List<SxTreeItemData> _deepItems1 = MakeDeepItems();
    private readonly List<SxTreeItemData> _deepItems2 = MakeDeepItems();
    private readonly List<SxTreeItemData> _deepItems3 = MakeDeepItems();
}
