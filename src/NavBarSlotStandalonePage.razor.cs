/*
 * Builds a fixed demo page: a page header with a title and a description, then a section holding
 * one padded box, whose vertical stack holds two cards explaining where the header's title and
 * description go with and without SxAppShell. Rendering is a single BuildRenderTree pass with no
 * state, parameters or event handlers, so the output changes only if the literals change. Each
 * nested child content is a lambda with its own builder, and every Open call must be matched by a
 * Close in that same lambda.
 */
using Microsoft.AspNetCore.Components;
using BrinoRex.Workbench.Layout;
using BrinoRex.Blazor.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// The layout attribute sets StandaloneLayout as the layout this page renders inside, while
/// NotFound uses MainLayout; the route attribute maps the page to its address.
/// </summary>
[Layout(typeof(StandaloneLayout))]
[Route("/standalone/SxNavBarSlot")]
public class NavBarSlotStandalonePage : ComponentBase
{
    /// <summary>
    /// Every frame gets a sequence number, unique and rising in source order (0 through 58 here);
    /// Blazor's diffing matches frames across renders by these numbers, so reusing or reordering
    /// them would mismatch frames on update.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<global::BrinoRex.Blazor.Components.SxPageHeader>(0);
        // Title and Description are plain strings; the captions further down state that Title maps
        // to the NavBar Center or an H3, and Description to the NavBar Bottom or body text.
        __builder.AddComponentParameter(1, "Title", "SxNavBarSlot (导航栏插槽)");
        __builder.AddComponentParameter(2, "Description", "声明式地向 SxAppShell 的 NavBar 注入自定义内容。支持左/中/右/底四区插槽和上下文感知渲染。");
        __builder.CloseComponent();
        // A markup node of only newlines adds whitespace between the header and the section and
        // carries no content.
        __builder.AddMarkupContent(3, "\n\n");
        __builder.OpenComponent<global::BrinoRex.Blazor.Components.SxSection>(4);
        // None asks the section for no gutter, while the box inside asks for Small padding.
        __builder.AddComponentParameter(5, "GutterSize", global::BrinoRex.Blazor.Components.ControlSize.None);
        // ChildContent is passed through AddAttribute as a RenderFragment cast; the lambda runs
        // whenever the receiving component renders it, with a fresh builder whose name counts up
        // with nesting depth.
        __builder.AddAttribute(6, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenComponent<global::BrinoRex.Blazor.Components.SxPageBox>(7);
            __builder2.AddComponentParameter(8, "PaddingSize", global::BrinoRex.Blazor.Components.ControlSize.Small);
            __builder2.AddAttribute(9, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                // This outer vertical stack uses a Medium gap to separate the two cards; the
                // stacks inside the cards use Small and Tiny gaps, so spacing shrinks inward.
                __builder3.OpenComponent<global::BrinoRex.Blazor.Components.SxStack>(10);
                __builder3.AddComponentParameter(11, "Orientation", global::BrinoRex.Blazor.Components.StackOrientation.Vertical);
                __builder3.AddComponentParameter(12, "Gap", global::BrinoRex.Blazor.Components.ControlSize.Medium);
                __builder3.AddAttribute(13, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    // The first card holds an H3 heading and two body paragraphs: the page runs
                    // without SxAppShell, so the header above shows in place, and in the Workbench
                    // the title and description move to the NavBar instead.
                    __builder4.OpenComponent<global::BrinoRex.Blazor.Components.SxCard>(14);
                    __builder4.AddAttribute(15, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                        __builder5.OpenComponent<global::BrinoRex.Blazor.Components.SxStack>(16);
                        __builder5.AddComponentParameter(17, "Orientation", global::BrinoRex.Blazor.Components.StackOrientation.Vertical);
                        __builder5.AddComponentParameter(18, "Gap", global::BrinoRex.Blazor.Components.ControlSize.Small);
                        __builder5.AddAttribute(19, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                            __builder6.OpenComponent<global::BrinoRex.Blazor.Components.SxTypography>(20);
                            __builder6.AddComponentParameter(21, "Variant", global::BrinoRex.Blazor.Components.TypographyVariant.H3);
                            __builder6.AddAttribute(22, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder7) => {
                                // AddMarkupContent inserts its string as raw markup without HTML
                                // encoding, so the strong tags in the two captions further down
                                // render as bold elements rather than visible text.
                                __builder7.AddMarkupContent(23, "独立模式演示");
                            }));
                            __builder6.CloseComponent();
                            __builder6.AddMarkupContent(24, "\n                    ");
                            __builder6.OpenComponent<global::BrinoRex.Blazor.Components.SxTypography>(25);
                            __builder6.AddComponentParameter(26, "Variant", global::BrinoRex.Blazor.Components.TypographyVariant.Body);
                            __builder6.AddAttribute(27, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder7) => {
                                // The newlines and indentation inside this literal are kept in the
                                // markup; HTML collapses them to single spaces unless styling
                                // preserves whitespace.
                                __builder7.AddMarkupContent(28, "\n                        当前页面运行在独立模式（没有 SxAppShell 包裹）。上方的 SxPageHeader 会就地渲染为传统页面头部，而不是传送到 NavBar。\n                    ");
                            }));
                            __builder6.CloseComponent();
                            __builder6.AddMarkupContent(29, "\n                    ");
                            __builder6.OpenComponent<global::BrinoRex.Blazor.Components.SxTypography>(30);
                            __builder6.AddComponentParameter(31, "Variant", global::BrinoRex.Blazor.Components.TypographyVariant.Body);
                            __builder6.AddAttribute(32, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder7) => {
                                __builder7.AddMarkupContent(33, "\n                        对比效果：在 Workbench 中打开同一页面时，标题和描述会自动传送到 NavBar 的 Center 和 Bottom 区域，此处的头部区域不再显示。\n                    ");
                            }));
                            __builder6.CloseComponent();
                        }));
                        __builder5.CloseComponent();
                    }));
                    __builder4.CloseComponent();
                    // Two newlines and an indent form a whitespace node between the two cards.
                    __builder4.AddMarkupContent(34, "\n\n            ");
                    // The second card sums up both cases as a heading plus a Tiny-gap stack of two
                    // captions.
                    __builder4.OpenComponent<global::BrinoRex.Blazor.Components.SxCard>(35);
                    __builder4.AddAttribute(36, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                        __builder5.OpenComponent<global::BrinoRex.Blazor.Components.SxStack>(37);
                        __builder5.AddComponentParameter(38, "Orientation", global::BrinoRex.Blazor.Components.StackOrientation.Vertical);
                        __builder5.AddComponentParameter(39, "Gap", global::BrinoRex.Blazor.Components.ControlSize.Tiny);
                        __builder5.AddAttribute(40, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                            __builder6.OpenComponent<global::BrinoRex.Blazor.Components.SxTypography>(41);
                            __builder6.AddComponentParameter(42, "Variant", global::BrinoRex.Blazor.Components.TypographyVariant.H3);
                            __builder6.AddAttribute(43, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder7) => {
                                __builder7.AddMarkupContent(44, "SxPageHeader 行为");
                            }));
                            __builder6.CloseComponent();
                            __builder6.AddMarkupContent(45, "\n                    ");
                            __builder6.OpenComponent<global::BrinoRex.Blazor.Components.SxStack>(46);
                            __builder6.AddComponentParameter(47, "Orientation", global::BrinoRex.Blazor.Components.StackOrientation.Vertical);
                            __builder6.AddComponentParameter(48, "Gap", global::BrinoRex.Blazor.Components.ControlSize.Tiny);
                            __builder6.AddAttribute(49, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder7) => {
                                __builder7.OpenComponent<global::BrinoRex.Blazor.Components.SxTypography>(50);
                                __builder7.AddComponentParameter(51, "Variant", global::BrinoRex.Blazor.Components.TypographyVariant.Caption);
                                __builder7.AddAttribute(52, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder8) => {
                                    // This caption covers the shell case: Title goes to the NavBar
                                    // Center, Description to the NavBar Bottom, and nothing
                                    // renders locally.
                                    __builder8.AddMarkupContent(53, "<strong>Shell 内</strong>：Title → NavBar Center，Description → NavBar Bottom，本地不渲染。\n                        ");
                                }));
                                __builder7.CloseComponent();
                                __builder7.AddMarkupContent(54, "\n                        ");
                                __builder7.OpenComponent<global::BrinoRex.Blazor.Components.SxTypography>(55);
                                __builder7.AddComponentParameter(56, "Variant", global::BrinoRex.Blazor.Components.TypographyVariant.Caption);
                                __builder7.AddAttribute(57, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder8) => {
                                    // This caption covers the standalone case: Title becomes an H3
                                    // and Description body text, and the arrow note marks this as
                                    // what the page now shows.
                                    __builder8.AddMarkupContent(58, "<strong>独立模式</strong>：Title → H3 标题，Description → Body 文本，渲染为页面头部。← 当前所见\n                        ");
                                }));
                                __builder7.CloseComponent();
                            }));
                            __builder6.CloseComponent();
                        }));
                        __builder5.CloseComponent();
                    }));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        // This Close ends the SxSection opened at sequence 4; each Close pairs with the nearest
        // unclosed Open in its builder, so dropping one leaves the tree unbalanced.
        __builder.CloseComponent();
    }
}
