/*
 * Renders the workbench's left navigation from fixed lists of demo pages, arranged in collapsible
 * groups, with a filter box and a switch between a category view and an A-Z view for the general
 * component list. On each render it reads the filter text from the cascaded menu context and
 * narrows every list through GetFilteredItems. It then emits only the non-empty groups, via
 * RenderTopGroup, RenderSubGroup and RenderItem. Group open and closed state lives in
 * _expandedIds, plus a second set consulted only while a filter is active, and every group's
 * ExpandedChanged callback goes through HandleGroupExpandedChanged. The view mode and the expanded
 * ids are written to browser localStorage as JSON after each unfiltered change and read back once,
 * after the first render. Theme and localizer change events trigger re-renders so labels and
 * styling follow them.
 */
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Models;
using BrinoRex.Core;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Text;
using System.Linq;
using System.Text.Json;

namespace BrinoRex.Workbench.Layout;

/// <summary>
/// Implements IDisposable so that the two event subscriptions made in OnInitialized are removed
/// again in Dispose.
/// </summary>
public class ComponentsSidebar : ComponentBase, IDisposable
{
    /// <summary>
    /// Supplied by an ancestor component, and only its FilterText is read. When nothing cascades
    /// down, this is null, IsFiltering is false and every list renders unfiltered.
    /// </summary>
    [CascadingParameter]
    private SxNavMenuContext? NavMenuContext { get; set; }

    /// <summary>
    /// The localStorage key that SaveState writes and LoadState reads. Changing it leaves existing
    /// stored state unread, so browsers fall back to the field defaults below.
    /// </summary>
    private const string NavStateKey = "sx-components-nav-state";

    /// <summary>
    /// Provides group titles and tooltip text through "Nav.*" and "Common.*" keys. Its Changed
    /// event is subscribed in OnInitialized so that titles re-render when the language changes.
    /// </summary>
    [Inject] private IBrinoRexLocalizer L { get; set; } = default!;
    /// <summary>
    /// Only its Changed event is used here; the subscription makes the sidebar re-render when the
    /// theme changes.
    /// </summary>
    [Inject] private IThemeState Theme { get; set; } = default!;
    /// <summary>
    /// Used only for the localStorage getItem and setItem calls in LoadState and SaveState.
    /// </summary>
    [Inject] private IJSRuntime JSRuntime { get; set; } = default!;

    /// <summary>
    /// True shows the Components group split into the _componentSubCategories sections; false shows
    /// one flat list sorted by English name. ToggleViewMode flips it and it is persisted.
    /// </summary>
    private bool _isGroupedView = true;
    /// <summary>
    /// Holds the ids of groups that are open outside filtering. It starts with the six top-level
    /// group ids, so the sub-category sections and the nested SxDataGrid group begin closed.
    /// LoadState replaces the whole set with the stored list rather than merging, so a stored empty
    /// list opens nothing.
    /// </summary>
    private HashSet<string> _expandedIds = new()
    {
        "Overview", "Application", "Layout", "Forms", "Charts", "Components"
    };
    /// <summary>
    /// Holds the ids the user collapsed while a filter was active. During filtering a group is
    /// shown open unless its id is here, so search results appear expanded without touching
    /// _expandedIds. Only HandleGroupExpandedChanged adds or removes entries, and this set is not
    /// persisted.
    /// </summary>
    private readonly HashSet<string> _filterCollapsedIds = new();

    /// <summary>
    /// Each entry holds a relative Href (made root-relative by NormalizeHref), the English title,
    /// the Chinese subtitle shown under the title, and an icon name. The list order is the display
    /// order within the Overview group.
    /// </summary>
    private List<NavItem> _overviewItems = new()
    {
        new("components", "Home", "首页", "house"),
        new("tokens", "Design Tokens", "设计变量", "palette"),
        new("components/SxThemeProvider", "SxThemeProvider", "主题提供者", "palette"),
        new("theme-test", "SxTheme", "主题管理", "circle-half-stroke"),
        new("services/errors", "SxErrorBoundary", "错误捕获", "bug")
    };

    /// <summary>
    /// Items of the Application group, rendered in this order.
    /// </summary>
    private List<NavItem> _appItems = new()
    {
        new("components/SxAppShell", "SxAppShell", "应用外壳", "window-maximize"),
        new("components/SxNavBar", "SxNavBar", "导航栏", "window-minimize"),
        new("components/SxUserBar", "SxUserBar", "用户栏", "user-circle"),
        new("components/SxAppRoot", "SxAppRoot", "应用根容器", "shield-check"),
        new("components/SxAppRouter", "SxAppRouter", "应用路由", "arrows-turn-to-dots"),
        new("components/SxAppGlobalMenu", "SxAppGlobalMenu", "全局控制中心", "gear"),
        new("components/SxSettings", "SxSettings", "设置中心框架", "list-check")
    };

    /// <summary>
    /// Items of the Layout group, rendered in this order.
    /// </summary>
    private List<NavItem> _layoutItems = new()
    {
        new("components/SxArtboard", "SxArtboard", "画板", "crop"),
        new("components/SxStack", "SxStack", "堆叠布局", "layer-group"),
        new("components/SxGrid", "SxGrid", "网格系统", "grid-2"),
        new("components/SxCard", "SxCard", "卡片容器", "square"),
        new("components/SxHeader", "SxHeader", "顶栏", "window-maximize"),
        new("components/SxFooter", "SxFooter", "页脚", "window-minimize"),
        new("components/SxSection", "SxSection", "布局分段", "rectangle-list"),
        new("components/SxPageBox", "SxPageBox", "页面盒子", "square-full"),
        new("components/SxSpacer", "SxSpacer", "弹性间距", "arrows-left-right"),
        new("components/SxSplitter", "SxSplitter", "分割器", "columns-3"),
        new("components/SxMultiSplitter", "SxMultiSplitter", "多栏分割", "objects-column"),
        new("components/SxImage", "SxImage", "图片容器", "image"),
        new("components/SxHorizontalScroll", "SxHorizontalScroll", "横向滚动", "arrows-left-right"),
        new("components/SxOverflow", "SxOverflow", "溢出处理", "ellipsis")
    };

