/*
 * Renders a demo page for the settings components: a header, then a playground that is given a
 * showcase card, a live preview and a fixed razor sample. The preview nests a container, two
 * groups and three items, and each item hosts one control. Only the switch is wired back to page
 * state, through _mockSwitch. The showcase card lists the three component roles as list items. The
 * code sample is a constant string, set once and passed to the playground as is.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Components.App;
using BrinoRex.App.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxSettings")]
public class SettingsPage : ComponentBase
{
    /// <summary>
    /// Backs the preview switch and starts on. The switch's ValueChanged callback writes the new
    /// value back here, so the switch keeps its state across re-renders.
    /// </summary>
    private bool _mockSwitch = true;
    
    /// <summary>
    /// This is a verbatim string, so each doubled quote stands for one quote character in the
    /// sample text.
    /// </summary>
    private string _currentCode = 
@"<SxSettingsContainer Heading=""设置中心"">
    <SxSettingsGroup Title=""通用"" Icon=""gear"">
        <SxSettingsItem Title=""显示模式"" Description=""切换深浅色外观"">
            <SxSwitch />
        </SxSettingsItem>
    </SxSettingsGroup>
</SxSettingsContainer>";

    /// <summary>
    /// Sequence numbers run 0–18 here, 19–53 in RenderBlazor and 54–80 in RenderShowcase. Each must
    /// stay fixed at its call site, because the renderer matches frames by these numbers between
    /// renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxSettings 声明式设置引擎");
        builder.AddComponentParameter(2, "Description", "用于构建标准化的设置中心页面。采用 Master-Detail 结构，支持自动侧边栏导航、组滚动联动以及响应式布局。");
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
                box.AddComponentParameter(14, "ComponentName", "SxSettings");
                // The showcase and the preview are passed as fragments, so the playground decides
                // when and where each one renders. No inspector groups or update callback are
                // given, so this page offers no editable properties.
                box.AddComponentParameter(15, "Showcase", RenderShowcase);
                box.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(17, "CurrentCode", _currentCode);
                box.AddComponentParameter(18, "CodeLanguage", "razor");
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// A new delegate is built on each access. The outer div has a fixed 400px height and hidden
    /// overflow, so anything in the settings container taller than that box is clipped.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenElement(19, "div");
        builder.AddAttribute(20, "style", "height: 400px; border: 1px solid var(--sx-colorNeutralStroke1); border-radius: 8px; background: var(--sx-colorNeutralBackground1); overflow: hidden;");
        builder.OpenComponent<SxSettingsContainer>(21);
        builder.AddComponentParameter(22, "Heading", "设置中心");
        builder.AddAttribute(23, "ChildContent", (RenderFragment)(container =>
        {
            container.OpenComponent<SxSettingsGroup>(24);
            container.AddComponentParameter(25, "Title", "基本设置");
            container.AddComponentParameter(26, "Icon", "user");
            container.AddAttribute(27, "ChildContent", (RenderFragment)(group =>
            {
                group.OpenComponent<SxSettingsItem>(28);
                group.AddComponentParameter(29, "Title", "个人头像");
                group.AddComponentParameter(30, "Description", "上传或修改你的账户头像");
                group.AddAttribute(31, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<SxButton>(32);
                    item.AddComponentParameter(33, "Size", ControlSize.Small);
                    item.AddAttribute(34, "ChildContent", (RenderFragment)(button =>
                    {
                        button.AddMarkupContent(35, "上传新头像");
                    }));
                    item.CloseComponent();
                }));
                group.CloseComponent();
                // This whitespace markup comes from source formatting. It renders as a text node
                // between the two sibling items.
                group.AddMarkupContent(36, "\n                        ");

                group.OpenComponent<SxSettingsItem>(37);
                group.AddComponentParameter(38, "Title", "公开主页");
                group.AddComponentParameter(39, "Description", "允许其他人查看你的成就");
                group.AddAttribute(40, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<SxSwitch>(41);
                    // Value and ValueChanged together give two-way binding by hand. The lambda
                    // stores the new value, and because the callback's receiver is the page, the
                    // page re-renders and passes the switch its own value back.
                    item.AddComponentParameter(42, "Value", _mockSwitch);
                    item.AddComponentParameter(43, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => _mockSwitch = value));
                    item.CloseComponent();
                }));
                group.CloseComponent();
            }));
            container.CloseComponent();
            container.AddMarkupContent(44, "\n\n                    ");

            container.OpenComponent<SxSettingsGroup>(45);
            container.AddComponentParameter(46, "Title", "通知");
            container.AddComponentParameter(47, "Icon", "bell");
            container.AddAttribute(48, "ChildContent", (RenderFragment)(group =>
            {
                group.OpenComponent<SxSettingsItem>(49);
                group.AddComponentParameter(50, "Title", "邮件通知");
                group.AddComponentParameter(51, "Description", "接收每日学习进度报告");
                group.AddAttribute(52, "ChildContent", (RenderFragment)(item =>
                {
                    // The checkbox gets no parameters, so the page holds none of its state.
                    item.OpenComponent<SxCheckbox>(53);
                    item.CloseComponent();
                }));
                group.CloseComponent();
            }));
            container.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Static content only: three list items stacked vertically with a 0.5rem gap inside a card.
    /// Each item names one component in its child content and gives a short role text as its
    /// secondary text.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenElement(54, "div");
        builder.AddAttribute(55, "style", "padding: 1rem;");
        builder.OpenComponent<SxCard>(56);
        builder.AddComponentParameter(57, "Title", "核心组件说明");
        builder.AddComponentParameter(58, "Icon", "circle-info");
        builder.AddAttribute(59, "ChildContent", (RenderFragment)(card =>
        {
            card.OpenComponent<SxStack>(60);
            card.AddComponentParameter(61, "Orientation", StackOrientation.Vertical);
            card.AddComponentParameter(62, "GapValue", "0.5rem");
            card.AddAttribute(63, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<SxListItem>(64);
                stack.AddComponentParameter(65, "Icon", "window-restore");
                stack.AddComponentParameter(66, "SecondaryText", "最外层容器，提供布局和级联上下文。");
                // AddContent emits the name as text, so it is HTML-encoded, unlike the
                // AddMarkupContent calls, whose strings are inserted as markup.
                stack.AddAttribute(67, "ChildContent", (RenderFragment)(text => text.AddContent(68, "SxSettingsContainer")));
                stack.CloseComponent();
                stack.AddMarkupContent(69, "\n                    ");

                stack.OpenComponent<SxListItem>(70);
                stack.AddComponentParameter(71, "Icon", "layer-group");
                stack.AddComponentParameter(72, "SecondaryText", "逻辑分组，自动在侧边栏生成导航项。");
                stack.AddAttribute(73, "ChildContent", (RenderFragment)(text => text.AddContent(74, "SxSettingsGroup")));
                stack.CloseComponent();
                stack.AddMarkupContent(75, "\n                    ");

                stack.OpenComponent<SxListItem>(76);
                stack.AddComponentParameter(77, "Icon", "list");
                stack.AddComponentParameter(78, "SecondaryText", "最小原子项，包含标题、描述和控制区域。");
                stack.AddAttribute(79, "ChildContent", (RenderFragment)(text => text.AddContent(80, "SxSettingsItem")));
                stack.CloseComponent();
            }));
            card.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };
}
