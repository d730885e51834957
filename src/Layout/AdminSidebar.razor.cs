/*
 * Renders a filterable navigation menu holding one group of nine admin links, building the render
 * tree by hand with RenderTreeBuilder. The group's open state is kept in a set of group ids.
 * BuildRenderTree reads the set through IsGroupExpanded, and the group's ExpandedChanged callback
 * writes to it through HandleGroupExpandedChanged. After that write, this component re-renders and
 * passes the new value back down. The set belongs to the component instance, so the state lasts
 * only as long as that instance.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using BrinoRex.Blazor.Components;

namespace BrinoRex.Workbench.Layout;

public class AdminSidebar : ComponentBase
{
    /// <summary>
    /// Key for the single group in _expandedIds; the same constant is used for both the read and
    /// the write, so the two stay in step.
    /// </summary>
    private const string GroupAdmin = "AdminPlatform";
    /// <summary>
    /// Seeded with the group id so the first render passes Expanded as true; any id not in the set
    /// counts as collapsed.
    /// </summary>
    private HashSet<string> _expandedIds = [GroupAdmin];

    private bool IsGroupExpanded(string id) => _expandedIds.Contains(id);

    /// <summary>
    /// Because this is a HashSet, repeated values are harmless: adding an id that is already
    /// present, or removing one that is absent, changes nothing.
    /// </summary>
    private void HandleGroupExpandedChanged(string id, bool expanded)
    {
        if (expanded)
            _expandedIds.Add(id);
        else
            _expandedIds.Remove(id);
    }

    /// <summary>
    /// Sequence numbers 0 to 55 are constants, unique and increasing in source order, and Blazor's
    /// diffing relies on them to match frames between renders. A new link needs fresh literal
    /// numbers, not values computed at run time.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxNavMenu>(0);
        __builder.AddComponentParameter(1, "ShowFilter", true);
        __builder.AddComponentParameter(2, "FilterPlaceholder", "Filter");
        __builder.AddComponentParameter(3, "FilterPlaceholderZh", "筛选导航");
        __builder.AddAttribute(4, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxNavMenuGroup>(5);
            __builder2.AddComponentParameter(6, "Text", "管理平台");
            __builder2.AddComponentParameter(7, "IconName", "shield-halved");
            __builder2.AddComponentParameter(8, "Expanded", IsGroupExpanded(GroupAdmin));
            // The callback is created with this as its receiver, so after the handler updates the
            // set, Blazor re-renders this component and IsGroupExpanded supplies the new Expanded
            // value.
            __builder2.AddComponentParameter(9, "ExpandedChanged",
                EventCallback.Factory.Create<bool>(this, value => HandleGroupExpandedChanged(GroupAdmin, value)));
            __builder2.AddAttribute(10, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<SxNavMenuLink>(11);
                __builder3.AddComponentParameter(12, "Text", "管理总览");
                __builder3.AddComponentParameter(13, "Href", "/admin");
                __builder3.AddComponentParameter(14, "IconName", "gauge-high");
                // Only the overview asks for a whole-URL match: /admin is a prefix of every other
                // Href here, so a prefix match would mark it active on every page in the group.
                __builder3.AddComponentParameter(15, "Match", NavLinkMatch.All);
                __builder3.CloseComponent();
                // Whitespace text between sibling links; it adds no element of its own.
                __builder3.AddMarkupContent(16, "\n        ");
                __builder3.OpenComponent<SxNavMenuLink>(17);
                __builder3.AddComponentParameter(18, "Text", "用户管理");
                __builder3.AddComponentParameter(19, "Href", "/admin/users");
                __builder3.AddComponentParameter(20, "IconName", "users");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(21, "\n        ");
                __builder3.OpenComponent<SxNavMenuLink>(22);
                __builder3.AddComponentParameter(23, "Text", "角色管理");
                __builder3.AddComponentParameter(24, "Href", "/admin/roles");
                __builder3.AddComponentParameter(25, "IconName", "user-shield");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(26, "\n        ");
                __builder3.OpenComponent<SxNavMenuLink>(27);
                __builder3.AddComponentParameter(28, "Text", "分组管理");
                __builder3.AddComponentParameter(29, "Href", "/admin/groups");
                __builder3.AddComponentParameter(30, "IconName", "users-rectangle");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(31, "\n        ");
                __builder3.OpenComponent<SxNavMenuLink>(32);
                __builder3.AddComponentParameter(33, "Text", "客户端管理");
                __builder3.AddComponentParameter(34, "Href", "/admin/clients");
                __builder3.AddComponentParameter(35, "IconName", "window-restore");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(36, "\n        ");
                __builder3.OpenComponent<SxNavMenuLink>(37);
                __builder3.AddComponentParameter(38, "Text", "配置管理");
                __builder3.AddComponentParameter(39, "Href", "/admin/profiles");
                __builder3.AddComponentParameter(40, "IconName", "sliders");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(41, "\n        ");
                __builder3.OpenComponent<SxNavMenuLink>(42);
                __builder3.AddComponentParameter(43, "Text", "会话管理");
                __builder3.AddComponentParameter(44, "Href", "/admin/sessions");
                __builder3.AddComponentParameter(45, "IconName", "clock-rotate-left");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(46, "\n        ");
                __builder3.OpenComponent<SxNavMenuLink>(47);
                __builder3.AddComponentParameter(48, "Text", "服务器管理");
                __builder3.AddComponentParameter(49, "Href", "/admin/servers");
                __builder3.AddComponentParameter(50, "IconName", "server");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(51, "\n        ");
                __builder3.OpenComponent<SxNavMenuLink>(52);
                __builder3.AddComponentParameter(53, "Text", "共享配置管理");
                __builder3.AddComponentParameter(54, "Href", "/admin/shared-profiles");
                __builder3.AddComponentParameter(55, "IconName", "users-gear");
                __builder3.CloseComponent();
            }));
            // Each Close pairs with the most recent open Open: the group closes here inside the
            // menu's ChildContent, and the menu closes last.
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }
}