    /// <summary>
    /// Items of the Forms group. The SxCombobox entry passes true for IsDraft, which adds "
    /// (Draft)" to its title and the draft CSS class to its link.
    /// </summary>
    private List<NavItem> _formItems = new()
    {
        new("components/SxInput", "SxInput", "输入框", "input-text"),
        new("components/SxLabel", "SxLabel", "标签", "tag"),
        new("components/SxTextArea", "SxTextArea", "文本域", "align-left"),
        new("components/SxAutoComplete", "SxAutoComplete", "自动完成", "wand-magic-sparkles"),
        new("components/SxSearch", "SxSearch", "搜索框", "magnifying-glass"),
        new("components/SxCheckbox", "SxCheckbox", "复选框", "square-check"),
        new("components/SxRadioGroup", "SxRadioGroup", "单选框组", "circle-dot"),
        new("components/SxSelect", "SxSelect", "选择器", "list-ul"),
        new("components/SxSwitch", "SxSwitch", "开关", "toggle-on"),
        new("components/SxSlider", "SxSlider", "滑块", "sliders"),
        new("components/SxNumberInput", "SxNumberInput", "数字输入", "arrow-up-9-1"),
        new("components/SxDatePicker", "SxDatePicker", "日期选择", "calendar-day"),
        new("components/SxTimePicker", "SxTimePicker", "时间选择", "clock"),
        new("components/SxTimeRangePicker", "SxTimeRangePicker", "时间范围", "clock"),
        new("components/SxDateTimePicker", "SxDateTimePicker", "日期时间", "calendar-clock"),
        new("components/SxColorPicker", "SxColorPicker", "颜色选择", "eye-dropper"),
        new("components/SxRating", "SxRating", "评分", "star"),
        new("components/SxSecurityCode", "SxSecurityCode", "验证码", "shield-keyhole"),
        new("components/SxCombobox", "SxCombobox", "组合框", "list-dropdown", true),
        new("components/SxListbox", "SxListbox", "列表框", "rectangle-list"),
        new("components/SxCalendar", "SxCalendar", "日历面板", "calendar-days")
    };

    /// <summary>
    /// Items of the Charts group. The first entry's English name "Overview" is also the id of a
    /// top-level group, but ids are only used for group expansion and never for items, so the two
    /// do not interact.
    /// </summary>
    private List<NavItem> _chartItems = new()
    {
        new("components/charts-overview", "Overview", "概览", "circle-info"),
        new("components/SxChart", "SxChart", "基础图表", "chart-simple"),
        new("components/SxLineChart", "SxLineChart", "折线图", "chart-line"),
        new("components/SxAreaChart", "SxAreaChart", "面积图", "chart-area"),
        new("components/SxBarChart", "SxBarChart", "柱状图", "chart-column"),
        new("components/SxPieChart", "SxPieChart", "饼图", "chart-pie"),
        new("components/SxScatterChart", "SxScatterChart", "散点图", "braille"),
        new("components/SxRadarChart", "SxRadarChart", "雷达图", "radar"),
        new("components/SxGaugeChart", "SxGaugeChart", "仪表盘", "gauge-high"),
        new("components/SxFunnelChart", "SxFunnelChart", "漏斗图", "filter"),
        new("components/SxHeatmapChart", "SxHeatmapChart", "热力图", "grip"),
        new("components/SxCalendarChart", "SxCalendarChart", "日历图", "calendar-days"),
        new("components/SxPictorialBarChart", "SxPictorialBarChart", "象形柱图", "image"),
        new("components/SxLiquidfillChart", "SxLiquidfillChart", "水球图", "droplet"),
        new("components/SxWordcloudChart", "SxWordcloudChart", "词云图", "cloud"),
        new("components/SxTreeMapChart", "SxTreeMapChart", "矩形树图", "square"),
        new("components/SxSunburstChart", "SxSunburstChart", "旭日图", "sun"),
        new("components/SxCandlestickChart", "SxCandlestickChart", "K线图", "arrow-trend-up"),
        new("components/SxBoxplotChart", "SxBoxplotChart", "箱线图", "box"),
        new("components/SxGraphChart", "SxGraphChart", "关系图", "diagram-project"),
        new("components/SxTreeChart", "SxTreeChart", "树图", "sitemap"),
        new("components/SxSankeyChart", "SxSankeyChart", "桑基图", "water"),
        new("components/SxParallelChart", "SxParallelChart", "平行坐标图", "grip-lines-vertical"),
        new("components/SxThemeRiverChart", "SxThemeRiverChart", "主题河流图", "water"),
        new("components/SxMapChart", "SxMapChart", "地图", "map"),
        new("components/SxLinesChart", "SxLinesChart", "路径图", "route")
    };

