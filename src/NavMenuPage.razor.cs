/*
 * Builds a gallery page for the SxNavMenu component entirely in code: a page header, then a
 * playground that hosts three fixed examples, a live preview and a property inspector. About sixty
 * private fields hold the settings of the menu, of one editable group and of one editable link.
 * Those fields feed both the live preview in RenderBlazor and the markup text built by
 * UpdateSnippets. OnInitialized builds the inspector item list from the fields' starting values
 * and then builds the first snippets, so the first render already has code to show. Each inspector
 * edit reaches HandleUpdate, which writes one field and rebuilds the snippets. Because that
 * callback is bound to this component, Blazor then re-renders it, and both the preview and the
 * code follow the new value.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Models;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages
{
    /// <summary>
    /// The page answers the route /components/SxNavMenu and overrides BuildRenderTree directly, so
    /// all rendering for the page, including the nested preview trees, lives in this class.
    /// </summary>
    [Route("/components/SxNavMenu")]
    public class NavMenuPage : ComponentBase
    {
        /// <summary>
        /// Menu-level settings. All of them are passed to the live SxNavMenu in RenderBlazor, and
        /// some of them are written into the generated code by UpdateSnippets. The starting values
        /// here become the first values the inspector shows.
        /// </summary>
        private Orientation _orientation = Orientation.Vertical;
        private bool _collapsible = true;
        private bool _expanded = true;
        /// <summary>
        /// Null means no width. UpdateSnippets writes a Width attribute only when a value is
        /// present. The inspector shows null as 0, and NormalizeWidth turns a 0 or negative entry
        /// back into null, so 240 stays 240 while 0 clears it.
        /// </summary>
        private int? _width = 240;
        private bool _showIndentLine = true;
        /// <summary>
        /// Holds any CSS length exactly as typed. When it is blank or whitespace, the IndentWidth
        /// attribute is left out of the generated code, but the preview still receives the string.
        /// </summary>
        private string _indentWidth = "";
        /// <summary>
        /// MaxTextLines shows in the generated code only when TextOverflow is Wrap and the count
        /// differs from 2. HandleUpdate clamps the count to at least 1.
        /// </summary>
        private NavMenuTextOverflow _textOverflow = NavMenuTextOverflow.Truncate;
        private int _maxTextLines = 2;
        /// <summary>
        /// Disabled and Loading for the menu start false, and each is written to the generated code
        /// only when it is true.
        /// </summary>
        private bool _disabled;
        private bool _loading;
        private string _title = "";
        private string _id = "";
        private string _class = "";
        private string _style = "";
        /// <summary>
        /// Null until it is edited. HandleUpdate stores the converted number, so an entry of 0
        /// stays 0 instead of going back to null the way the width fields do.
        /// </summary>
        private int? _tabIndex = null;
        private string _accessKey = "";

        /// <summary>
        /// These three menu flags start false and change only through the inspector. Each appears
        /// in the generated code only when it is true.
        /// </summary>
        private bool _collapsed;
        private bool _initiallyExpanded;
        private bool _reNavigate;

        /// <summary>
        /// Settings for the one editable SxNavMenuGroup in the live preview; every other group and
        /// link there is fixed. Text and IconName always appear in the generated code, Href appears
        /// only when it is not blank, and the flags appear only when true.
        /// </summary>
        private string _groupText = "应用 Apps";
        private string _groupHref = "";
        private string _groupIcon = "layer-group";
        private IconStyle _groupIconStyle = IconStyle.Regular;
        private NavLinkMatch _groupMatch = NavLinkMatch.Prefix;
        private bool _groupSelected;
        /// <summary>
        /// Also written by HandleGroupExpandedChanged when the group toggles inside the preview, so
        /// this field tracks both inspector edits and clicks on the group.
        /// </summary>
        private bool _groupExpanded = true;
        private bool _groupInitiallyExpanded = true;
        private bool _groupCollapsed;
        private bool _groupShowIndentLine;
        /// <summary>
        /// Null until edited, and it passes through NormalizeWidth the same way as the menu width.
        /// The generated code never carries it.
        /// </summary>
        private int? _groupWidth = null;
        private string _groupValue = "";
        private bool _groupDisabled;
        private bool _groupLoading;
        private string _groupId = "";
        private string _groupClass = "";
        private string _groupStyle = "";
        private string _groupTitle = "";
        private int? _groupTabIndex = null;
        private string _groupAccessKey = "";

        /// <summary>
        /// Settings for the editable SxNavMenuLink, which the preview places first inside the
        /// editable group. Text, IconName and Href always appear in the generated code; Selected
        /// and ShowIndentLine appear only when true.
        /// </summary>
        private string _linkText = "首页 Home";
        private string _linkHref = "/";
        private string _linkIcon = "house";
        private IconStyle _linkIconStyle = IconStyle.Regular;
        private NavLinkMatch _linkMatch = NavLinkMatch.All;
        private bool _linkSelected;
        /// <summary>
        /// Link flags start false. Only Selected and ShowIndentLine reach the generated code; the
        /// remaining link settings reach the preview alone.
        /// </summary>
        private bool _linkShowIndentLine;
        private int? _linkWidth = null;
        private string _linkValue = "";
        private bool _linkDisabled;
        private bool _linkLoading;
        private string _linkId = "";
        private string _linkClass = "";
        private string _linkStyle = "";
        private string _linkTitle = "";
        private int? _linkTabIndex = null;
        private string _linkAccessKey = "";

        /// <summary>
        /// Inspector sections, built once in OnInitialized. Each PropertyItem's Value is a snapshot
        /// of a field at that moment, and the same list is handed to the playground on every
        /// render.
        /// </summary>
        private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

        /// <summary>
        /// Text outputs for the playground, all rewritten together by UpdateSnippets. _currentCode
        /// holds the generated Razor markup, while the HTML and config previews are fixed messages.
        /// _codeLang never changes and is passed as the code language.
        /// </summary>
        private string _htmlSnippet = "";
        private string _configSnippet = "";
        private string _currentCode = "";
        private string _codeLang = "razor";

        /// <summary>
        /// Code shown beside RenderDefault. The string and that render fragment describe the same
        /// menu, so a change to one needs the same change to the other. The verbatim string starts
        /// with a newline, and Trim removes it along with trailing whitespace.
        /// </summary>
        private readonly string _defaultCode = @"
<SxNavMenu Collapsible=""true"" ShowIndentLine=""true"">
    <SxNavMenuLink Text=""首页"" IconName=""house"" Href=""/"" />
    <SxNavMenuLink Text=""仪表盘"" IconName=""gauge"" Href=""/dashboard"" />
</SxNavMenu>".Trim();

        /// <summary>
        /// Markup shown beside RenderNested and kept in step with it: two groups of two links each,
        /// with only the first group initially expanded.
        /// </summary>
        private readonly string _nestedCode = @"
<SxNavMenu Collapsible=""true"" ShowIndentLine=""true"">
    <SxNavMenuGroup Text=""应用 Apps"" IconName=""layer-group"" InitiallyExpanded=""true"">
        <SxNavMenuLink Text=""首页 Home"" IconName=""house"" Href=""/"" />
        <SxNavMenuLink Text=""仪表盘 Dashboard"" IconName=""gauge"" Href=""/dashboard"" />
    </SxNavMenuGroup>
    <SxNavMenuGroup Text=""支持 Support"" IconName=""circle-question"">
        <SxNavMenuLink Text=""设置 Settings"" IconName=""gear"" Href=""/settings"" />
        <SxNavMenuLink Text=""帮助 Help"" IconName=""circle-question"" Href=""/help"" />
    </SxNavMenuGroup>
</SxNavMenu>".Trim();

        /// <summary>
        /// Markup shown beside RenderIcon and kept in step with it. The Home link inside its group
        /// is the one marked Selected.
        /// </summary>
        private readonly string _iconCode = @"
<SxNavMenu Collapsible=""true"" ShowIndentLine=""true"">
    <SxNavMenuLink Text=""概览"" IconName=""chart-line"" Href=""/overview"" />
    <SxNavMenuLink Text=""通知"" IconName=""bell"" Href=""/notifications"" />
    <SxNavMenuGroup Text=""应用"" IconName=""layer-group"" InitiallyExpanded=""true"">
        <SxNavMenuLink Text=""首页"" IconName=""house"" Href=""/"" Selected=""true"" />
        <SxNavMenuLink Text=""设置"" IconName=""gear"" Href=""/settings"" />
    </SxNavMenuGroup>
</SxNavMenu>".Trim();

        /// <summary>
        /// Builds the whole page: a header, then a section holding a page box that holds the
        /// playground. Sequence numbers restart at 0 inside each nested RenderFragment lambda
        /// because each lambda writes its own frame range. Blazor diffs the tree by these numbers,
        /// so they must stay constant literals in ascending order within each lambda.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<SxPageHeader>(0);
            builder.AddComponentParameter(1, "Title", "SxNavMenu 导航菜单 (Nav Menu)");
            builder.AddComponentParameter(2, "Description", "用于应用侧边栏导航的树形菜单组件，支持分组、折叠与选中态 (Tree menu for app navigation).");
            builder.CloseComponent();
            // A literal whitespace text node that separates the header from the section.
            builder.AddMarkupContent(3, "\n\n");
            builder.OpenComponent<SxSection>(4);
            builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
            builder.AddComponentParameter(6, "Fill", true);
            builder.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
            {
                section.OpenComponent<SxPageBox>(0);
                section.AddComponentParameter(1, "Fill", true);
                section.AddComponentParameter(2, "PaddingSize", ControlSize.None);
                section.AddComponentParameter(3, "EnableSafeArea", false);
                section.AddAttribute(4, "ChildContent", (RenderFragment)(box =>
                {
                    box.OpenComponent<SxComponentPlayground>(0);
                    box.AddComponentParameter(1, "ComponentName", "SxNavMenu");
                    box.AddComponentParameter(2, "Class", "sx-navmenu-playground");
                    // The inline style sets the playground's canvas align, justify and top-padding
                    // custom properties. The flex-start values place the content at the start
                    // edges, and the top padding uses the large spacing token.
                    box.AddComponentParameter(3, "Style", "--sx-playground-canvas-align: flex-start; --sx-playground-canvas-justify: flex-start; --sx-playground-canvas-padding-top: var(--sx-spacing-lg);");
                    // Showcase and BlazorPreview receive RenderFragment delegates. The delegates
                    // read the fields only when they are invoked, so the preview reflects the
                    // field values current at the moment the playground renders it.
                    box.AddComponentParameter(4, "Showcase", RenderShowcase);
                    box.AddComponentParameter(5, "BlazorPreview", RenderBlazor);
                    // These strings are read at render time, so they show whatever UpdateSnippets
                    // last wrote. A field changed without UpdateSnippets running, such as a toggle
                    // made inside the preview, is not reflected here until the next inspector
                    // edit.
                    box.AddComponentParameter(6, "HtmlPreview", _htmlSnippet);
                    box.AddComponentParameter(7, "ConfigPreview", _configSnippet);
                    box.AddComponentParameter(8, "CurrentCode", _currentCode);
                    box.AddComponentParameter(9, "CodeLanguage", _codeLang);
                    box.AddComponentParameter(10, "InspectorGroups", _inspectorGroups);
                    // The callback is created with this as its receiver, so Blazor re-renders this
                    // page after HandleUpdate completes. That re-render is what pushes the new
                    // snippets and field values into the playground.
                    box.AddComponentParameter(11, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                    box.CloseComponent();
                }));
                section.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Runs once before the first render. The inspector list is built here because its items
        /// read instance fields. UpdateSnippets is then called so that _currentCode is filled
        /// before BuildRenderTree first reads it.
        /// </summary>
        protected override void OnInitialized()
        {
            _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
            {
                new()
                {
                    // Each item's Id is the key that HandleUpdate switches on, so renaming an Id
                    // means renaming its case as well. Enum items take their options from
                    // Enum.GetNames, and their Value is the field's ToString, which is one of
                    // those names. Nullable numbers are shown as 0 when null. Items marked
                    // IsReadOnly stand for template, dictionary and event parameters and have no
                    // case in HandleUpdate. The Id title occurs in both the first and the last
                    // section, and both items edit _title.
                    Title = "菜单容器 (SxNavMenu)",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new() { Id = "orientation", Label = "排列方向 (Orientation)", Type = SxPropertyInspector.PropertyType.Enum, Value = _orientation.ToString(), Options = System.Enum.GetNames<Orientation>().ToList() },
                        new() { Id = "collapsible", Label = "允许折叠 (Collapsible)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _collapsible },
                        new() { Id = "collapsed", Label = "折叠状态 (Collapsed)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _collapsed },
                        new() { Id = "expanded", Label = "展开状态 (Expanded)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _expanded },
                        new() { Id = "initiallyExpanded", Label = "初始展开 (InitiallyExpanded)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _initiallyExpanded },
                        new() { Id = "reNavigate", Label = "允许重复导航 (ReNavigate)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _reNavigate },
                        new() { Id = "width", Label = "宽度 (Width)", Type = SxPropertyInspector.PropertyType.Number, Value = _width ?? 0 },
                        new() { Id = "showIndentLine", Label = "层级连线 (ShowIndentLine)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showIndentLine },
                        new() { Id = "indentWidth", Label = "缩进宽度 (IndentWidth)", Type = SxPropertyInspector.PropertyType.String, Value = _indentWidth, Hint = "Supports any CSS length, e.g. 1.5rem, 16px, var(--sx-spacingHorizontalLarge)." },
                        new() { Id = "textOverflow", Label = "文本溢出 (TextOverflow)", Type = SxPropertyInspector.PropertyType.Enum, Value = _textOverflow.ToString(), Options = System.Enum.GetNames<NavMenuTextOverflow>().ToList(), Hint = "Truncate: 单行截断显示省略号; Wrap: 允许折行。" },
                        new() { Id = "maxTextLines", Label = "最大行数 (MaxTextLines)", Type = SxPropertyInspector.PropertyType.Number, Value = _maxTextLines, Hint = "折行模式下最大行数，超出后截断。默认 2 行。" },
                        new() { Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled },
                        new() { Id = "loading", Label = "加载中 (Loading)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _loading },
                        new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                        new() { Id = "childContent", Label = "ChildContent", Type = SxPropertyInspector.PropertyType.String, Value = "RenderFragment", IsReadOnly = true, Hint = "Inspector does not support custom templates." },
                        new() { Id = "expanderContent", Label = "ExpanderContent", Type = SxPropertyInspector.PropertyType.String, Value = "RenderFragment", IsReadOnly = true, Hint = "Inspector does not support custom templates." },
                        new() { Id = "expandedChanged", Label = "ExpandedChanged (Event)", Type = SxPropertyInspector.PropertyType.String, Value = "EventCallback", IsReadOnly = true, Hint = "Event callbacks are not editable in inspector." },
                        new() { Id = "onAction", Label = "OnAction (Event)", Type = SxPropertyInspector.PropertyType.String, Value = "EventCallback", IsReadOnly = true, Hint = "Event callbacks are not editable in inspector." }
                    }
                },
                new()
                {
                    Title = "分组项 (SxNavMenuGroup)",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new() { Id = "groupText", Label = "文本 (Text)", Type = SxPropertyInspector.PropertyType.String, Value = _groupText },
                        new() { Id = "groupHref", Label = "链接 (Href)", Type = SxPropertyInspector.PropertyType.String, Value = _groupHref },
                        new() { Id = "groupIcon", Label = "图标 (IconName)", Type = SxPropertyInspector.PropertyType.String, Value = _groupIcon },
                        new() { Id = "groupIconStyle", Label = "图标风格 (IconStyle)", Type = SxPropertyInspector.PropertyType.Enum, Value = _groupIconStyle.ToString(), Options = System.Enum.GetNames<IconStyle>().ToList() },
                        new() { Id = "groupMatch", Label = "匹配模式 (Match)", Type = SxPropertyInspector.PropertyType.Enum, Value = _groupMatch.ToString(), Options = System.Enum.GetNames<NavLinkMatch>().ToList() },
                        new() { Id = "groupSelected", Label = "选中状态 (Selected)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _groupSelected },
                        new() { Id = "groupExpanded", Label = "展开状态 (Expanded)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _groupExpanded },
                        new() { Id = "groupInitiallyExpanded", Label = "初始展开 (InitiallyExpanded)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _groupInitiallyExpanded },
                        new() { Id = "groupCollapsed", Label = "折叠状态 (Collapsed)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _groupCollapsed },
                        new() { Id = "groupShowIndentLine", Label = "层级连线 (ShowIndentLine)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _groupShowIndentLine },
                        new() { Id = "groupWidth", Label = "宽度 (Width)", Type = SxPropertyInspector.PropertyType.Number, Value = _groupWidth ?? 0 },
                        new() { Id = "groupValue", Label = "自定义值 (Value)", Type = SxPropertyInspector.PropertyType.String, Value = _groupValue },
                        new() { Id = "groupDisabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _groupDisabled },
                        new() { Id = "groupLoading", Label = "加载中 (Loading)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _groupLoading },
                        new() { Id = "groupId", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _groupId },
                        new() { Id = "groupClass", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _groupClass },
                        new() { Id = "groupStyle", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _groupStyle },
                        new() { Id = "groupTitle", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _groupTitle },
                        new() { Id = "groupTabIndex", Label = "TabIndex", Type = SxPropertyInspector.PropertyType.Number, Value = _groupTabIndex ?? 0 },
                        new() { Id = "groupAccessKey", Label = "AccessKey", Type = SxPropertyInspector.PropertyType.String, Value = _groupAccessKey },
                        new() { Id = "groupChildContent", Label = "ChildContent", Type = SxPropertyInspector.PropertyType.String, Value = "RenderFragment", IsReadOnly = true, Hint = "Inspector does not support custom templates." },
                        new() { Id = "groupAdditionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." },
                        new() { Id = "groupOnAction", Label = "OnAction (Event)", Type = SxPropertyInspector.PropertyType.String, Value = "EventCallback", IsReadOnly = true, Hint = "Event callbacks are not editable in inspector." },
                        new() { Id = "groupSelectedChanged", Label = "SelectedChanged (Event)", Type = SxPropertyInspector.PropertyType.String, Value = "EventCallback", IsReadOnly = true, Hint = "Event callbacks are not editable in inspector." },
                        new() { Id = "groupExpandedChanged", Label = "ExpandedChanged (Event)", Type = SxPropertyInspector.PropertyType.String, Value = "EventCallback", IsReadOnly = true, Hint = "Event callbacks are not editable in inspector." }
                    }
                },
                new()
                {
                    Title = "链接项 (SxNavMenuLink)",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new() { Id = "linkText", Label = "文本 (Text)", Type = SxPropertyInspector.PropertyType.String, Value = _linkText },
                        new() { Id = "linkHref", Label = "链接 (Href)", Type = SxPropertyInspector.PropertyType.String, Value = _linkHref },
                        new() { Id = "linkIcon", Label = "图标 (IconName)", Type = SxPropertyInspector.PropertyType.String, Value = _linkIcon },
                        new() { Id = "linkIconStyle", Label = "图标风格 (IconStyle)", Type = SxPropertyInspector.PropertyType.Enum, Value = _linkIconStyle.ToString(), Options = System.Enum.GetNames<IconStyle>().ToList() },
                        new() { Id = "linkMatch", Label = "匹配模式 (Match)", Type = SxPropertyInspector.PropertyType.Enum, Value = _linkMatch.ToString(), Options = System.Enum.GetNames<NavLinkMatch>().ToList() },
                        new() { Id = "linkSelected", Label = "选中状态 (Selected)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _linkSelected },
                        new() { Id = "linkShowIndentLine", Label = "层级连线 (ShowIndentLine)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _linkShowIndentLine },
                        new() { Id = "linkWidth", Label = "宽度 (Width)", Type = SxPropertyInspector.PropertyType.Number, Value = _linkWidth ?? 0 },
                        new() { Id = "linkValue", Label = "自定义值 (Value)", Type = SxPropertyInspector.PropertyType.String, Value = _linkValue },
                        new() { Id = "linkDisabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _linkDisabled },
                        new() { Id = "linkLoading", Label = "加载中 (Loading)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _linkLoading },
                        new() { Id = "linkId", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _linkId },
                        new() { Id = "linkClass", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _linkClass },
                        new() { Id = "linkStyle", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _linkStyle },
                        new() { Id = "linkTitle", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _linkTitle },
                        new() { Id = "linkTabIndex", Label = "TabIndex", Type = SxPropertyInspector.PropertyType.Number, Value = _linkTabIndex ?? 0 },
                        new() { Id = "linkAccessKey", Label = "AccessKey", Type = SxPropertyInspector.PropertyType.String, Value = _linkAccessKey },
                        new() { Id = "linkChildContent", Label = "ChildContent", Type = SxPropertyInspector.PropertyType.String, Value = "RenderFragment", IsReadOnly = true, Hint = "Inspector does not support custom templates." },
                        new() { Id = "linkAdditionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." },
                        new() { Id = "linkOnAction", Label = "OnAction (Event)", Type = SxPropertyInspector.PropertyType.String, Value = "EventCallback", IsReadOnly = true, Hint = "Event callbacks are not editable in inspector." },
                        new() { Id = "linkSelectedChanged", Label = "SelectedChanged (Event)", Type = SxPropertyInspector.PropertyType.String, Value = "EventCallback", IsReadOnly = true, Hint = "Event callbacks are not editable in inspector." }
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
                        new() { Id = "tabIndex", Label = "TabIndex", Type = SxPropertyInspector.PropertyType.Number, Value = _tabIndex ?? 0 },
                        new() { Id = "accessKey", Label = "AccessKey", Type = SxPropertyInspector.PropertyType.String, Value = _accessKey },
                        new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                    }
                }
            };
            // Fills the snippet fields from the starting values. With the defaults, the generated
            // tag begins <SxNavMenu Orientation="Orientation.Vertical" Collapsible="true"
            // Expanded="true" Width="240" ShowIndentLine="true">.
            UpdateSnippets();
        }

        /// <summary>
        /// Applies one inspector edit: args.Id selects the field, and args.Value, an object, is
        /// converted to that field's type. Ids without a case, such as the read-only template and
        /// event items, change nothing, yet the snippets are still rebuilt. The page re-renders
        /// after this returns because the callback is bound to this component.
        /// </summary>
        private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
        {
            switch (args.Id)
            {
                case "orientation":
                    // Enum.Parse needs an exact member name and throws on any other text. A null
                    // value falls back to Vertical, the starting orientation.
                    _orientation = System.Enum.Parse<Orientation>(args.Value?.ToString() ?? Orientation.Vertical.ToString());
                    break;
                case "collapsible":
                    // Convert.ToBoolean turns null into false and accepts a bool or the strings
                    // true and false in any case; any other text throws FormatException.
                    _collapsible = System.Convert.ToBoolean(args.Value);
                    break;
                case "collapsed":
                    _collapsed = System.Convert.ToBoolean(args.Value);
                    break;
                case "expanded":
                    _expanded = System.Convert.ToBoolean(args.Value);
                    break;
                case "initiallyExpanded":
                    _initiallyExpanded = System.Convert.ToBoolean(args.Value);
                    break;
                case "reNavigate":
                    _reNavigate = System.Convert.ToBoolean(args.Value);
                    break;
                case "width":
                    // Width goes through NormalizeWidth, so 0, a negative number or null clears
                    // the width instead of storing a zero width.
                    _width = NormalizeWidth(args.Value);
                    break;
                case "showIndentLine":
                    _showIndentLine = System.Convert.ToBoolean(args.Value);
                    break;
                case "indentWidth":
                    // Strings are stored as entered. A null value becomes the empty string, which
                    // UpdateSnippets treats as absent.
                    _indentWidth = args.Value?.ToString() ?? "";
                    break;
                case "textOverflow":
                    // A null value falls back to Truncate, the value that leaves TextOverflow out
                    // of the generated code.
                    _textOverflow = System.Enum.Parse<NavMenuTextOverflow>(args.Value?.ToString() ?? NavMenuTextOverflow.Truncate.ToString());
                    break;
                case "maxTextLines":
                    // Clamped to at least 1, so entering 0 or -3 stores 1. Convert.ToInt32 maps
                    // null to 0, which the clamp also raises to 1.
                    _maxTextLines = System.Math.Max(1, System.Convert.ToInt32(args.Value));
                    break;
                case "disabled":
                    _disabled = System.Convert.ToBoolean(args.Value);
                    break;
                case "loading":
                    _loading = System.Convert.ToBoolean(args.Value);
                    break;
                // Both inspector items with the Id title arrive here and set the same menu Title.
                case "title":
                    _title = args.Value?.ToString() ?? "";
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
                case "tabIndex":
                    // Stored as converted, with no normalization. Convert.ToInt32 maps null to 0,
                    // and 0 stays 0, so once this field is edited it never returns to null.
                    _tabIndex = System.Convert.ToInt32(args.Value);
                    break;
                case "accessKey":
                    _accessKey = args.Value?.ToString() ?? "";
                    break;
                // The group cases below mirror the menu cases field for field; only the fallback
                // names used for a null enum value depend on the type.
                case "groupText":
                    _groupText = args.Value?.ToString() ?? "";
                    break;
                case "groupHref":
                    _groupHref = args.Value?.ToString() ?? "";
                    break;
                case "groupIcon":
                    _groupIcon = args.Value?.ToString() ?? "";
                    break;
                case "groupIconStyle":
                    // A null value falls back to Regular, the same as the starting icon style.
                    _groupIconStyle = System.Enum.Parse<IconStyle>(args.Value?.ToString() ?? IconStyle.Regular.ToString());
                    break;
                case "groupMatch":
                    _groupMatch = System.Enum.Parse<NavLinkMatch>(args.Value?.ToString() ?? NavLinkMatch.Prefix.ToString());
                    break;
                case "groupSelected":
                    _groupSelected = System.Convert.ToBoolean(args.Value);
                    break;
                case "groupExpanded":
                    _groupExpanded = System.Convert.ToBoolean(args.Value);
                    break;
                case "groupInitiallyExpanded":
                    _groupInitiallyExpanded = System.Convert.ToBoolean(args.Value);
                    break;
                case "groupCollapsed":
                    _groupCollapsed = System.Convert.ToBoolean(args.Value);
                    break;
                case "groupShowIndentLine":
                    _groupShowIndentLine = System.Convert.ToBoolean(args.Value);
                    break;
                case "groupWidth":
                    // Same rule as the menu width: a value of 0 or less becomes null, and the
                    // group then receives a null Width.
                    _groupWidth = NormalizeWidth(args.Value);
                    break;
                case "groupValue":
                    _groupValue = args.Value?.ToString() ?? "";
                    break;
                case "groupDisabled":
                    _groupDisabled = System.Convert.ToBoolean(args.Value);
                    break;
                case "groupLoading":
                    _groupLoading = System.Convert.ToBoolean(args.Value);
                    break;
                case "groupId":
                    _groupId = args.Value?.ToString() ?? "";
                    break;
                case "groupClass":
                    _groupClass = args.Value?.ToString() ?? "";
                    break;
                case "groupStyle":
                    _groupStyle = args.Value?.ToString() ?? "";
                    break;
                case "groupTitle":
                    _groupTitle = args.Value?.ToString() ?? "";
                    break;
                case "groupTabIndex":
                    _groupTabIndex = System.Convert.ToInt32(args.Value);
                    break;
                case "groupAccessKey":
                    _groupAccessKey = args.Value?.ToString() ?? "";
                    break;
                // The link cases follow the group pattern. The link they edit is the first child
                // of the editable group in the preview.
                case "linkText":
                    _linkText = args.Value?.ToString() ?? "";
                    break;
                case "linkHref":
                    _linkHref = args.Value?.ToString() ?? "";
                    break;
                case "linkIcon":
                    _linkIcon = args.Value?.ToString() ?? "";
                    break;
                case "linkIconStyle":
                    _linkIconStyle = System.Enum.Parse<IconStyle>(args.Value?.ToString() ?? IconStyle.Regular.ToString());
                    break;
                case "linkMatch":
                    _linkMatch = System.Enum.Parse<NavLinkMatch>(args.Value?.ToString() ?? NavLinkMatch.Prefix.ToString());
                    break;
                case "linkSelected":
                    _linkSelected = System.Convert.ToBoolean(args.Value);
                    break;
                case "linkShowIndentLine":
                    _linkShowIndentLine = System.Convert.ToBoolean(args.Value);
                    break;
                case "linkWidth":
                    _linkWidth = NormalizeWidth(args.Value);
                    break;
                case "linkValue":
                    _linkValue = args.Value?.ToString() ?? "";
                    break;
                case "linkDisabled":
                    _linkDisabled = System.Convert.ToBoolean(args.Value);
                    break;
                case "linkLoading":
                    _linkLoading = System.Convert.ToBoolean(args.Value);
                    break;
                case "linkId":
                    _linkId = args.Value?.ToString() ?? "";
                    break;
                case "linkClass":
                    _linkClass = args.Value?.ToString() ?? "";
                    break;
                case "linkStyle":
                    _linkStyle = args.Value?.ToString() ?? "";
                    break;
                case "linkTitle":
                    _linkTitle = args.Value?.ToString() ?? "";
                    break;
                case "linkTabIndex":
                    _linkTabIndex = System.Convert.ToInt32(args.Value);
                    break;
                case "linkAccessKey":
                    _linkAccessKey = args.Value?.ToString() ?? "";
                    break;
            }
            // Runs after every case, so the code view always follows the latest field, even when
            // only a read-only Id arrived.
            UpdateSnippets();
        }

        /// <summary>
        /// Receives ExpandedChanged from the live menu. A toggle made in the preview lands in
        /// _expanded and is passed back as the Expanded parameter on the next render, which keeps
        /// the two in step. The snippets are rebuilt, so the code view follows the change too.
        /// </summary>
        private Task HandleMenuExpandedChanged(bool value)
        {
            _expanded = value;
            UpdateSnippets();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Same two-way pattern, applied to the editable group's Expanded state.
        /// </summary>
        private Task HandleGroupExpandedChanged(bool value)
        {
            _groupExpanded = value;
            UpdateSnippets();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Keeps _groupSelected in step when the group reports a selection change inside the
        /// preview.
        /// </summary>
        private Task HandleGroupSelectedChanged(bool value)
        {
            _groupSelected = value;
            UpdateSnippets();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Keeps _linkSelected in step when the edited link reports a selection change inside the
        /// preview.
        /// </summary>
        private Task HandleLinkSelectedChanged(bool value)
        {
            _linkSelected = value;
            UpdateSnippets();
            return Task.CompletedTask;
        }

        /// <summary>
        /// The live preview: an artboard, then a vertical stack and a page box around an SxNavMenu
        /// whose parameters all come from the fields. The menu holds two fixed links, then the
        /// editable group with the edited link and two fixed links, then a fixed Support group. The
        /// getter builds a new delegate on each read, and that delegate reads the fields when
        /// Blazor invokes it, so each render shows current values.
        /// </summary>
        private RenderFragment RenderBlazor => builder =>
        {
            builder.OpenComponent<SxArtboard>(0);
            builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Fill);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(artboard =>
            {
                artboard.OpenComponent<SxStack>(0);
                artboard.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
                artboard.AddComponentParameter(2, "Gap", ControlSize.Large);
                artboard.AddComponentParameter(3, "Class", "sx-navmenu-preview");
                artboard.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
                {
                    stack.OpenComponent<SxPageBox>(0);
                    stack.AddComponentParameter(1, "Class", "sx-navmenu-preview-box");
                    stack.AddAttribute(2, "ChildContent", (RenderFragment)(box =>
                    {
                        // Every menu parameter is passed on each render, including nullable ones
                        // that are still null. Pairing Expanded with ExpandedChanged lets the menu
                        // report toggles back into _expanded.
                        box.OpenComponent<SxNavMenu>(0);
                        box.AddComponentParameter(1, "Orientation", _orientation);
                        box.AddComponentParameter(2, "Collapsible", _collapsible);
                        box.AddComponentParameter(3, "Collapsed", _collapsed);
                        box.AddComponentParameter(4, "Expanded", _expanded);
                        box.AddComponentParameter(5, "ExpandedChanged", EventCallback.Factory.Create<bool>(this, HandleMenuExpandedChanged));
                        box.AddComponentParameter(6, "InitiallyExpanded", _initiallyExpanded);
                        box.AddComponentParameter(7, "ReNavigate", _reNavigate);
                        box.AddComponentParameter(8, "Width", _width);
                        box.AddComponentParameter(9, "ShowIndentLine", _showIndentLine);
                        box.AddComponentParameter(10, "IndentWidth", _indentWidth);
                        box.AddComponentParameter(11, "TextOverflow", _textOverflow);
                        box.AddComponentParameter(12, "MaxTextLines", _maxTextLines);
                        box.AddComponentParameter(13, "Title", _title);
                        box.AddComponentParameter(14, "Disabled", _disabled);
                        box.AddComponentParameter(15, "Loading", _loading);
                        box.AddComponentParameter(16, "Id", _id);
                        box.AddComponentParameter(17, "Class", _class);
                        box.AddComponentParameter(18, "Style", _style);
                        box.AddComponentParameter(19, "TabIndex", _tabIndex);
                        box.AddComponentParameter(20, "AccessKey", _accessKey);
                        // The menu's children. The whitespace markup nodes between siblings only
                        // separate the elements in the output.
                        box.AddAttribute(21, "ChildContent", (RenderFragment)(menu =>
                        {
                            menu.OpenComponent<SxNavMenuLink>(0);
                            menu.AddComponentParameter(1, "Text", "概览 Overview");
                            menu.AddComponentParameter(2, "IconName", "chart-line");
                            menu.AddComponentParameter(3, "Href", "/overview");
                            menu.CloseComponent();
                            menu.AddMarkupContent(4, "\n                    ");
                            menu.OpenComponent<SxNavMenuLink>(5);
                            menu.AddComponentParameter(6, "Text", "通知 Notifications");
                            menu.AddComponentParameter(7, "IconName", "bell");
                            menu.AddComponentParameter(8, "Href", "/notifications");
                            menu.CloseComponent();
                            menu.AddMarkupContent(9, "\n                    ");
                            // The editable group. Parameters 11 to 32 all come from group fields,
                            // and Selected and Expanded are each paired with a change callback so
                            // that clicks in the preview update those fields.
                            menu.OpenComponent<SxNavMenuGroup>(10);
                            menu.AddComponentParameter(11, "Text", _groupText);
                            menu.AddComponentParameter(12, "Href", _groupHref);
                            menu.AddComponentParameter(13, "IconName", _groupIcon);
                            menu.AddComponentParameter(14, "IconStyle", _groupIconStyle);
                            menu.AddComponentParameter(15, "Match", _groupMatch);
                            menu.AddComponentParameter(16, "Selected", _groupSelected);
                            menu.AddComponentParameter(17, "SelectedChanged", EventCallback.Factory.Create<bool>(this, HandleGroupSelectedChanged));
                            menu.AddComponentParameter(18, "Expanded", _groupExpanded);
                            menu.AddComponentParameter(19, "ExpandedChanged", EventCallback.Factory.Create<bool>(this, HandleGroupExpandedChanged));
                            menu.AddComponentParameter(20, "InitiallyExpanded", _groupInitiallyExpanded);
                            menu.AddComponentParameter(21, "Collapsed", _groupCollapsed);
                            menu.AddComponentParameter(22, "ShowIndentLine", _groupShowIndentLine);
                            menu.AddComponentParameter(23, "Width", _groupWidth);
                            menu.AddComponentParameter(24, "Value", _groupValue);
                            menu.AddComponentParameter(25, "Disabled", _groupDisabled);
                            menu.AddComponentParameter(26, "Loading", _groupLoading);
                            menu.AddComponentParameter(27, "Id", _groupId);
                            menu.AddComponentParameter(28, "Class", _groupClass);
                            menu.AddComponentParameter(29, "Style", _groupStyle);
                            menu.AddComponentParameter(30, "Title", _groupTitle);
                            menu.AddComponentParameter(31, "TabIndex", _groupTabIndex);
                            menu.AddComponentParameter(32, "AccessKey", _groupAccessKey);
                            menu.AddAttribute(33, "ChildContent", (RenderFragment)(group =>
                            {
                                // The edited link comes first in the group, followed by the fixed
                                // Dashboard and Users links. The generated code shows only the
                                // edited link and Dashboard.
                                group.OpenComponent<SxNavMenuLink>(0);
                                group.AddComponentParameter(1, "Text", _linkText);
                                group.AddComponentParameter(2, "Href", _linkHref);
                                group.AddComponentParameter(3, "IconName", _linkIcon);
                                group.AddComponentParameter(4, "IconStyle", _linkIconStyle);
                                group.AddComponentParameter(5, "Match", _linkMatch);
                                group.AddComponentParameter(6, "Selected", _linkSelected);
                                group.AddComponentParameter(7, "SelectedChanged", EventCallback.Factory.Create<bool>(this, HandleLinkSelectedChanged));
                                group.AddComponentParameter(8, "ShowIndentLine", _linkShowIndentLine);
                                group.AddComponentParameter(9, "Width", _linkWidth);
                                group.AddComponentParameter(10, "Value", _linkValue);
                                group.AddComponentParameter(11, "Disabled", _linkDisabled);
                                group.AddComponentParameter(12, "Loading", _linkLoading);
                                group.AddComponentParameter(13, "Id", _linkId);
                                group.AddComponentParameter(14, "Class", _linkClass);
                                group.AddComponentParameter(15, "Style", _linkStyle);
                                group.AddComponentParameter(16, "Title", _linkTitle);
                                group.AddComponentParameter(17, "TabIndex", _linkTabIndex);
                                group.AddComponentParameter(18, "AccessKey", _linkAccessKey);
                                group.CloseComponent();
                                group.AddMarkupContent(19, "\n                        ");
                                group.OpenComponent<SxNavMenuLink>(20);
                                group.AddComponentParameter(21, "Text", "仪表盘 Dashboard");
                                group.AddComponentParameter(22, "IconName", "gauge");
                                group.AddComponentParameter(23, "Href", "/dashboard");
                                group.CloseComponent();
                                group.AddMarkupContent(24, "\n                        ");
                                group.OpenComponent<SxNavMenuLink>(25);
                                group.AddComponentParameter(26, "Text", "用户管理 Users");
                                group.AddComponentParameter(27, "IconName", "users");
                                group.AddComponentParameter(28, "Href", "/users");
                                group.CloseComponent();
                            }));
                            menu.CloseComponent();
                            menu.AddMarkupContent(34, "\n                    ");
                            // A fixed second group with no Href or expansion parameters, so the
                            // preview always shows more than one group.
                            menu.OpenComponent<SxNavMenuGroup>(35);
                            menu.AddComponentParameter(36, "Text", "支持 Support");
                            menu.AddComponentParameter(37, "IconName", "circle-question");
                            menu.AddAttribute(38, "ChildContent", (RenderFragment)(group =>
                            {
                                group.OpenComponent<SxNavMenuLink>(0);
                                group.AddComponentParameter(1, "Text", "设置 Settings");
                                group.AddComponentParameter(2, "IconName", "gear");
                                group.AddComponentParameter(3, "Href", "/settings");
                                group.CloseComponent();
                                group.AddMarkupContent(4, "\n                        ");
                                group.OpenComponent<SxNavMenuLink>(5);
                                group.AddComponentParameter(6, "Text", "帮助 Help");
                                group.AddComponentParameter(7, "IconName", "circle-question");
                                group.AddComponentParameter(8, "Href", "/help");
                                group.CloseComponent();
                            }));
                            menu.CloseComponent();
                        }));
                        box.CloseComponent();
                    }));
                    stack.CloseComponent();
                }));
                artboard.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Lays out the three scenario groups side by side. Each pairs a static render fragment,
        /// passed as Effect, with the code string that describes it. Sequence numbers keep rising
        /// across the three groups because all three share one lambda.
        /// </summary>
        private RenderFragment RenderShowcase => builder =>
        {
            builder.OpenComponent<SxStack>(0);
            builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
            builder.AddComponentParameter(2, "Gap", ControlSize.Large);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<WorkbenchScenarioGroup>(0);
                stack.AddComponentParameter(1, "Title", "默认用法");
                stack.AddComponentParameter(2, "Effect", RenderDefault);
                stack.AddComponentParameter(3, "Code", _defaultCode);
                stack.AddComponentParameter(4, "Language", "razor");
                stack.CloseComponent();
                stack.AddMarkupContent(5, "\n            ");
                stack.OpenComponent<WorkbenchScenarioGroup>(6);
                stack.AddComponentParameter(7, "Title", "嵌套");
                stack.AddComponentParameter(8, "Effect", RenderNested);
                stack.AddComponentParameter(9, "Code", _nestedCode);
                stack.AddComponentParameter(10, "Language", "razor");
                stack.CloseComponent();
                stack.AddMarkupContent(11, "\n            ");
                stack.OpenComponent<WorkbenchScenarioGroup>(12);
                stack.AddComponentParameter(13, "Title", "图标");
                stack.AddComponentParameter(14, "Effect", RenderIcon);
                stack.AddComponentParameter(15, "Code", _iconCode);
                stack.AddComponentParameter(16, "Language", "razor");
                stack.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Effect for the default scenario: two top-level links, matching _defaultCode.
        /// </summary>
        private RenderFragment RenderDefault => builder =>
        {
            builder.OpenComponent<SxPageBox>(0);
            builder.AddComponentParameter(1, "Class", "sx-navmenu-preview-box");
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxNavMenu>(0);
                box.AddComponentParameter(1, "Collapsible", true);
                box.AddComponentParameter(2, "ShowIndentLine", true);
                box.AddAttribute(3, "ChildContent", (RenderFragment)(menu =>
                {
                    menu.OpenComponent<SxNavMenuLink>(0);
                    menu.AddComponentParameter(1, "Text", "首页");
                    menu.AddComponentParameter(2, "IconName", "house");
                    menu.AddComponentParameter(3, "Href", "/");
                    menu.CloseComponent();
                    menu.AddMarkupContent(4, "\n                ");
                    menu.OpenComponent<SxNavMenuLink>(5);
                    menu.AddComponentParameter(6, "Text", "仪表盘");
                    menu.AddComponentParameter(7, "IconName", "gauge");
                    menu.AddComponentParameter(8, "Href", "/dashboard");
                    menu.CloseComponent();
                }));
                box.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Effect for the nested scenario: two groups of two links each, matching _nestedCode. Only
        /// the first group gets InitiallyExpanded.
        /// </summary>
        private RenderFragment RenderNested => builder =>
        {
            builder.OpenComponent<SxPageBox>(0);
            builder.AddComponentParameter(1, "Class", "sx-navmenu-preview-box");
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxNavMenu>(0);
                box.AddComponentParameter(1, "Collapsible", true);
                box.AddComponentParameter(2, "ShowIndentLine", true);
                box.AddAttribute(3, "ChildContent", (RenderFragment)(menu =>
                {
                    menu.OpenComponent<SxNavMenuGroup>(0);
                    menu.AddComponentParameter(1, "Text", "应用 Apps");
                    menu.AddComponentParameter(2, "IconName", "layer-group");
                    menu.AddComponentParameter(3, "InitiallyExpanded", true);
                    menu.AddAttribute(4, "ChildContent", (RenderFragment)(group =>
                    {
                        group.OpenComponent<SxNavMenuLink>(0);
                        group.AddComponentParameter(1, "Text", "首页 Home");
                        group.AddComponentParameter(2, "IconName", "house");
                        group.AddComponentParameter(3, "Href", "/");
                        group.CloseComponent();
                        group.AddMarkupContent(4, "\n                    ");
                        group.OpenComponent<SxNavMenuLink>(5);
                        group.AddComponentParameter(6, "Text", "仪表盘 Dashboard");
                        group.AddComponentParameter(7, "IconName", "gauge");
                        group.AddComponentParameter(8, "Href", "/dashboard");
                        group.CloseComponent();
                    }));
                    menu.CloseComponent();
                    menu.AddMarkupContent(5, "\n                ");
                    menu.OpenComponent<SxNavMenuGroup>(6);
                    menu.AddComponentParameter(7, "Text", "支持 Support");
                    menu.AddComponentParameter(8, "IconName", "circle-question");
                    menu.AddAttribute(9, "ChildContent", (RenderFragment)(group =>
                    {
                        group.OpenComponent<SxNavMenuLink>(0);
                        group.AddComponentParameter(1, "Text", "设置 Settings");
                        group.AddComponentParameter(2, "IconName", "gear");
                        group.AddComponentParameter(3, "Href", "/settings");
                        group.CloseComponent();
                        group.AddMarkupContent(4, "\n                    ");
                        group.OpenComponent<SxNavMenuLink>(5);
                        group.AddComponentParameter(6, "Text", "帮助 Help");
                        group.AddComponentParameter(7, "IconName", "circle-question");
                        group.AddComponentParameter(8, "Href", "/help");
                        group.CloseComponent();
                    }));
                    menu.CloseComponent();
                }));
                box.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Effect for the icon scenario, matching _iconCode: two links, then an initially expanded
        /// group whose first link is passed Selected set to true.
        /// </summary>
        private RenderFragment RenderIcon => builder =>
        {
            builder.OpenComponent<SxPageBox>(0);
            builder.AddComponentParameter(1, "Class", "sx-navmenu-preview-box");
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxNavMenu>(0);
                box.AddComponentParameter(1, "Collapsible", true);
                box.AddComponentParameter(2, "ShowIndentLine", true);
                box.AddAttribute(3, "ChildContent", (RenderFragment)(menu =>
                {
                    menu.OpenComponent<SxNavMenuLink>(0);
                    menu.AddComponentParameter(1, "Text", "概览");
                    menu.AddComponentParameter(2, "IconName", "chart-line");
                    menu.AddComponentParameter(3, "Href", "/overview");
                    menu.CloseComponent();
                    menu.AddMarkupContent(4, "\n                ");
                    menu.OpenComponent<SxNavMenuLink>(5);
                    menu.AddComponentParameter(6, "Text", "通知");
                    menu.AddComponentParameter(7, "IconName", "bell");
                    menu.AddComponentParameter(8, "Href", "/notifications");
                    menu.CloseComponent();
                    menu.AddMarkupContent(9, "\n                ");
                    menu.OpenComponent<SxNavMenuGroup>(10);
                    menu.AddComponentParameter(11, "Text", "应用");
                    menu.AddComponentParameter(12, "IconName", "layer-group");
                    menu.AddComponentParameter(13, "InitiallyExpanded", true);
                    menu.AddAttribute(14, "ChildContent", (RenderFragment)(group =>
                    {
                        group.OpenComponent<SxNavMenuLink>(0);
                        group.AddComponentParameter(1, "Text", "首页");
                        group.AddComponentParameter(2, "IconName", "house");
                        group.AddComponentParameter(3, "Href", "/");
                        // Selected is a fixed true here; it is how the icon scenario shows a
                        // selected item inside a group.
                        group.AddComponentParameter(4, "Selected", true);
                        group.CloseComponent();
                        group.AddMarkupContent(5, "\n                    ");
                        group.OpenComponent<SxNavMenuLink>(6);
                        group.AddComponentParameter(7, "Text", "设置");
                        group.AddComponentParameter(8, "IconName", "gear");
                        group.AddComponentParameter(9, "Href", "/settings");
                        group.CloseComponent();
                    }));
                    menu.CloseComponent();
                }));
                box.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Rebuilds the generated markup from the fields. Menu, group and link each get a list of
        /// attribute strings, and each list is joined with spaces into one fixed template. That
        /// template holds the menu, the editable group, the edited link and a fixed Dashboard link.
        /// Values are inserted as typed. The HTML and config previews are set to fixed messages on
        /// every rebuild.
        /// </summary>
        private void UpdateSnippets()
        {
            // Orientation is always written. Boolean settings are written only when true, so a
            // false flag simply has no attribute.
            var menuAttrs = new List<string> { $"Orientation=\"Orientation.{_orientation}\"" };
            if (_collapsible) menuAttrs.Add("Collapsible=\"true\"");
            if (_collapsed) menuAttrs.Add("Collapsed=\"true\"");
            if (_expanded) menuAttrs.Add("Expanded=\"true\"");
            if (_initiallyExpanded) menuAttrs.Add("InitiallyExpanded=\"true\"");
            if (_reNavigate) menuAttrs.Add("ReNavigate=\"true\"");
            // Width appears only when it is set, as in Width="240" with the defaults.
            // NormalizeWidth guarantees the value is above 0 whenever it is present.
            if (_width.HasValue) menuAttrs.Add($"Width=\"{_width}\"");
            if (_showIndentLine) menuAttrs.Add("ShowIndentLine=\"true\"");
            // Blank or whitespace-only strings are left out entirely.
            if (!string.IsNullOrWhiteSpace(_indentWidth)) menuAttrs.Add($"IndentWidth=\"{_indentWidth}\"");
            // TextOverflow is written only when it differs from Truncate, in the form
            // NavMenuTextOverflow.Name. MaxTextLines follows only for Wrap with a count other than
            // 2. Wrap with 3 adds TextOverflow="NavMenuTextOverflow.Wrap" MaxTextLines="3", while
            // Wrap with 2 adds only the TextOverflow attribute.
            if (_textOverflow != NavMenuTextOverflow.Truncate) menuAttrs.Add($"TextOverflow=\"NavMenuTextOverflow.{_textOverflow}\"");
            if (_textOverflow == NavMenuTextOverflow.Wrap && _maxTextLines != 2) menuAttrs.Add($"MaxTextLines=\"{_maxTextLines}\"");
            if (_disabled) menuAttrs.Add("Disabled=\"true\"");
            if (_loading) menuAttrs.Add("Loading=\"true\"");
            if (!string.IsNullOrWhiteSpace(_title)) menuAttrs.Add($"Title=\"{_title}\"");

            // Text and IconName are always written, even when empty, so a cleared text gives
            // Text="". Of the group's other settings, only Href, the expansion flags,
            // ShowIndentLine and Selected are ever written.
            var groupAttrs = new List<string>
            {
                $"Text=\"{_groupText}\"",
                $"IconName=\"{_groupIcon}\""
            };
            if (!string.IsNullOrWhiteSpace(_groupHref)) groupAttrs.Add($"Href=\"{_groupHref}\"");
            // With the defaults, both InitiallyExpanded and Expanded are true, so the group tag
            // carries InitiallyExpanded="true" Expanded="true" after its IconName="layer-group".
            if (_groupInitiallyExpanded) groupAttrs.Add("InitiallyExpanded=\"true\"");
            if (_groupExpanded) groupAttrs.Add("Expanded=\"true\"");
            if (_groupCollapsed) groupAttrs.Add("Collapsed=\"true\"");
            if (_groupShowIndentLine) groupAttrs.Add("ShowIndentLine=\"true\"");
            if (_groupSelected) groupAttrs.Add("Selected=\"true\"");

            // Text, IconName and Href are always written, which gives Href="/" with the defaults.
            // Selected and ShowIndentLine follow only when they are true.
            var linkAttrs = new List<string>
            {
                $"Text=\"{_linkText}\"",
                $"IconName=\"{_linkIcon}\"",
                $"Href=\"{_linkHref}\""
            };
            if (_linkSelected) linkAttrs.Add("Selected=\"true\"");
            if (_linkShowIndentLine) linkAttrs.Add("ShowIndentLine=\"true\"");

            // The verbatim interpolated template keeps its line breaks and indentation. Doubled
            // quotes produce literal quotes in the fixed Dashboard line.
            _currentCode = $@"<SxNavMenu {string.Join(" ", menuAttrs)}>
    <SxNavMenuGroup {string.Join(" ", groupAttrs)}>
        <SxNavMenuLink {string.Join(" ", linkAttrs)} />
        <SxNavMenuLink Text=""仪表盘 Dashboard"" IconName=""gauge"" Href=""/dashboard"" />
    </SxNavMenuGroup>
</SxNavMenu>";
            // Fixed texts, reassigned on every rebuild.
            _htmlSnippet = "<!-- HTML preview not available for SxNavMenu -->";
            _configSnippet = "No additional config preview.";
        }

        /// <summary>
        /// Maps an inspector width onto the nullable width fields. Null stays null; any other value
        /// is converted with Convert.ToInt32 and kept only when positive. For example, 240 returns
        /// 240, while 0 and -10 return null. Text that is not a whole number throws from
        /// Convert.ToInt32, and a double is rounded by it, so 0.4 becomes 0 and returns null.
        /// </summary>
        private int? NormalizeWidth(object value)
        {
            // A null value maps straight to null without calling Convert.
            if (value == null) return null;

            int width = System.Convert.ToInt32(value);
            return width > 0 ? width : null;
        }
    }
}
