/*
 * Builds a routed Blazor test page by hand in code: a header section, then a section holding four
 * cards that show state, navigation links, a scrolling list and instance info. The state on screen
 * is a click counter, a count of one-second timer ticks and a short random ID, all held in the
 * component instance. The route's Level value, raised to at least 1, sets the title, the list
 * items and the next-level link, and no link is offered from level 3 up. Each string is picked at
 * render time between English and Chinese from the injected locale. OnInitialized subscribes to
 * locale changes and starts the timer, and Dispose undoes both.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using BrinoRex.Blazor.Components;
using BrinoRex.Core;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// Two routes share this page; on the bare route a new instance keeps the default Level of 1, and
/// the int constraint means a non-integer segment does not match this page.
/// </summary>
[Route("/internal/nav-test")]
[Route("/internal/nav-test/{Level:int}")]
public class InternalNavTestPage : ComponentBase, IDisposable
{
    /// <summary>
    /// Filled by the framework's injection before OnInitialized runs, so the null-forgiving default
    /// is never read from lifecycle methods.
    /// </summary>
    [Inject]
    private ILocaleState Locale { get; set; } = null!;

    [Parameter]
    public int Level { get; set; } = 1;

    /// <summary>
    /// Click count held only in this instance, so a new instance shows 0 again.
    /// </summary>
    private int _counter;
    /// <summary>
    /// Timer ticks since OnInitialized, raised once per second by the timer callback.
    /// </summary>
    private int _elapsed;
    /// <summary>
    /// Created in OnInitialized and disposed in Dispose; null until then.
    /// </summary>
    private System.Threading.Timer? _timer;
    /// <summary>
    /// A "N"-format GUID is 32 hex digits with no hyphens, and the first 8 are kept; the value is
    /// fixed when the instance is built, so a different ID on screen means a different component
    /// instance.
    /// </summary>
    private readonly string _instanceId = Guid.NewGuid().ToString("N")[..8];

    /// <summary>
    /// Any Level of 0 or below is treated as 1, so /internal/nav-test/0 shows "Level 1" and links
    /// to level 2.
    /// </summary>
    private int CurrentLevel => Level > 0 ? Level : 1;

    /// <summary>
    /// Exact comparison with "en-US", so every other culture name, even another English one, gets
    /// the Chinese text.
    /// </summary>
    private bool IsEnglish => Locale.CultureName == "en-US";

    /// <summary>
    /// Nothing is cached, so a re-render after a locale change swaps every string on the page.
    /// </summary>
    private string L(string en, string zh) => IsEnglish ? en : zh;

    /// <summary>
    /// Sequence numbers are fixed per call site and rise in source order through this method and
    /// the helpers, because the renderer matches frames by them when diffing; keep new numbers
    /// unique and in order when adding markup.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxSection>(0);
        builder.AddComponentParameter(1, "GutterSize", ControlSize.None);
        // The lambda runs when SxSection renders its content, so it reads the page's current state
        // at that moment.
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(3);
            section.AddComponentParameter(4, "PaddingSize", ControlSize.Medium);
            section.AddAttribute(5, "ChildContent", (RenderFragment)RenderHeader);
            section.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(21, "\n\n");

        builder.OpenComponent<SxSection>(22);
        builder.AddComponentParameter(23, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(24, "Fill", true);
        builder.AddAttribute(25, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(26);
            section.AddComponentParameter(27, "PaddingSize", ControlSize.Medium);
            section.AddAttribute(28, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxStack>(29);
                box.AddComponentParameter(30, "Orientation", StackOrientation.Vertical);
                box.AddComponentParameter(31, "Gap", ControlSize.Large);
                box.AddAttribute(32, "ChildContent", (RenderFragment)RenderCards);
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// In English the title reads "Navigation Test - Level 2 " with a trailing space from the empty
    /// suffix; in Chinese it reads "导航测试 - 第 2 级".
    /// </summary>
    private void RenderHeader(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxTypography>(6);
        builder.AddComponentParameter(7, "Variant", TypographyVariant.H3);
        builder.AddAttribute(8, "ChildContent", (RenderFragment)(title =>
        {
            title.AddContent(9, L("Navigation Test", "导航测试"));
            title.AddContent(10, " - ");
            title.AddContent(11, L("Level", "第"));
            title.AddContent(12, " ");
            title.AddContent(13, CurrentLevel);
            title.AddContent(14, " ");
            title.AddContent(15, L("", "级"));
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(16, "\n        ");
        builder.OpenComponent<SxTypography>(17);
        builder.AddComponentParameter(18, "Variant", TypographyVariant.Body);
        builder.AddAttribute(19, "ChildContent", (RenderFragment)(text =>
            text.AddContent(20, L("This page demonstrates internal navigation and state preservation.", "此页面演示内部导航和状态保留。"))));
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders the four cards in fixed order, each passing a method group converted to
    /// RenderFragment as its content.
    /// </summary>
    private void RenderCards(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxCard>(33);
        builder.AddAttribute(34, "ChildContent", (RenderFragment)RenderStateCard);
        builder.CloseComponent();
        builder.AddMarkupContent(66, "\n\n            \n            ");

        builder.OpenComponent<SxCard>(67);
        builder.AddAttribute(68, "ChildContent", (RenderFragment)RenderNavigationCard);
        builder.CloseComponent();
        builder.AddMarkupContent(95, "\n\n            \n            ");

        builder.OpenComponent<SxCard>(96);
        builder.AddAttribute(97, "ChildContent", (RenderFragment)RenderScrollCard);
        builder.CloseComponent();
        builder.AddMarkupContent(121, "\n\n            \n            ");

        builder.OpenComponent<SxCard>(122);
        builder.AddAttribute(123, "ChildContent", (RenderFragment)RenderInfoCard);
        builder.CloseComponent();
    }

    private void RenderStateCard(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxTypography>(35);
        builder.AddComponentParameter(36, "Variant", TypographyVariant.Subtitle);
        builder.AddAttribute(37, "ChildContent", (RenderFragment)(text =>
            text.AddContent(38, L("State Demonstration", "状态演示"))));
        builder.CloseComponent();
        builder.AddMarkupContent(39, "\n                ");

        builder.OpenComponent<SxStack>(40);
        builder.AddComponentParameter(41, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(42, "Gap", ControlSize.Medium);
        builder.AddComponentParameter(43, "VerticalAlignment", VerticalAlignment.Center);
        builder.AddAttribute(44, "ChildContent", (RenderFragment)(row =>
        {
            row.OpenComponent<SxButton>(45);
            // The callback targets this component, so after IncrementCounter returns the framework
            // re-renders the page without an explicit StateHasChanged.
            row.AddComponentParameter(46, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, IncrementCounter));
            row.AddAttribute(47, "ChildContent", (RenderFragment)(label =>
            {
                label.AddContent(48, L("Click Count", "点击计数"));
                label.AddContent(49, ": ");
                label.AddContent(50, _counter);
            }));
            row.CloseComponent();
            row.AddMarkupContent(51, "\n                    ");
            row.OpenComponent<SxTypography>(52);
            row.AddComponentParameter(53, "Variant", TypographyVariant.Body);
            row.AddAttribute(54, "ChildContent", (RenderFragment)(text =>
            {
                text.AddContent(55, L("Timer", "计时器"));
                text.AddContent(56, ": ");
                // The shown seconds change only when a re-render happens, which the timer callback
                // requests after each tick.
                text.AddContent(57, _elapsed);
                text.AddContent(58, " ");
                text.AddContent(59, L("seconds", "秒"));
            }));
            row.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(60, "\n                ");

        builder.OpenComponent<SxTypography>(61);
        builder.AddComponentParameter(62, "Variant", TypographyVariant.Caption);
        builder.AddComponentParameter(63, "Style", "margin-top: var(--sx-spacing-sm);");
        builder.AddAttribute(64, "ChildContent", (RenderFragment)(text =>
            text.AddContent(65, L("Navigate away and back - if the counter and timer values persist, state is being preserved.", "导航离开再返回 - 如果计数器和计时器值保持不变，说明状态被保留。"))));
        builder.CloseComponent();
    }

    private void RenderNavigationCard(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxTypography>(69);
        builder.AddComponentParameter(70, "Variant", TypographyVariant.Subtitle);
        builder.AddAttribute(71, "ChildContent", (RenderFragment)(text =>
            text.AddContent(72, L("Navigation Actions", "导航操作"))));
        builder.CloseComponent();
        builder.AddMarkupContent(73, "\n                ");

        builder.OpenComponent<SxStack>(74);
        builder.AddComponentParameter(75, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(76, "Gap", ControlSize.Medium);
        builder.AddComponentParameter(77, "Wrap", true);
        builder.AddAttribute(78, "ChildContent", (RenderFragment)(row =>
        {
            // Only levels 1 and 2 get a link, so the chain stops at 3; at level 2 the button reads
            // "Go to Level 3" and points to /internal/nav-test/3, while level 3 or a higher
            // typed-in level shows the message instead.
            if (CurrentLevel < 3)
            {
                row.OpenComponent<SxAnchor>(79);
                row.AddComponentParameter(80, "Href", GetNextLevelUrl());
                row.AddAttribute(81, "ChildContent", (RenderFragment)(anchor =>
                {
                    anchor.OpenComponent<SxButton>(82);
                    anchor.AddComponentParameter(83, "Appearance", ButtonAppearance.Primary);
                    anchor.AddComponentParameter(84, "IconStart", "arrow-right");
                    anchor.AddAttribute(85, "ChildContent", (RenderFragment)(label =>
                    {
                        label.AddContent(86, L("Go to Level", "进入第"));
                        label.AddContent(87, " ");
                        label.AddContent(88, CurrentLevel + 1);
                        label.AddContent(89, " ");
                        label.AddContent(90, L("", "级"));
                    }));
                    anchor.CloseComponent();
                }));
                row.CloseComponent();
                // Leaves the fragment so the maximum-level message is not also rendered.
                return;
            }

            row.OpenComponent<SxTypography>(91);
            row.AddComponentParameter(92, "Variant", TypographyVariant.Body);
            row.AddAttribute(93, "ChildContent", (RenderFragment)(text =>
                text.AddContent(94, L("Maximum level reached. Use back button to return.", "已达最大层级。使用返回按钮返回。"))));
            row.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void RenderScrollCard(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxTypography>(98);
        builder.AddComponentParameter(99, "Variant", TypographyVariant.Subtitle);
        builder.AddAttribute(100, "ChildContent", (RenderFragment)(text =>
            text.AddContent(101, L("Scrollable Content", "可滚动内容"))));
        builder.CloseComponent();
        builder.AddMarkupContent(102, "\n                ");

        builder.OpenElement(103, "div");
        // The fixed 200px max height with overflow-y auto makes the 20 items scroll inside this
        // box.
        builder.AddAttribute(104, "style", "max-height: 200px; overflow-y: auto; border: 1px solid var(--sx-colorNeutralStroke1); border-radius: var(--sx-borderRadiusMedium); padding: var(--sx-spacing-sm);");
        // Every item reuses sequence numbers 105 to 114, which is allowed inside a loop; with no
        // keys, items are matched by position when diffing.
        for (int i = 1; i <= 20; i++)
        {
            // The for-loop variable is shared across iterations and the fragment runs later, so
            // without this copy every item would show 21.
            int idx = i;
            builder.OpenComponent<SxTypography>(105);
            builder.AddComponentParameter(106, "Variant", TypographyVariant.Body);
            builder.AddAttribute(107, "ChildContent", (RenderFragment)(text =>
            {
                text.AddContent(108, L("Item", "项目"));
                text.AddContent(109, " ");
                // Shows the copied index, 1 to 20, next to the current level.
                text.AddContent(110, idx);
                text.AddContent(111, " - ");
                text.AddContent(112, L("Level", "层级"));
                text.AddContent(113, " ");
                text.AddContent(114, CurrentLevel);
            }));
            builder.CloseComponent();
        }
        builder.CloseElement();
        builder.AddMarkupContent(115, "\n                ");

        builder.OpenComponent<SxTypography>(116);
        builder.AddComponentParameter(117, "Variant", TypographyVariant.Caption);
        builder.AddComponentParameter(118, "Style", "margin-top: var(--sx-spacing-sm);");
        builder.AddAttribute(119, "ChildContent", (RenderFragment)(text =>
            text.AddContent(120, L("Scroll position should also be preserved when navigating back.", "返回时滚动位置也应保留。"))));
        builder.CloseComponent();
    }

    private void RenderInfoCard(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxTypography>(124);
        builder.AddComponentParameter(125, "Variant", TypographyVariant.Subtitle);
        builder.AddAttribute(126, "ChildContent", (RenderFragment)(text =>
            text.AddContent(127, L("Navigation Info", "导航信息"))));
        builder.CloseComponent();
        builder.AddMarkupContent(128, "\n                ");

        builder.OpenComponent<SxStack>(129);
        builder.AddComponentParameter(130, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(131, "Gap", ControlSize.Small);
        builder.AddAttribute(132, "ChildContent", (RenderFragment)(column =>
        {
            column.OpenComponent<SxTypography>(133);
            column.AddComponentParameter(134, "Variant", TypographyVariant.Body);
            column.AddAttribute(135, "ChildContent", (RenderFragment)(text =>
            {
                text.AddContent(136, L("Current Level", "当前层级"));
                text.AddContent(137, ": ");
                text.AddContent(138, CurrentLevel);
            }));
            column.CloseComponent();
            column.AddMarkupContent(139, "\n                    ");

            column.OpenComponent<SxTypography>(140);
            column.AddComponentParameter(141, "Variant", TypographyVariant.Body);
            column.AddAttribute(142, "ChildContent", (RenderFragment)(text =>
            {
                text.AddContent(143, L("Page Instance ID", "页面实例ID"));
                text.AddContent(144, ": ");
                // Shows the ID set at construction, which never changes for the life of this
                // instance.
                text.AddContent(145, _instanceId);
            }));
            column.CloseComponent();
            column.AddMarkupContent(146, "\n                    ");

            column.OpenComponent<SxTypography>(147);
            column.AddComponentParameter(148, "Variant", TypographyVariant.Caption);
            column.AddAttribute(149, "ChildContent", (RenderFragment)(text =>
                text.AddContent(150, L("Each navigation creates a new instance. Same ID means state was preserved.", "每次导航创建新实例。相同ID表示状态已保留。"))));
            column.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        Locale.Changed += OnLocaleChanged;
        // First tick after 1000 ms, then every 1000 ms; the callback runs on a thread-pool thread,
        // so the re-render is sent through InvokeAsync to the renderer's dispatcher.
        _timer = new System.Threading.Timer(_ =>
        {
            _elapsed++;
            _ = InvokeAsync(StateHasChanged);
        }, null, 1000, 1000);
    }

    private void OnLocaleChanged()
    {
        // InvokeAsync makes this work whichever thread raises Changed, since StateHasChanged must
        // run on the renderer's dispatcher.
        _ = InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Needs no StateHasChanged because the event callback from BuildRenderTree re-renders after it
    /// runs.
    /// </summary>
    private void IncrementCounter()
    {
        _counter++;
    }

    private string GetNextLevelUrl()
    {
        // Built from CurrentLevel rather than Level, so a level of 0 or below still leads to
        // /internal/nav-test/2.
        return $"/internal/nav-test/{CurrentLevel + 1}";
    }

    /// <summary>
    /// The framework calls this when the component leaves the render tree; removing the handler
    /// stops the locale service from keeping this instance alive and calling into it, and disposing
    /// the timer stops further ticks, with the null check covering a timer that was never created.
    /// </summary>
    public void Dispose()
    {
        Locale.Changed -= OnLocaleChanged;
        _timer?.Dispose();
    }
}