    /// <summary>
    /// Sections of the Components group, each keyed by an English id that also serves as its
    /// expansion id. Each value pairs the section icon with its items. The grouped view walks this
    /// dictionary directly. The SxDataGrid entry under "Data Display" is turned into a nested group
    /// by RenderItem instead of a plain link.
    /// </summary>
    private Dictionary<string, (string Icon, List<NavItem> Items)> _componentSubCategories = new()
    {
        ["Actions"] = ("mouse-pointer", new List<NavItem>
                        {
                            new("components/SxButton", "SxButton", "按钮", "square-plus"),
                            new("components/SxToggleButton", "SxToggleButton", "切换按钮", "toggle-on"),
                            new("components/SxSplitButton", "SxSplitButton", "拆分按钮", "indentation"),
                            new("components/SxFab", "SxFab", "悬浮按钮", "plus"),
                            new("components/SxAnchor", "SxAnchor", "超链接", "link"),
                            new("components/SxSortableList", "SxSortableList", "可排序列表", "list-ol", true)
                        }),
        ["Data Display"] = ("chart-simple", new List<NavItem>
                        {
                            new("components/SxBadge", "SxBadge", "徽标", "certificate"),
                            new("components/SxPresenceBadge", "SxPresenceBadge", "在线状态", "circle-dot"),
                            new("components/SxCounterBadge", "SxCounterBadge", "计数徽标", "arrow-up-9-1", true),
                            new("components/SxTag", "SxTag", "标签", "tag"),
                            new("components/SxAvatar", "SxAvatar", "头像", "user-circle"),
                            new("components/SxPersona", "SxPersona", "人物卡片", "id-card"),
                            new("components/SxTable", "SxTable", "基础表格", "table"),
                            new("components/SxDataGrid", "SxDataGrid", "数据表格", "table-list"),
                            new("components/SxTree", "SxTree", "树形列表", "sitemap"),
                            new("components/SxList", "SxList", "列表", "list"),
                            new("components/SxTimeline", "SxTimeline", "时间轴", "timeline"),
                            new("components/SxQRCode", "SxQRCode", "二维码", "qrcode"),
                            new("components/SxIcon", "SxIcon", "图标封装", "icons"),
                            new("components/SxIconGallery", "SxIconGallery", "图标库", "images"),
                            new("components/SxDivider", "SxDivider", "分隔线", "grip-lines", true),
                            new("components/SxSkeleton", "SxSkeleton", "骨架屏", "rectangle-ad"),
                            new("components/SxHighlighter", "SxHighlighter", "文本高亮", "highlighter"),
                            new("components/SxTypography", "SxTypography", "排版", "font")
                        }),
        ["Navigation"] = ("location-arrow", new List<NavItem>
                        {
                            new("components/SxTabs", "SxTabs", "标签页", "table-columns"),
                            new("components/SxNavMenu", "SxNavMenu", "导航菜单", "bars"),
                            new("components/SxMenu", "SxMenu", "基础菜单容器", "list-dropdown"),
                            new("components/SxMenuButton", "SxMenuButton", "菜单按钮", "square-list"),
                            new("components/SxCommandBar", "SxCommandBar", "命令栏", "window-minimize"),
                            new("components/SxContextMenu", "SxContextMenu", "右键菜单", "mouse-pointer", true),
                            new("components/SxBreadcrumb", "SxBreadcrumb", "面包屑", "folder-tree"),
                            new("components/SxPagination", "SxPagination", "分页器", "list-ol"),
                            new("components/SxAccordion", "SxAccordion", "折叠面板", "bars-staggered")
                        }),
        ["Feedback"] = ("circle-exclamation", new List<NavItem>
                        {
                            new("components/SxDialog", "SxDialog", "对话框", "window-restore"),
                            new("components/SxDrawer", "SxDrawer", "抽屉", "sidebar"),
                            new("components/SxToast", "SxToast", "通知", "message-dots"),
                            new("components/SxTooltip", "SxTooltip", "文字提示", "comment-dots"),
                            new("components/SxMessageBar", "SxMessageBar", "信息栏", "message-exclamation"),
                            new("components/SxProgress", "SxProgress", "进度条", "bars-progress"),
                            new("components/SxProgressRing", "SxProgressRing", "环形进度", "circle-notch"),
                            new("components/SxTeachingBubble", "SxTeachingBubble", "教学气泡", "comment-dots"),
                            new("components/SxPopover", "SxPopover", "弹出框", "comment-dots"),
                            new("components/SxAnchoredRegion", "SxAnchoredRegion", "锚定区域", "anchor"),
                            new("components/SxAnimate", "SxAnimate", "动画控制器", "wand-sparkles"),
                            new("components/SxPullToRefresh", "SxPullToRefresh", "下拉刷新", "arrow-rotate-right")
                        }),
        ["Advanced"] = ("wand-magic-sparkles", new List<NavItem>
                        {
                            new("components/SxMarkdownViewer", "SxMarkdownViewer", "Markdown 查看", "file-lines"),
                            new("components/SxMarkdownEditor", "SxMarkdownEditor", "Markdown 编辑器", "pen-to-square"),
                            new("components/SxHtmlEditor", "SxHtmlEditor", "富文本编辑器", "code"),
                            new("components/SxCodeSnippet", "SxCodeSnippet", "代码片段", "code"),
                            new("components/SxInfiniteList", "SxInfiniteList", "无限滚动列表", "infinite"),
                            new("components/SxComponentDetail", "SxComponentDetail", "详情模版", "circle-info"),
                            new("components/SxEmoji", "SxEmoji", "表情符号", "face-smile", true)
                        })
    };

    /// <summary>
    /// Sub-pages shown inside the nested SxDataGrid group that RenderItem builds. The first entry
    /// reuses the parent's href, so the overview page is a plain link inside the group. Every href
    /// here contains "components/SxDataGrid", so a query that matches the parent through its href,
    /// such as "datagrid", also keeps all 21 sub-pages.
    /// </summary>
    private List<NavItem> _dataGridItems = new()
    {
        new("components/SxDataGrid", "Overview", "概览", "table-list"),
        new("components/SxDataGrid/GettingStarted", "Getting started", "快速上手", "table-list"),
        new("components/SxDataGrid/TypicalUsage", "Typical grid usage", "典型用法", "table-list"),
        new("components/SxDataGrid/ContentParameters", "Content parameters", "内容参数", "table-list"),
        new("components/SxDataGrid/AutoFit", "Auto fit", "自动适配", "table-list"),
        new("components/SxDataGrid/AutoItemsPerPage", "Auto items per page", "自动分页", "table-list"),
        new("components/SxDataGrid/CustomPaging", "Custom paging", "自定义分页", "table-list"),
        new("components/SxDataGrid/Filter", "Column filtering", "列筛选", "filter"),
        new("components/SxDataGrid/MultiLineText", "Multi line text in cells", "多行文本", "table-list"),
        new("components/SxDataGrid/Scrollbars", "Table with scrollbars", "滚动条表格", "table-list"),
        new("components/SxDataGrid/CustomComparerSort", "Custom comparer sort", "自定义比较器", "table-list"),
        new("components/SxDataGrid/CustomGridSort", "Custom GridSort", "自定义排序", "table-list"),
        new("components/SxDataGrid/Selection", "Single/Multi select", "单选/多选", "table-list"),
        new("components/SxDataGrid/DynamicColumns", "Dynamic columns", "动态列", "table-list"),
        new("components/SxDataGrid/HeaderGeneration", "Header generation", "表头生成", "table-list"),
        new("components/SxDataGrid/TemplateColumns", "Template columns", "模板列", "table-list"),
        new("components/SxDataGrid/MoreTemplateColumns", "More template columns", "更多模板列", "table-list"),
        new("components/SxDataGrid/Virtualization", "Virtualized grid", "虚拟滚动", "table-list"),
        new("components/SxDataGrid/RemoteData", "Remote data", "远程数据", "table-list"),
        new("components/SxDataGrid/ManualGrid", "Manual grid", "手动网格", "table-list"),
        new("components/SxDataGrid/MenuHeader", "Menu header", "菜单表头", "table-list")
    };

    /// <summary>
    /// Builds the flat list for the A-Z view by joining every section's items and ordering them by
    /// EnName with the default string comparer. The list is rebuilt on every access, and in A-Z
    /// mode each render reads it twice: once for the emptiness check and once to render the items.
    /// </summary>
    private List<NavItem> _allComponentsSorted
        => _componentSubCategories.Values
            .SelectMany(c => c.Items)
            .OrderBy(i => i.EnName)
            .ToList();

    /// <summary>
    /// Builds the render tree directly in C#. Sequence numbers are fixed literals tied to source
    /// position, as Blazor's diffing expects, so code inside loops reuses one number for every
    /// iteration. Each top-level group follows the same pattern: filter its list once, then skip
    /// the group entirely when nothing remains.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxNavMenu>(0);
        // Every selector in NavStyleMarkup is scoped under this class name, so renaming it here
        // means renaming them too.
        builder.AddComponentParameter(1, nameof(SxNavMenu.Class), "sx-workbench-nav");
        builder.AddComponentParameter(2, nameof(SxNavMenu.Collapsible), true);
        // The menu is passed Expanded true on every render. Its ExpandedChanged goes to
        // HandleMenuExpandedChanged, which keeps nothing.
        builder.AddComponentParameter(3, nameof(SxNavMenu.Expanded), true);
        builder.AddComponentParameter(4, nameof(SxNavMenu.ExpandedChanged), EventCallback.Factory.Create<bool>(this, HandleMenuExpandedChanged));
        builder.AddComponentParameter(5, nameof(SxNavMenu.ExpanderPosition), NavMenuExpanderPosition.Top);
        builder.AddComponentParameter(6, nameof(SxNavMenu.ShowFilter), true);
        builder.AddComponentParameter(7, nameof(SxNavMenu.ShowIndentLine), false);
        builder.AddAttribute(8, nameof(SxNavMenu.ChildContent), (RenderFragment)(b =>
        {
            // The filtered list is computed once and the same list is passed to RenderTopGroup, so
            // the emptiness check and the rendered items agree. The first argument is the
            // expansion id; it stays in English, apart from the localized title, so stored state
            // still applies after a language change.
            var overviewItems = GetFilteredItems(_overviewItems);
            if (overviewItems.Count > 0)
            {
                b.AddContent(9, RenderTopGroup("Overview", L["Nav.Overview"], "house", overviewItems));
            }

            var appItems = GetFilteredItems(_appItems);
            if (appItems.Count > 0)
            {
                // These id strings must match the defaults in _expandedIds for a group to start
                // open when nothing is stored.
                b.AddContent(10, RenderTopGroup("Application", L["Nav.Application"], "window-restore", appItems));
            }

            var layoutItems = GetFilteredItems(_layoutItems);
            if (layoutItems.Count > 0)
            {
                b.AddContent(11, RenderTopGroup("Layout", L["Nav.Layout"], "layer-group", layoutItems));
            }

            var formItems = GetFilteredItems(_formItems);
            if (formItems.Count > 0)
            {
                b.AddContent(12, RenderTopGroup("Forms", L["Nav.Forms"], "keyboard", formItems));
            }

            var chartItems = GetFilteredItems(_chartItems);
            if (chartItems.Count > 0)
            {
                b.AddContent(13, RenderTopGroup("Charts", L["Nav.Charts"], "chart-line", chartItems));
            }

            // In the grouped view the Components group appears if any section keeps at least one
            // item; in the A-Z view the flat list decides. Either way the check matches what the
            // child content below would render, so the header is not shown over an empty group.
            var hasComponents = _isGroupedView
                ? _componentSubCategories.Values.Any(sub => GetFilteredItems(sub.Items).Count > 0)
                : GetFilteredItems(_allComponentsSorted).Count > 0;

            if (hasComponents)
            {
                // Built inline instead of through RenderTopGroup because it needs HeaderActions
                // for the view toggle. Its expansion id is the literal "Components", the same id
                // used in the defaults and in HandleComponentsExpandedChanged.
                b.OpenComponent<SxNavMenuGroup>(14);
                b.AddComponentParameter(15, nameof(SxNavMenuGroup.Text), L["Nav.Components"]);
                b.AddComponentParameter(16, nameof(SxNavMenuGroup.IconName), "cubes");
                // Follows IsGroupExpanded, so during a filter this group opens by default even
                // when the stored state has it closed.
                b.AddComponentParameter(17, nameof(SxNavMenuGroup.Expanded), IsGroupExpanded("Components"));
                b.AddComponentParameter(18, nameof(SxNavMenuGroup.ExpandedChanged), EventCallback.Factory.Create<bool>(this, HandleComponentsExpandedChanged));
                b.AddAttribute(19, nameof(SxNavMenuGroup.HeaderActions), (RenderFragment)(hb =>
                {
                    hb.OpenComponent<SxTooltip>(20);
                    // Both the tooltip and the icon depend on the current mode. In the grouped
                    // view the text offers a switch to A-Z and the icon is layer-group; both flip
                    // on the next render after a toggle.
                    hb.AddComponentParameter(21, nameof(SxTooltip.Text), _isGroupedView ? L["Common.SwitchToAZ"] : L["Common.SwitchToGrouped"]);
                    hb.AddComponentParameter(22, nameof(SxTooltip.Position), TooltipPosition.Top);
                    hb.AddAttribute(23, nameof(SxTooltip.ChildContent), (RenderFragment)(tb =>
                    {
                        tb.OpenComponent<SxButton>(24);
                        tb.AddComponentParameter(25, nameof(SxButton.Appearance), ButtonAppearance.Transparent);
                        tb.AddComponentParameter(26, nameof(SxButton.Size), ControlSize.Small);
                        // Clicking runs ToggleViewMode. Because the callback is created with this
                        // component as its receiver, Blazor re-renders the sidebar after the task
                        // completes, so no explicit StateHasChanged is needed; the same holds for
                        // every ExpandedChanged callback here.
                        tb.AddComponentParameter(27, nameof(SxButton.OnClick), EventCallback.Factory.Create<MouseEventArgs>(this, ToggleViewMode));
                        tb.AddAttribute(28, nameof(SxButton.ChildContent), (RenderFragment)(ib =>
                        {
                            ib.OpenComponent<SxIcon>(29);
                            ib.AddComponentParameter(30, nameof(SxIcon.Name), _isGroupedView ? "layer-group" : "sort-alpha-down");
                            ib.CloseComponent();
                        }));
                        tb.CloseComponent();
                    }));
                    hb.CloseComponent();
                }));
                b.AddAttribute(31, nameof(SxNavMenuGroup.ChildContent), (RenderFragment)(cb =>
                {
                    if (_isGroupedView)
                    {
                        // Each section is filtered separately and skipped when empty. Its
                        // localized title comes from the key with spaces removed, so "Data
                        // Display" looks up "Nav.DataDisplay".
                        foreach (var category in _componentSubCategories)
                        {
                            var categoryItems = GetFilteredItems(category.Value.Items);
                            if (categoryItems.Count > 0)
                            {
                                cb.AddContent(32, RenderSubGroup(category.Key, L["Nav." + category.Key.Replace(" ", "")], category.Value.Icon, categoryItems));
                            }
                        }
                    }
                    else
                    {
                        // Items are placed straight into the group with no section headers;
                        // SxDataGrid still becomes its own nested group through RenderItem.
                        foreach (var item in GetFilteredItems(_allComponentsSorted))
                        {
                            cb.AddContent(33, RenderItem(item));
                        }
                    }
                }));
                b.CloseComponent();
            }
        }));
        builder.CloseComponent();
        // After the menu come three newlines and then the style block from NavStyleMarkup. Both
        // are added as raw markup rather than encoded text, on every render.
        builder.AddMarkupContent(34, "\n\n\n");
        builder.AddMarkupContent(35, NavStyleMarkup);
    }

    protected override void OnInitialized()
    {
        // Subscribes to both change events. Dispose removes the same handlers, so these lines and
        // the ones in Dispose must stay paired.
        Theme.Changed += OnStateChanged;
        L.Changed += OnStateChanged;
    }

    /// <summary>
    /// InvokeAsync runs the re-render on the renderer's synchronization context, since these events
    /// may be raised outside it; the returned task is not awaited.
    /// </summary>
    private void OnStateChanged() => InvokeAsync(StateHasChanged);

    public void Dispose()
    {
        Theme.Changed -= OnStateChanged;
        L.Changed -= OnStateChanged;
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // LoadState runs only after the first render, when JS interop is available. The first
        // paint therefore uses the field defaults, and a second render follows once the stored
        // state has been applied.
        if (firstRender)
        {
            await LoadState();
        }
    }

    /// <summary>
    /// Serializes an anonymous object whose property names, isGrouped and expanded, are exactly the
    /// names LoadState looks up, for example {"isGrouped":false,"expanded":["Overview","Forms"]}.
    /// Any exception from serialization or from the interop call is swallowed, so a save that fails
    /// changes only the in-memory state.
    /// </summary>
    private async Task SaveState()
    {
        try
        {
            var state = new
            {
                isGrouped = _isGroupedView,
                expanded = _expandedIds.ToList()
            };
            var json = JsonSerializer.Serialize(state);
            await JSRuntime.InvokeVoidAsync("localStorage.setItem", NavStateKey, json);
        }
        catch { }
    }

    /// <summary>
    /// Reads the stored JSON; a missing key returns null and leaves the defaults in place. The two
    /// properties are applied independently, so a document holding only isGrouped changes just the
    /// view mode. StateHasChanged is needed because this runs from OnAfterRenderAsync, which does
    /// not re-render on its own.
    /// </summary>
    private async Task LoadState()
    {
        try
        {
            var json = await JSRuntime.InvokeAsync<string>("localStorage.getItem", NavStateKey);
            if (!string.IsNullOrEmpty(json))
            {
                var state = JsonSerializer.Deserialize<JsonElement>(json);
                // GetBoolean throws when isGrouped is not a JSON boolean, and EnumerateArray
                // throws when expanded is not an array. Either exception ends the load at that
                // point and is caught below.
                if (state.TryGetProperty("isGrouped", out var isGroupedEl))
                {
                    _isGroupedView = isGroupedEl.GetBoolean();
                }
                if (state.TryGetProperty("expanded", out var expandedEl))
                {
                    // JSON null elements give null from GetString and are dropped, and Cast
                    // narrows the result to non-null strings. For example, ["Forms", null] becomes
                    // the set {"Forms"}.
                    var ids = expandedEl.EnumerateArray().Select(x => x.GetString()).Where(x => x != null).Cast<string>();
                    _expandedIds = new HashSet<string>(ids);
                }
                StateHasChanged();
            }
        }
        catch { }
    }

    /// <summary>
    /// Handles ExpandedChanged for every group. While filtering, it records collapses in
    /// _filterCollapsedIds, which is what IsGroupExpanded consults during a filter. It also mirrors
    /// every change into _expandedIds so the choice holds after the filter is cleared. For example,
    /// collapsing Forms while searching "pick" adds "Forms" to the filter set, removes it from
    /// _expandedIds and saves nothing until the next unfiltered save.
    /// </summary>
    private async Task HandleGroupExpandedChanged(string id, bool expanded)
    {
        if (IsFiltering)
        {
            if (!expanded)
            {
                _filterCollapsedIds.Add(id);
            }
            else
            {
                _filterCollapsedIds.Remove(id);
            }
        }

        if (expanded)
        {
            _expandedIds.Add(id);
        }
        else
        {
            _expandedIds.Remove(id);
        }

        if (!IsFiltering)
        {
            await SaveState();
        }
    }

    /// <summary>
    /// Fits the single-argument signature that EventCallback&lt;bool&gt; needs, with the id fixed
    /// to "Components".
    /// </summary>
    private Task HandleComponentsExpandedChanged(bool value)
        => HandleGroupExpandedChanged("Components", value);

    private bool IsExpanded(string id) => _expandedIds.Contains(id);

    /// <summary>
    /// Outside filtering, the persisted set decides whether a group is open. During filtering, a
    /// group counts as open unless its id is in _filterCollapsedIds, so matches are visible without
    /// the user opening each group.
    /// </summary>
    private bool IsGroupExpanded(string id)
    {
        if (!IsFiltering)
        {
            return IsExpanded(id);
        }

        return !_filterCollapsedIds.Contains(id);
    }

    /// <summary>
    /// Whitespace-only filter text counts as no filter. MatchesQuery trims the text, so " pie "
    /// filters the same way as "pie".
    /// </summary>
    private bool IsFiltering => !string.IsNullOrWhiteSpace(NavMenuContext?.FilterText);

    /// <summary>
    /// Flips between the grouped and A-Z views and saves immediately, even while filtering, and the
    /// expanded ids are saved along with the mode.
    /// </summary>
    private async Task ToggleViewMode()
    {
        _isGroupedView = !_isGroupedView;
        await SaveState();
    }

    /// <summary>
    /// Returns a fragment for a group whose items are each rendered by RenderItem. No filtering
    /// happens here, so callers pass lists that are already filtered. The id and items are captured
    /// by the closure and read when the fragment runs.
    /// </summary>
    private RenderFragment RenderTopGroup(string id, string title, string icon, IEnumerable<NavItem> items)
    {
        return b =>
        {
            b.OpenComponent<SxNavMenuGroup>(0);
            b.AddComponentParameter(1, nameof(SxNavMenuGroup.Text), title);
            b.AddComponentParameter(2, nameof(SxNavMenuGroup.IconName), icon);
            b.AddComponentParameter(3, nameof(SxNavMenuGroup.Expanded), IsGroupExpanded(id));
            // The lambda captures id, so each group reports its own id to
            // HandleGroupExpandedChanged.
            b.AddComponentParameter(4, nameof(SxNavMenuGroup.ExpandedChanged), EventCallback.Factory.Create<bool>(this, value => HandleGroupExpandedChanged(id, value)));
            b.AddAttribute(6, nameof(SxNavMenuGroup.ChildContent), (RenderFragment)(cb =>
            {
                foreach (var item in items)
                {
                    // Every item uses sequence 0 inside the loop. Each RenderItem fragment forms
                    // its own region, so the repeated number keeps diff positions stable.
                    cb.AddContent(0, RenderItem(item));
                }
            }));
            b.CloseComponent();
        };
    }

    /// <summary>
    /// Produces the same output as RenderTopGroup; the two differ only in where callers place the
    /// result, here for the sections inside the Components group.
    /// </summary>
    private RenderFragment RenderSubGroup(string id, string title, string icon, IEnumerable<NavItem> items)
    {
        return b =>
        {
            b.OpenComponent<SxNavMenuGroup>(0);
            b.AddComponentParameter(1, nameof(SxNavMenuGroup.Text), title);
            b.AddComponentParameter(2, nameof(SxNavMenuGroup.IconName), icon);
            b.AddComponentParameter(3, nameof(SxNavMenuGroup.Expanded), IsGroupExpanded(id));
            b.AddComponentParameter(4, nameof(SxNavMenuGroup.ExpandedChanged), EventCallback.Factory.Create<bool>(this, value => HandleGroupExpandedChanged(id, value)));
            b.AddAttribute(6, nameof(SxNavMenuGroup.ChildContent), (RenderFragment)(cb =>
            {
                foreach (var item in items)
                {
                    cb.AddContent(0, RenderItem(item));
                }
            }));
            b.CloseComponent();
        };
    }

    /// <summary>
    /// Renders one entry as a link with its Chinese name in a subtext span. The exception is an
    /// entry whose href is exactly "components/SxDataGrid", which becomes a nested group listing
    /// _dataGridItems. The comparison uses the raw, unnormalized href, so it applies wherever that
    /// item appears, in either the grouped or the A-Z view.
    /// </summary>
    private RenderFragment RenderItem(NavItem item)
    {
        return b =>
        {
            if (item.Href == "components/SxDataGrid")
            {
                // The sub-pages are filtered apart from the parent. With "datagrid" all 21 remain.
                // With "virtual" the parent fails MatchesQuery in its own section, because neither
                // its names nor its href contain that text, so this nested group is never built.
                var filteredDataGridItems = GetFilteredItems(_dataGridItems);
                b.OpenComponent<SxNavMenuGroup>(0);
                b.AddComponentParameter(1, nameof(SxNavMenuGroup.Text), BuildItemTitle(item));
                b.AddComponentParameter(2, nameof(SxNavMenuGroup.IconName), item.Icon);
                // The expansion id "SxDataGrid" is not among the defaults, so this group starts
                // closed unless stored state or an active filter opens it.
                b.AddComponentParameter(3, nameof(SxNavMenuGroup.Expanded), IsGroupExpanded("SxDataGrid"));
                b.AddComponentParameter(4, nameof(SxNavMenuGroup.ExpandedChanged), EventCallback.Factory.Create<bool>(this, value => HandleGroupExpandedChanged("SxDataGrid", value)));
                b.AddComponentParameter(5, nameof(SxNavMenuGroup.Class), GetItemClass(item));
                b.AddAttribute(6, nameof(SxNavMenuGroup.ChildContent), (RenderFragment)(cb =>
                {
                    foreach (var subItem in filteredDataGridItems)
                    {
                        cb.OpenComponent<SxNavMenuLink>(0);
                        cb.AddComponentParameter(1, nameof(SxNavMenuLink.Text), BuildItemTitle(subItem));
                        cb.AddComponentParameter(2, nameof(SxNavMenuLink.Href), NormalizeHref(subItem.Href));
                        cb.AddComponentParameter(3, nameof(SxNavMenuLink.IconName), subItem.Icon);
                        // NavLinkMatch.All marks a link active only when the whole URL matches, so
                        // the overview link "/components/SxDataGrid" is not active on sub-pages
                        // such as "/components/SxDataGrid/Filter".
                        cb.AddComponentParameter(4, nameof(SxNavMenuLink.Match), NavLinkMatch.All);
                        cb.AddComponentParameter(5, nameof(SxNavMenuLink.Class), GetItemClass(subItem));
                        cb.AddAttribute(6, nameof(SxNavMenuLink.ChildContent), (RenderFragment)(ccb =>
                        {
                            ccb.OpenElement(0, "span");
                            ccb.AddAttribute(1, "class", "sx-workbench-nav-item-subtext");
                            // The span carries the subtext class, which the grid rules in
                            // NavStyleMarkup place in the second row under the title.
                            ccb.AddContent(2, subItem.CnName);
                            ccb.CloseElement();
                        }));
                        cb.CloseComponent();
                    }
                }));
                b.CloseComponent();
            }
            else
            {
                b.OpenComponent<SxNavMenuLink>(0);
                b.AddComponentParameter(1, nameof(SxNavMenuLink.Text), BuildItemTitle(item));
                b.AddComponentParameter(2, nameof(SxNavMenuLink.Href), NormalizeHref(item.Href));
                b.AddComponentParameter(3, nameof(SxNavMenuLink.IconName), item.Icon);
                b.AddComponentParameter(4, nameof(SxNavMenuLink.Match), NavLinkMatch.All);
                b.AddComponentParameter(5, nameof(SxNavMenuLink.Class), GetItemClass(item));
                b.AddAttribute(6, nameof(SxNavMenuLink.ChildContent), (RenderFragment)(cb =>
                {
                    cb.OpenElement(0, "span");
                    cb.AddAttribute(1, "class", "sx-workbench-nav-item-subtext");
                    cb.AddContent(2, item.CnName);
                    cb.CloseElement();
                }));
                b.CloseComponent();
            }
        };
    }

    /// <summary>
    /// Takes the whole menu's collapse toggle, ignores the value and completes without storing
    /// anything.
    /// </summary>
    private Task HandleMenuExpandedChanged(bool _) => Task.CompletedTask;

    /// <summary>
    /// Turns stored relative hrefs into root-relative ones. "components/SxButton" becomes
    /// "/components/SxButton", an href already starting with "/" is returned unchanged, and null,
    /// empty or blank input becomes "/".
    /// </summary>
    private static string NormalizeHref(string href)
    {
        if (string.IsNullOrWhiteSpace(href))
        {
            return "/";
        }

        return href.StartsWith("/", StringComparison.Ordinal) ? href : $"/{href}";
    }

    /// <summary>
    /// Builds the title from the English name, adding " (Draft)" for drafts, so SxEmoji shows as
    /// "SxEmoji (Draft)". The Chinese name is not part of the title; RenderItem puts it in the
    /// subtext span.
    /// </summary>
    private static string BuildItemTitle(NavItem item)
    {
        var draftSuffix = item.IsDraft ? " (Draft)" : "";
        return $"{item.EnName}{draftSuffix}";
    }

    /// <summary>
    /// The class string always starts with the base class. Drafts also get the modifier, giving
    /// "sx-workbench-nav-item sx-workbench-nav-item--draft", which NavStyleMarkup renders at 0.4
    /// opacity.
    /// </summary>
    private static string GetItemClass(NavItem item)
    {
        var classes = new StringBuilder("sx-workbench-nav-item");
        if (item.IsDraft)
        {
            classes.Append(" sx-workbench-nav-item--draft");
        }

        return classes.ToString();
    }

    /// <summary>
    /// Both branches return a new list, so callers can count it and then enumerate it without
    /// running the query again. Without a filter the source order is kept as is.
    /// </summary>
    private List<NavItem> GetFilteredItems(IEnumerable<NavItem> items)
    {
        if (!IsFiltering)
        {
            return items.ToList();
        }

        return items.Where(MatchesQuery).ToList();
    }

    /// <summary>
    /// An item matches when its English name, Chinese name or href contains the trimmed query,
    /// ignoring case. With "chart", SxPieChart matches by name; with "charts-overview", the charts
    /// overview page matches only through its href.
    /// </summary>
    private bool MatchesQuery(NavItem item)
    {
        // Repeats the IsFiltering check so the method still returns true when called with no
        // active filter.
        if (!IsFiltering)
        {
            return true;
        }

        var query = NavMenuContext?.FilterText?.Trim();
        if (string.IsNullOrEmpty(query))
        {
            return true;
        }

        return ContainsIgnoreCase(item.EnName, query)
            || ContainsIgnoreCase(item.CnName, query)
            || ContainsIgnoreCase(item.Href, query);
    }

    /// <summary>
    /// A null or empty source never matches. OrdinalIgnoreCase compares characters without culture
    /// rules, so "sxbutton" finds "SxButton". Chinese text has no case and must match exactly.
    /// </summary>
    private static bool ContainsIgnoreCase(string? source, string query)
    {
        return !string.IsNullOrEmpty(source)
            && source.Contains(query, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Every rule is scoped under .sx-workbench-nav, the class passed to SxNavMenu. The rules style
    /// first- and second-level group headers differently by data-level. Each link is laid out as a
    /// two-column grid: the icon spans both rows, the title sits in row 1 and the subtext span in
    /// row 2. The active link gets the brand background, backgrounds are stripped when the menu has
    /// its collapsed class, and the draft class from GetItemClass gives 0.4 opacity.
    /// </summary>
    private const string NavStyleMarkup =
        "<style>\n" +
        "    .sx-workbench-nav {\n" +
        "        --sx-workbench-nav-pad-x: var(--sx-spacing-xs);\n" +
        "        padding: 0;\n" +
        "        /* No fixed height - let content determine size */\n" +
        "        overflow: visible;\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-tree {\n" +
        "        gap: 0;\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item:not([data-level=\"1\"]) {\n" +
        "        padding-right: var(--sx-spacing-xs);\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item[data-level=\"1\"] > .sx-nav-menu-group-header {\n" +
        "        display: flex;\n" +
        "        align-items: center;\n" +
        "        justify-content: flex-start;\n" +
        "        padding: var(--sx-spacing-s) var(--sx-workbench-nav-pad-x);\n" +
        "        cursor: pointer;\n" +
        "        user-select: none;\n" +
        "        transition: all 0.2s;\n" +
        "        background: var(--sx-colorNeutralBackground3);\n" +
        "        border-bottom: none;\n" +
        "        border-radius: 0;\n" +
        "        text-align: left;\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item[data-level=\"1\"] > .sx-nav-menu-group-header:hover {\n" +
        "        background: var(--sx-colorNeutralBackground3);\n" +
        "        color: var(--sx-colorBrandForeground1);\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item[data-level=\"1\"] > .sx-nav-menu-group-header:hover .sx-nav-menu-item-text {\n" +
        "        color: var(--sx-colorBrandForeground1);\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item[data-level=\"1\"] > .sx-nav-menu-group-header:hover .sx-nav-menu-icon-slot {\n" +
        "        color: var(--sx-colorBrandForeground1);\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item[data-level=\"1\"] > .sx-nav-menu-group-header.sx-nav-menu-item-link--collapsed {\n" +
        "        background: transparent;\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item[data-level=\"1\"].sx-nav-menu-group--expanded > .sx-nav-menu-group-header {\n" +
        "        background: var(--sx-colorNeutralBackground1);\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item[data-level=\"1\"] .sx-nav-menu-item-text {\n" +
        "        flex: 1;\n" +
        "        font-size: var(--sx-font-size-sm);\n" +
        "        font-weight: 800;\n" +
        "        color: var(--sx-colorNeutralForeground1);\n" +
        "        letter-spacing: 0.05em;\n" +
        "        text-transform: none;\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item[data-level=\"1\"].sx-nav-menu-group--expanded .sx-nav-menu-item-text {\n" +
        "        font-weight: 900;\n" +
        "        color: var(--sx-colorNeutralForeground1);\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item[data-level=\"1\"] .sx-nav-menu-icon-slot {\n" +
        "        width: 1.25rem;\n" +
        "        font-size: var(--sx-icon-size-sm);\n" +
        "        color: var(--sx-colorNeutralForeground3);\n" +
        "        margin-right: var(--sx-spacing-s);\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item[data-level=\"2\"] > .sx-nav-menu-group-header {\n" +
        "        display: grid;\n" +
        "        grid-template-columns: var(--sx-nav-menu-icon-slot) 1fr auto;\n" +
        "        column-gap: var(--sx-spacing-s);\n" +
        "        align-items: center;\n" +
        "        padding: var(--sx-spacing-s) var(--sx-workbench-nav-pad-x) var(--sx-spacing-s) calc(var(--sx-workbench-nav-pad-x) * 1.25);\n" +
        "        cursor: pointer;\n" +
        "        user-select: none;\n" +
        "        background: var(--sx-colorNeutralBackgroundSubtle);\n" +
        "        text-align: left;\n" +
        "        font-weight: 800;\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item[data-level=\"2\"] > .sx-nav-menu-group-header:hover {\n" +
        "        background: var(--sx-colorNeutralBackground3);\n" +
        "        color: var(--sx-colorBrandForeground1);\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item[data-level=\"2\"] > .sx-nav-menu-group-header:hover .sx-nav-menu-item-text {\n" +
        "        color: var(--sx-colorBrandForeground1);\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item[data-level=\"2\"] > .sx-nav-menu-group-header:hover .sx-nav-menu-icon-slot {\n" +
        "        color: var(--sx-colorBrandForeground1);\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item[data-level=\"2\"] .sx-nav-menu-icon-slot {\n" +
        "        width: var(--sx-nav-menu-icon-slot);\n" +
        "        min-width: var(--sx-nav-menu-icon-slot);\n" +
        "        font-size: var(--sx-icon-size-sm);\n" +
        "        color: var(--sx-colorNeutralForeground4);\n" +
        "        margin-right: 0;\n" +
        "        text-align: center;\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item[data-level=\"2\"] .sx-nav-menu-item-text {\n" +
        "        flex: 1;\n" +
        "        font-size: var(--sx-font-size-sm);\n" +
        "        font-weight: 800;\n" +
        "        color: var(--sx-colorNeutralForeground1);\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item[data-level=\"2\"] > .sx-nav-menu-group-header .sx-nav-menu-item-text {\n" +
        "        font-weight: 800;\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item.sx-nav-menu-link > .sx-nav-menu-item-link {\n" +
        "        display: grid;\n" +
        "        grid-template-columns: var(--sx-nav-menu-icon-slot) 1fr;\n" +
        "        grid-template-rows: min-content min-content;\n" +
        "        column-gap: var(--sx-spacing-s);\n" +
        "        row-gap: 0;\n" +
        "        align-items: start;\n" +
        "        padding: var(--sx-spacing-s) var(--sx-workbench-nav-pad-x);\n" +
        "        margin: 0;\n" +
        "        color: var(--sx-colorNeutralForeground1);\n" +
        "        text-decoration: none;\n" +
        "        border-radius: var(--sx-borderRadiusMedium);\n" +
        "        transition: all 0.2s;\n" +
        "        cursor: pointer;\n" +
        "        text-align: left;\n" +
        "        font-weight: var(--sx-fontWeightRegular);\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item > .sx-nav-menu-item-link--collapsed:not(.sx-nav-menu-item-link--active) {\n" +
        "        background: transparent;\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item.sx-nav-menu-link > .sx-nav-menu-item-link:hover {\n" +
        "        background: var(--sx-colorNeutralBackground3);\n" +
        "        color: var(--sx-colorNeutralForeground1);\n" +
        "        outline: 1px solid var(--sx-colorNeutralStroke1);\n" +
        "        outline-offset: -1px;\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item > .sx-nav-menu-item-link--collapsed:hover {\n" +
        "        outline: none;\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item.sx-nav-menu-link > .sx-nav-menu-item-link .sx-nav-menu-icon-slot {\n" +
        "        margin-right: 0;\n" +
        "        width: var(--sx-nav-menu-icon-slot);\n" +
        "        font-size: var(--sx-icon-size-md);\n" +
        "        color: var(--sx-colorNeutralForeground3);\n" +
        "        text-align: center;\n" +
        "        grid-column: 1;\n" +
        "        grid-row: 1 / span 2;\n" +
        "        align-self: center;\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item.sx-nav-menu-link > .sx-nav-menu-item-link--active {\n" +
        "        background: var(--sx-colorBrandBackground1);\n" +
        "        color: #ffffff;\n" +
        "        box-shadow: var(--sx-shadow4);\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item.sx-nav-menu-link > .sx-nav-menu-item-link.sx-nav-menu-item-link--active:hover {\n" +
        "        background: var(--sx-colorBrandBackground1);\n" +
        "        color: #ffffff;\n" +
        "        outline: 1px solid var(--sx-colorNeutralStroke1);\n" +
        "        outline-offset: -1px;\n" +
        "        filter: brightness(0.9);\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item.sx-nav-menu-link > .sx-nav-menu-item-link--active .sx-nav-menu-icon-slot,\n" +
        "    .sx-workbench-nav .sx-nav-menu-item.sx-nav-menu-link > .sx-nav-menu-item-link--active .sx-nav-menu-item-text,\n" +
        "    .sx-workbench-nav .sx-nav-menu-item.sx-nav-menu-link > .sx-nav-menu-item-link--active .sx-workbench-nav-item-subtext {\n" +
        "        color: #ffffff;\n" +
        "        opacity: 1;\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav.sx-nav-menu--collapsed .sx-nav-menu-item[data-level=\"1\"] > .sx-nav-menu-group-header,\n" +
        "    .sx-workbench-nav.sx-nav-menu--collapsed .sx-nav-menu-item[data-level=\"2\"] > .sx-nav-menu-group-header {\n" +
        "        background: transparent;\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav.sx-nav-menu--collapsed .sx-nav-menu-item[data-level=\"1\"].sx-nav-menu-group--expanded > .sx-nav-menu-group-header {\n" +
        "        background: transparent;\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav.sx-nav-menu--collapsed .sx-nav-menu-item.sx-nav-menu-link > .sx-nav-menu-item-link--collapsed {\n" +
        "        background: transparent;\n" +
        "        box-shadow: none;\n" +
        "        outline: none;\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav.sx-nav-menu--collapsed .sx-nav-menu-item.sx-nav-menu-link > .sx-nav-menu-item-link--collapsed.sx-nav-menu-item-link--active {\n" +
        "        background: transparent;\n" +
        "        color: var(--sx-colorBrandForeground1);\n" +
        "        box-shadow: none;\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav.sx-nav-menu--collapsed .sx-nav-menu-item.sx-nav-menu-link > .sx-nav-menu-item-link--collapsed.sx-nav-menu-item-link--active .sx-nav-menu-icon-slot,\n" +
        "    .sx-workbench-nav.sx-nav-menu--collapsed .sx-nav-menu-item.sx-nav-menu-link > .sx-nav-menu-item-link--collapsed.sx-nav-menu-item-link--active .sx-nav-menu-item-text,\n" +
        "    .sx-workbench-nav.sx-nav-menu--collapsed .sx-nav-menu-item.sx-nav-menu-link > .sx-nav-menu-item-link--collapsed.sx-nav-menu-item-link--active .sx-workbench-nav-item-subtext {\n" +
        "        color: var(--sx-colorBrandForeground1);\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-workbench-nav-item--draft {\n" +
        "        opacity: 0.4;\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item.sx-nav-menu-link .sx-nav-menu-item-text {\n" +
        "        grid-column: 2;\n" +
        "        grid-row: 1;\n" +
        "        display: block;\n" +
        "        line-height: 1.05;\n" +
        "        font-size: var(--sx-font-size-base);\n" +
        "        font-weight: 400;\n" +
        "        color: var(--sx-colorNeutralForeground1);\n" +
        "        text-align: left;\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item[data-level]:not([data-level=\"1\"]) .sx-nav-menu-item-text {\n" +
        "        font-weight: var(--sx-fontWeightRegular);\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-nav-menu-item[data-level]:not([data-level=\"1\"]) > .sx-nav-menu-item-link--active {\n" +
        "        font-weight: var(--sx-fontWeightRegular);\n" +
        "    }\n" +
        "\n" +
        "    .sx-workbench-nav .sx-workbench-nav-item-subtext {\n" +
        "        grid-column: 2;\n" +
        "        grid-row: 2;\n" +
        "        display: block;\n" +
        "        line-height: 1.05;\n" +
        "        font-size: var(--sx-font-size-xs);\n" +
        "        color: var(--sx-colorNeutralForeground3);\n" +
        "        text-align: left;\n" +
        "        margin-top: var(--sx-spacing-mini);\n" +
        "    }\n" +
        "</style>";

    /// <summary>
    /// The immutable entry type used by every list above. Href is stored without a leading slash
    /// and normalized at render time. IsDraft defaults to false and drives both the title suffix
    /// and the draft CSS class.
    /// </summary>
    private record NavItem(string Href, string EnName, string CnName, string Icon, bool IsDraft = false);
}
