/*
 * Renders a fixed reference page of CSS custom properties: a page header, then one section and
 * page box holding seven cards, and finally a style block that lays out the samples. Each card
 * pairs a short note with sample elements whose inline styles read the variable they name.
 * BuildRenderTree is the only code; it has no fields, state or input, so every render emits the
 * same tree. Each child-content lambda receives its own builder, but all of them share one
 * sequence-number space that climbs from 0 to 176 in document order. The samples resolve their
 * var() references in the browser, so they show whatever values the cascade gives those properties
 * when the page is displayed.
 */
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// Makes the component routable, so the router renders it when the path is /tokens. The class
/// declares no parameter properties, so route or query values have nowhere to land.
/// </summary>
[Route("/tokens")]
public class TokensPage : ComponentBase
{
    /// <summary>
    /// Builds the whole tree in one pass with Open/Close pairs that must nest exactly like the
    /// markup they stand for; each Close ends the most recently opened element or component. The
    /// integer given to each call is a sequence number that the diff uses to pair old and new
    /// frames, so each must stay fixed in source order and never repeat. For example, a card added
    /// after the status card takes numbers above 176, not a reused value such as 55.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder){__builder.OpenComponent<BrinoRex.Blazor.Components.SxPageHeader>(0);
// Parameters are matched by name and passed boxed as object, so the header component must expose
// parameter properties named Title and Description. Otherwise assigning parameters fails at
// runtime when the header is rendered.
__builder.AddComponentParameter(1, "Title", "Design Tokens");
__builder.AddComponentParameter(2, "Description", "BrinoRex 使用 Design Tokens 作为样式的单一真理源。所有的颜色、间距、圆角等均通过 CSS 变量定义，确保设计系统的一致性与可维护性。");
__builder.CloseComponent();
// Emits only whitespace text between the header and the section; it carries no elements or styles.
__builder.AddMarkupContent(3, "\n\n");
__builder.OpenComponent<BrinoRex.Blazor.Components.SxSection>(4);
__builder.AddComponentParameter(5, "GutterSize", BrinoRex.Blazor.Components.ControlSize.Md);
__builder.AddComponentParameter(6, "Fill", true);
// The section's content is passed as a RenderFragment delegate, not as frames. This lambda
// therefore runs only when the section renders its child content, and it writes through __builder2
// rather than this method's builder.
__builder.AddAttribute(7, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
__builder2.OpenComponent<BrinoRex.Blazor.Components.SxPageBox>(8);
// Fill is checked as a bool the same way GutterSize was checked as a ControlSize, and the page
// box's own content is again a delegate, this time taking __builder3.
__builder2.AddComponentParameter(9, "Fill", true);
__builder2.AddAttribute(10, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
// Wraps all seven cards. The .sx-token-sections rule at the end caps this wrapper at 1200px, which
// limits how many columns the grids inside can form.
__builder3.OpenElement(11, "div");
__builder3.AddAttribute(12, "class", "sx-token-sections");
// Every card has the same shape: header text, an mb-4 class, and a fragment holding a p-3 div.
// Inside that div come a Body note, then samples or name lists. A new card must close in the same
// order: the inner div with CloseElement, then the card with CloseComponent.
__builder3.OpenComponent<BrinoRex.Blazor.Components.SxCard>(13);
__builder3.AddComponentParameter(14, "HeaderText", "中性色 (Neutral Colors)");
__builder3.AddComponentParameter(15, "Class", "mb-4");
__builder3.AddAttribute(16, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
__builder4.OpenElement(17, "div");
__builder4.AddAttribute(18, "class", "p-3");
// The note text is itself a fragment given to the typography component, so that component decides
// where it goes. It is not written straight into the p-3 div.
__builder4.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(19);
__builder4.AddComponentParameter(20, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body);
__builder4.AddComponentParameter(21, "Class", "mb-3");
__builder4.AddAttribute(22, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
// The leading and trailing newlines and indentation are part of the markup text and reach the
// output as whitespace around the sentence.
__builder5.AddMarkupContent(23, "\n                        定义了页面背景、文字、边框等基础颜色。支持亮色/暗色模式自动切换。\n                    ");
}
));
__builder4.CloseComponent();
__builder4.AddMarkupContent(24, "\n                    ");
// Inserts the six neutral samples as one raw-HTML frame. The diff treats it as a single opaque
// block, and nothing inside it is encoded, so text added here must already be valid markup. The
// two background swatches carry a 1px NeutralStroke1 border because each sits inside an
// .sx-token-item whose own background is NeutralBackground1. Without the border, the first swatch
// would match its surroundings exactly.
__builder4.AddMarkupContent(25, "<div class=\"token-grid\"><div class=\"sx-token-item\"><div class=\"sx-color-swatch\" style=\"background: var(--sx-colorNeutralBackground1); border: 1px solid var(--sx-colorNeutralStroke1);\"></div>\n                            <div class=\"sx-token-info\"><code>--sx-colorNeutralBackground1</code>\n                                <span>页面主背景</span></div></div>\n                        <div class=\"sx-token-item\"><div class=\"sx-color-swatch\" style=\"background: var(--sx-colorNeutralBackground2); border: 1px solid var(--sx-colorNeutralStroke1);\"></div>\n                            <div class=\"sx-token-info\"><code>--sx-colorNeutralBackground2</code>\n                                <span>次级背景（卡片、侧边栏）</span></div></div>\n                        <div class=\"sx-token-item\"><div class=\"sx-color-swatch\" style=\"background: var(--sx-colorNeutralForeground1);\"></div>\n                            <div class=\"sx-token-info\"><code>--sx-colorNeutralForeground1</code>\n                                <span>主要文字颜色</span></div></div>\n                        <div class=\"sx-token-item\"><div class=\"sx-color-swatch\" style=\"background: var(--sx-colorNeutralForeground2);\"></div>\n                            <div class=\"sx-token-info\"><code>--sx-colorNeutralForeground2</code>\n                                <span>次要文字颜色</span></div></div>\n                        <div class=\"sx-token-item\"><div class=\"sx-color-swatch\" style=\"background: var(--sx-colorNeutralForeground3);\"></div>\n                            <div class=\"sx-token-info\"><code>--sx-colorNeutralForeground3</code>\n                                <span>辅助文字颜色</span></div></div>\n                        <div class=\"sx-token-item\"><div class=\"sx-color-swatch\" style=\"background: var(--sx-colorNeutralStroke1);\"></div>\n                            <div class=\"sx-token-info\"><code>--sx-colorNeutralStroke1</code>\n                                <span>标准边框颜色</span></div></div></div>");
// Closes the p-3 div. The fragment then returns, and the CloseComponent that follows closes the
// card on __builder3.
__builder4.CloseElement();
}
));
__builder3.CloseComponent();
__builder3.AddMarkupContent(26, "\n\n            \n            ");
__builder3.OpenComponent<BrinoRex.Blazor.Components.SxCard>(27);
__builder3.AddComponentParameter(28, "HeaderText", "主题色/品牌色 (Primary/Brand Colors)");
__builder3.AddComponentParameter(29, "Class", "mb-4");
__builder3.AddAttribute(30, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
__builder4.OpenElement(31, "div");
__builder4.AddAttribute(32, "class", "p-3");
__builder4.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(33);
__builder4.AddComponentParameter(34, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body);
__builder4.AddComponentParameter(35, "Class", "mb-3");
__builder4.AddAttribute(36, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
// These swatches read --sx-primary-* values when the page is displayed, so they show whatever
// palette is current when the page is viewed. If a step is undefined, its background is treated as
// unset and the swatch is transparent.
__builder5.AddMarkupContent(37, "\n                        主题色调色板（P50-P900）由运行时动态生成。可通过主题设置自定义主题色。\n                    ");
}
));
__builder4.CloseComponent();
__builder4.AddMarkupContent(38, "\n                    ");
// Samples five steps of the primary scale plus the BrandBackground1 alias. Unlike the neutral
// backgrounds, these swatches have no border, so a light step such as 50 shows its edge only
// through contrast with the item background.
__builder4.AddMarkupContent(39, "<div class=\"token-grid\"><div class=\"sx-token-item\"><div class=\"sx-color-swatch\" style=\"background: var(--sx-primary-50);\"></div>\n                            <div class=\"sx-token-info\"><code>--sx-primary-50</code>\n                                <span>最浅色（背景/高亮）</span></div></div>\n                        <div class=\"sx-token-item\"><div class=\"sx-color-swatch\" style=\"background: var(--sx-primary-100);\"></div>\n                            <div class=\"sx-token-info\"><code>--sx-primary-100</code>\n                                <span>浅色（悬浮背景）</span></div></div>\n                        <div class=\"sx-token-item\"><div class=\"sx-color-swatch\" style=\"background: var(--sx-primary-500);\"></div>\n                            <div class=\"sx-token-info\"><code>--sx-primary-500</code>\n                                <span>基准色（主要按钮/链接）</span></div></div>\n                        <div class=\"sx-token-item\"><div class=\"sx-color-swatch\" style=\"background: var(--sx-primary-600);\"></div>\n                            <div class=\"sx-token-info\"><code>--sx-primary-600</code>\n                                <span>中深色（悬浮状态）</span></div></div>\n                        <div class=\"sx-token-item\"><div class=\"sx-color-swatch\" style=\"background: var(--sx-primary-900);\"></div>\n                            <div class=\"sx-token-info\"><code>--sx-primary-900</code>\n                                <span>最深色（强调）</span></div></div>\n                        <div class=\"sx-token-item\"><div class=\"sx-color-swatch\" style=\"background: var(--sx-colorBrandBackground1);\"></div>\n                            <div class=\"sx-token-info\"><code>--sx-colorBrandBackground1</code>\n                                <span>品牌背景色（别名）</span></div></div></div>");
__builder4.CloseElement();
}
));
__builder3.CloseComponent();
__builder3.AddMarkupContent(40, "\n\n            \n            ");
__builder3.OpenComponent<BrinoRex.Blazor.Components.SxCard>(41);
__builder3.AddComponentParameter(42, "HeaderText", "状态色 (Status Colors)");
__builder3.AddComponentParameter(43, "Class", "mb-4");
__builder3.AddAttribute(44, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
__builder4.OpenElement(45, "div");
__builder4.AddAttribute(46, "class", "p-3");
__builder4.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(47);
__builder4.AddComponentParameter(48, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body);
__builder4.AddComponentParameter(49, "Class", "mb-3");
__builder4.AddAttribute(50, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
__builder5.AddMarkupContent(51, "\n                        用于表示成功、警告、错误等状态的语义化颜色。\n                    ");
}
));
__builder4.CloseComponent();
__builder4.AddMarkupContent(52, "\n                    ");
// The status swatches come in pairs, each colour followed by its background, and auto-fill places
// them row by row. With four or two columns every pair shares a row. With three columns the
// warning pair splits: Success, SuccessBackground, Warning on the first row, then
// WarningBackground, Danger, DangerBackground.
__builder4.AddMarkupContent(53, "<div class=\"token-grid\"><div class=\"sx-token-item\"><div class=\"sx-color-swatch\" style=\"background: var(--sx-colorStatusSuccess);\"></div>\n                            <div class=\"sx-token-info\"><code>--sx-colorStatusSuccess</code>\n                                <span>成功色</span></div></div>\n                        <div class=\"sx-token-item\"><div class=\"sx-color-swatch\" style=\"background: var(--sx-colorStatusSuccessBackground);\"></div>\n                            <div class=\"sx-token-info\"><code>--sx-colorStatusSuccessBackground</code>\n                                <span>成功背景色</span></div></div>\n                        <div class=\"sx-token-item\"><div class=\"sx-color-swatch\" style=\"background: var(--sx-colorStatusWarning);\"></div>\n                            <div class=\"sx-token-info\"><code>--sx-colorStatusWarning</code>\n                                <span>警告色</span></div></div>\n                        <div class=\"sx-token-item\"><div class=\"sx-color-swatch\" style=\"background: var(--sx-colorStatusWarningBackground);\"></div>\n                            <div class=\"sx-token-info\"><code>--sx-colorStatusWarningBackground</code>\n                                <span>警告背景色</span></div></div>\n                        <div class=\"sx-token-item\"><div class=\"sx-color-swatch\" style=\"background: var(--sx-colorStatusDanger);\"></div>\n                            <div class=\"sx-token-info\"><code>--sx-colorStatusDanger</code>\n                                <span>危险色</span></div></div>\n                        <div class=\"sx-token-item\"><div class=\"sx-color-swatch\" style=\"background: var(--sx-colorStatusDangerBackground);\"></div>\n                            <div class=\"sx-token-info\"><code>--sx-colorStatusDangerBackground</code>\n                                <span>危险背景色</span></div></div></div>");
__builder4.CloseElement();
}
));
__builder3.CloseComponent();
__builder3.AddMarkupContent(54, "\n\n            \n            ");
__builder3.OpenComponent<BrinoRex.Blazor.Components.SxCard>(55);
__builder3.AddComponentParameter(56, "HeaderText", "间距 (Spacing)");
__builder3.AddComponentParameter(57, "Class", "mb-4");
__builder3.AddAttribute(58, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
__builder4.OpenElement(59, "div");
__builder4.AddAttribute(60, "class", "p-3");
__builder4.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(61);
__builder4.AddComponentParameter(62, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body);
__builder4.AddComponentParameter(63, "Class", "mb-3");
__builder4.AddAttribute(64, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
// Per this note, the spacing tokens scale with --sx-density-scale. The bars below therefore change
// length when density changes, with no re-render of this component.
__builder5.AddMarkupContent(65, "\n                        所有间距变量均受布局密度因子（--sx-density-scale）影响，确保在不同密度设置下保持一致的比例。\n                    ");
}
));
__builder4.CloseComponent();
__builder4.AddMarkupContent(66, "\n                    ");
// Each bar takes its width directly from its token, so bar length equals the spacing value at the
// current density. The 4px min-width on .spacing-visual keeps a bar visible when a token is
// smaller than 4px or fails to resolve. In that case the empty flex item would otherwise shrink to
// its content, which is nothing.
__builder4.AddMarkupContent(67, "<div class=\"spacing-demo\"><div class=\"spacing-item\"><div class=\"spacing-visual\" style=\"width: var(--sx-spacing-xs);\"></div>\n                            <div class=\"spacing-info\"><code>--sx-spacing-xs</code>\n                                <span>极小间距</span></div></div>\n                        <div class=\"spacing-item\"><div class=\"spacing-visual\" style=\"width: var(--sx-spacing-sm);\"></div>\n                            <div class=\"spacing-info\"><code>--sx-spacing-sm</code>\n                                <span>小间距</span></div></div>\n                        <div class=\"spacing-item\"><div class=\"spacing-visual\" style=\"width: var(--sx-spacing-md);\"></div>\n                            <div class=\"spacing-info\"><code>--sx-spacing-md</code>\n                                <span>中等间距</span></div></div>\n                        <div class=\"spacing-item\"><div class=\"spacing-visual\" style=\"width: var(--sx-spacing-lg);\"></div>\n                            <div class=\"spacing-info\"><code>--sx-spacing-lg</code>\n                                <span>大间距</span></div></div>\n                        <div class=\"spacing-item\"><div class=\"spacing-visual\" style=\"width: var(--sx-spacing-xl);\"></div>\n                            <div class=\"spacing-info\"><code>--sx-spacing-xl</code>\n                                <span>超大间距</span></div></div></div>\n                    ");
// Opens the semantic-spacing group. The .mt-3 rule at the end gives it a top margin of
// --sx-spacing-md, so the gap above it also follows density.
__builder4.OpenElement(68, "div");
__builder4.AddAttribute(69, "class", "mt-3");
__builder4.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(70);
// The Small variant with mb-2 sets this label apart from the Body notes. The .mb-2 rule gives it a
// bottom margin of --sx-spacing-sm.
__builder4.AddComponentParameter(71, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Small);
__builder4.AddComponentParameter(72, "Class", "mb-2");
__builder4.AddAttribute(73, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
__builder5.AddMarkupContent(74, "语义化间距：");
}
));
__builder4.CloseComponent();
__builder4.AddMarkupContent(75, "\n                        ");
// These semantic tokens are listed by name only; no element here uses them. The list therefore
// shows nothing of their values and is not checked against the stylesheet.
__builder4.AddMarkupContent(76, "<div class=\"token-code-list\"><code>--sx-spacing-component-padding</code> (组件内边距)\n                            <code>--sx-spacing-component-gap</code> (组件内部间距)\n                            <code>--sx-spacing-layout-gap</code> (布局间距)\n                            <code>--sx-spacing-section-gap</code> (区块间距)\n                        </div>");
// The first of these two closes the mt-3 group, the second the card's p-3 div. Dropping either
// leaves the fragment unbalanced.
__builder4.CloseElement();
__builder4.CloseElement();
}
));
__builder3.CloseComponent();
__builder3.AddMarkupContent(77, "\n\n            \n            ");
__builder3.OpenComponent<BrinoRex.Blazor.Components.SxCard>(78);
__builder3.AddComponentParameter(79, "HeaderText", "字体与排版 (Typography)");
__builder3.AddComponentParameter(80, "Class", "mb-4");
__builder3.AddAttribute(81, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
__builder4.OpenElement(82, "div");
__builder4.AddAttribute(83, "class", "p-3");
__builder4.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(84);
__builder4.AddComponentParameter(85, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body);
__builder4.AddComponentParameter(86, "Class", "mb-3");
__builder4.AddAttribute(87, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
// Per this note, font sizes follow --sx-font-scale. Since the sample rows below read those sizes
// directly, they grow and shrink with the scale.
__builder5.AddMarkupContent(88, "\n                        所有字体大小变量均受字体缩放因子（--sx-font-scale）影响，确保在不同缩放设置下保持一致的比例。\n                    ");
}
));
__builder4.CloseComponent();
__builder4.AddMarkupContent(89, "\n                    ");
// Each sample sets only font-size from its token. The .typography-text rule pins the weight to
// --sx-font-weight-normal and the colour to Foreground1, so the seven rows differ in size alone.
// Each row is a space-between flex line, which keeps the variable name on the right whatever the
// sample's width.
__builder4.AddMarkupContent(90, "<div class=\"typography-demo\"><div class=\"typography-item\"><div class=\"typography-text\" style=\"font-size: var(--sx-font-size-micro);\">字体 Micro</div>\n                            <code>--sx-font-size-micro</code></div>\n                        <div class=\"typography-item\"><div class=\"typography-text\" style=\"font-size: var(--sx-font-size-xs);\">字体 XS</div>\n                            <code>--sx-font-size-xs</code></div>\n                        <div class=\"typography-item\"><div class=\"typography-text\" style=\"font-size: var(--sx-font-size-sm);\">字体 SM</div>\n                            <code>--sx-font-size-sm</code></div>\n                        <div class=\"typography-item\"><div class=\"typography-text\" style=\"font-size: var(--sx-font-size-base);\">字体 Base</div>\n                            <code>--sx-font-size-base</code></div>\n                        <div class=\"typography-item\"><div class=\"typography-text\" style=\"font-size: var(--sx-font-size-lg);\">字体 LG</div>\n                            <code>--sx-font-size-lg</code></div>\n                        <div class=\"typography-item\"><div class=\"typography-text\" style=\"font-size: var(--sx-font-size-xl);\">字体 XL</div>\n                            <code>--sx-font-size-xl</code></div>\n                        <div class=\"typography-item\"><div class=\"typography-text\" style=\"font-size: var(--sx-font-size-xxl);\">字体 XXL</div>\n                            <code>--sx-font-size-xxl</code></div></div>\n                    ");
__builder4.OpenElement(91, "div");
__builder4.AddAttribute(92, "class", "mt-3");
__builder4.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(93);
__builder4.AddComponentParameter(94, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Small);
__builder4.AddComponentParameter(95, "Class", "mb-2");
__builder4.AddAttribute(96, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
__builder5.AddMarkupContent(97, "字体粗细：");
}
));
__builder4.CloseComponent();
__builder4.AddMarkupContent(98, "\n                        ");
// The figures in parentheses are fixed text, not read from the weight tokens. They keep reading
// 400, 600 and 700 whatever the tokens hold.
__builder4.AddMarkupContent(99, "<div class=\"token-code-list\"><code>--sx-font-weight-normal</code> (400)\n                            <code>--sx-font-weight-semibold</code> (600)\n                            <code>--sx-font-weight-bold</code> (700)\n                        </div>");
__builder4.CloseElement();
__builder4.CloseElement();
}
));
__builder3.CloseComponent();
__builder3.AddMarkupContent(100, "\n\n            \n            ");
__builder3.OpenComponent<BrinoRex.Blazor.Components.SxCard>(101);
__builder3.AddComponentParameter(102, "HeaderText", "几何变量 (Geometry Tokens)");
__builder3.AddComponentParameter(103, "Class", "mb-4");
__builder3.AddAttribute(104, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
__builder4.OpenElement(105, "div");
__builder4.AddAttribute(106, "class", "p-3");
__builder4.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(107);
__builder4.AddComponentParameter(108, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body);
__builder4.AddComponentParameter(109, "Class", "mb-3");
__builder4.AddAttribute(110, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
// Per this note, radius and border width are not scaled by density. The samples below draw them
// from the tokens at their literal values.
__builder5.AddMarkupContent(111, "\n                        定义了圆角、边框宽度、控件尺寸等物理属性。圆角和边框宽度不受密度影响。\n                    ");
}
));
__builder4.CloseComponent();
__builder4.AddMarkupContent(112, "\n                    ");
// Each radius sample is a fixed 80px square filled with BrandBackground1 and edged with a 2px
// BrandBackground2 border. A radius of about half the square's side or more therefore draws a
// circle. The .geometry-demo grid uses minmax(200px, 1fr), so a 1200px row could hold up to six
// columns, and the four samples fit on one row when the page is wide.
__builder4.AddMarkupContent(113, "<div class=\"geometry-demo\"><div class=\"geometry-item\"><div class=\"radius-demo\" style=\"border-radius: var(--sx-radius-sm);\"></div>\n                            <div class=\"geometry-info\"><code>--sx-radius-sm</code>\n                                <span>小圆角</span></div></div>\n                        <div class=\"geometry-item\"><div class=\"radius-demo\" style=\"border-radius: var(--sx-radius-md);\"></div>\n                            <div class=\"geometry-info\"><code>--sx-radius-md</code>\n                                <span>标准圆角</span></div></div>\n                        <div class=\"geometry-item\"><div class=\"radius-demo\" style=\"border-radius: var(--sx-radius-lg);\"></div>\n                            <div class=\"geometry-info\"><code>--sx-radius-lg</code>\n                                <span>大圆角</span></div></div>\n                        <div class=\"geometry-item\"><div class=\"radius-demo\" style=\"border-radius: var(--sx-radius-xl);\"></div>\n                            <div class=\"geometry-info\"><code>--sx-radius-xl</code>\n                                <span>超大圆角</span></div></div></div>\n                    ");
__builder4.OpenElement(114, "div");
__builder4.AddAttribute(115, "class", "mt-3");
__builder4.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(116);
__builder4.AddComponentParameter(117, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Small);
__builder4.AddComponentParameter(118, "Class", "mb-2");
__builder4.AddAttribute(119, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
__builder5.AddMarkupContent(120, "边框宽度：");
}
));
__builder4.CloseComponent();
__builder4.AddMarkupContent(121, "\n                        ");
// Each line is a div with zero height and width 60px, whose only visible part is its top border.
// The drawn thickness therefore equals the token value exactly. The 1px, 2px and 4px beside them
// are fixed text.
__builder4.AddMarkupContent(122, "<div class=\"border-width-demo\"><div class=\"border-width-item\"><div class=\"border-width-visual\" style=\"border-top: var(--sx-border-width-thin) solid var(--sx-colorNeutralStroke1);\"></div>\n                                <code>--sx-border-width-thin</code> (1px)\n                            </div>\n                            <div class=\"border-width-item\"><div class=\"border-width-visual\" style=\"border-top: var(--sx-border-width-medium) solid var(--sx-colorNeutralStroke1);\"></div>\n                                <code>--sx-border-width-medium</code> (2px)\n                            </div>\n                            <div class=\"border-width-item\"><div class=\"border-width-visual\" style=\"border-top: var(--sx-border-width-thick) solid var(--sx-colorNeutralStroke1);\"></div>\n                                <code>--sx-border-width-thick</code> (4px)\n                            </div></div>");
// Closes the border-width group's mt-3 div, leaving the card's p-3 div open for the control-height
// group that follows.
__builder4.CloseElement();
__builder4.AddMarkupContent(123, "\n                    ");
__builder4.OpenElement(124, "div");
__builder4.AddAttribute(125, "class", "mt-3");
__builder4.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(126);
__builder4.AddComponentParameter(127, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Small);
__builder4.AddComponentParameter(128, "Class", "mb-2");
__builder4.AddAttribute(129, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
// Per this label, the control heights follow density only in part. This page lists the names
// without drawing the heights, so no sample here shows that behaviour.
__builder5.AddMarkupContent(130, "控件尺寸（受密度部分影响）：");
}
));
__builder4.CloseComponent();
__builder4.AddMarkupContent(131, "\n                        ");
// Control heights appear as names only, laid out in .token-code-list as wrapping chips with a
// NeutralBackground2 fill.
__builder4.AddMarkupContent(132, "<div class=\"token-code-list\"><code>--sx-control-height-sm</code> (小控件)\n                            <code>--sx-control-height-md</code> (标准控件)\n                            <code>--sx-control-height-lg</code> (大控件)\n                        </div>");
// Closes the control-height group, then the card's p-3 div, in that order.
__builder4.CloseElement();
__builder4.CloseElement();
}
));
__builder3.CloseComponent();
__builder3.AddMarkupContent(133, "\n\n            \n            ");
__builder3.OpenComponent<BrinoRex.Blazor.Components.SxCard>(134);
__builder3.AddComponentParameter(135, "HeaderText", "其他变量 (Other Tokens)");
__builder3.AddComponentParameter(136, "Class", "mb-4");
__builder3.AddAttribute(137, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
__builder4.OpenElement(138, "div");
__builder4.AddAttribute(139, "class", "p-3");
__builder4.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(140);
__builder4.AddComponentParameter(141, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body);
__builder4.AddComponentParameter(142, "Class", "mb-3");
__builder4.AddAttribute(143, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
// This card has no sample grid after its note. All three groups below are mt-3 blocks with a Small
// label.
__builder5.AddMarkupContent(144, "\n                        图标尺寸、阴影、叠加层等其他设计变量。\n                    ");
}
));
__builder4.CloseComponent();
__builder4.AddMarkupContent(145, "\n                    ");
__builder4.OpenElement(146, "div");
__builder4.AddAttribute(147, "class", "mt-3");
__builder4.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(148);
__builder4.AddComponentParameter(149, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Small);
__builder4.AddComponentParameter(150, "Class", "mb-2");
__builder4.AddAttribute(151, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
// Per this label, icon sizes follow font scaling. Like the semantic spacing, they appear only as
// names.
__builder5.AddMarkupContent(152, "图标尺寸（受字体缩放影响）：");
}
));
__builder4.CloseComponent();
__builder4.AddMarkupContent(153, "\n                        ");
__builder4.AddMarkupContent(154, "<div class=\"token-code-list\"><code>--sx-icon-size-sm</code>\n                            <code>--sx-icon-size-md</code>\n                            <code>--sx-icon-size-lg</code></div>");
__builder4.CloseElement();
__builder4.AddMarkupContent(155, "\n                    ");
__builder4.OpenElement(156, "div");
__builder4.AddAttribute(157, "class", "mt-3");
__builder4.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(158);
__builder4.AddComponentParameter(159, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Small);
__builder4.AddComponentParameter(160, "Class", "mb-2");
__builder4.AddAttribute(161, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
__builder5.AddMarkupContent(162, "阴影（支持暗色模式）：");
}
));
__builder4.CloseComponent();
__builder4.AddMarkupContent(163, "\n                        ");
// Each tile takes its box-shadow inline from its token. .shadow-item draws no border, so the
// shadow is the tile's only edge, and an undefined token leaves just a NeutralBackground1 tile.
// The .shadow-demo grid uses minmax(150px, 1fr), so narrow screens reflow the three tiles into
// fewer columns.
__builder4.AddMarkupContent(164, "<div class=\"shadow-demo\"><div class=\"shadow-item\" style=\"box-shadow: var(--sx-shadow-sm);\"><code>--sx-shadow-sm</code></div>\n                            <div class=\"shadow-item\" style=\"box-shadow: var(--sx-shadow-md);\"><code>--sx-shadow-md</code></div>\n                            <div class=\"shadow-item\" style=\"box-shadow: var(--sx-shadow-lg);\"><code>--sx-shadow-lg</code></div></div>");
__builder4.CloseElement();
__builder4.AddMarkupContent(165, "\n                    ");
__builder4.OpenElement(166, "div");
__builder4.AddAttribute(167, "class", "mt-3");
__builder4.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(168);
__builder4.AddComponentParameter(169, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Small);
__builder4.AddComponentParameter(170, "Class", "mb-2");
__builder4.AddAttribute(171, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
__builder5.AddMarkupContent(172, "其他：");
}
));
__builder4.CloseComponent();
__builder4.AddMarkupContent(173, "\n                        ");
// The backdrop token is listed by name only, with no sample, because no overlay is opened on this
// page.
__builder4.AddMarkupContent(174, "<div class=\"token-code-list\"><code>--sx-overlay-backdrop</code> (叠加层背景)\n                        </div>");
// Closes the "other" group's mt-3 div and then the card's p-3 div.
__builder4.CloseElement();
__builder4.CloseElement();
}
));
// Closes the last card and then the .sx-token-sections wrapper opened at sequence 11.
__builder3.CloseComponent();
__builder3.CloseElement();
}
));
// Closes the page box at the end of the section's fragment. The remaining CloseComponent, after
// the fragment returns, closes the section.
__builder2.CloseComponent();
}
));
__builder.CloseComponent();
// Whitespace between the section and the style element; it emits no elements or styles.
__builder.AddMarkupContent(175, "\n\n");
// The style element is rendered into the page, so its rules are not scoped. While this page is
// mounted they apply to every matching element in the document, including .mt-3 and .mb-2 used
// elsewhere, and they go away when the page is left. Most sizes here come from the tokens the page
// demonstrates, so its own layout moves with density and font scale. .token-grid allows at most
// four 280px columns inside the 1200px cap, since five would need 1400px before any gap.
// min-width: 0 together with word-break lets long names wrap inside an item instead of widening
// its column.
__builder.AddMarkupContent(176, "<style>\n    .sx-token-sections {\n        max-width: 1200px;\n    }\n\n    .token-grid {\n        display: grid;\n        grid-template-columns: repeat(auto-fill, minmax(280px, 1fr));\n        gap: var(--sx-spacing-md);\n        margin-top: var(--sx-spacing-md);\n    }\n\n    .sx-token-item {\n        display: flex;\n        align-items: center;\n        gap: var(--sx-spacing-sm);\n        padding: var(--sx-spacing-sm);\n        border: 1px solid var(--sx-colorNeutralStroke1);\n        border-radius: var(--sx-radius-sm);\n        background: var(--sx-colorNeutralBackground1);\n    }\n\n    .sx-color-swatch {\n        width: 40px;\n        height: 40px;\n        border-radius: var(--sx-radius-sm);\n        flex-shrink: 0;\n    }\n\n    .sx-token-info {\n        display: flex;\n        flex-direction: column;\n        gap: 0.25rem;\n        min-width: 0;\n    }\n\n    .sx-token-info code {\n        font-size: var(--sx-font-size-xs);\n        font-family: monospace;\n        color: var(--sx-colorNeutralForeground1);\n        word-break: break-all;\n    }\n\n    .sx-token-info span {\n        font-size: var(--sx-font-size-xs);\n        color: var(--sx-colorNeutralForeground2);\n    }\n\n    .spacing-demo {\n        display: flex;\n        flex-direction: column;\n        gap: var(--sx-spacing-sm);\n        margin-top: var(--sx-spacing-md);\n    }\n\n    .spacing-item {\n        display: flex;\n        align-items: center;\n        gap: var(--sx-spacing-md);\n    }\n\n    .spacing-visual {\n        height: 20px;\n        background: var(--sx-colorBrandBackground1);\n        border-radius: var(--sx-radius-sm);\n        min-width: 4px;\n    }\n\n    .spacing-info {\n        display: flex;\n        flex-direction: column;\n        gap: 0.25rem;\n    }\n\n    .spacing-info code {\n        font-size: var(--sx-font-size-xs);\n        font-family: monospace;\n        color: var(--sx-colorNeutralForeground1);\n    }\n\n    .spacing-info span {\n        font-size: var(--sx-font-size-xs);\n        color: var(--sx-colorNeutralForeground2);\n    }\n\n    .typography-demo {\n        display: flex;\n        flex-direction: column;\n        gap: var(--sx-spacing-sm);\n        margin-top: var(--sx-spacing-md);\n    }\n\n    .typography-item {\n        display: flex;\n        align-items: center;\n        justify-content: space-between;\n        padding: var(--sx-spacing-sm);\n        border: 1px solid var(--sx-colorNeutralStroke1);\n        border-radius: var(--sx-radius-sm);\n        background: var(--sx-colorNeutralBackground1);\n    }\n\n    .typography-text {\n        color: var(--sx-colorNeutralForeground1);\n        font-weight: var(--sx-font-weight-normal);\n    }\n\n    .typography-item code {\n        font-size: var(--sx-font-size-xs);\n        font-family: monospace;\n        color: var(--sx-colorNeutralForeground2);\n    }\n\n    .geometry-demo {\n        display: grid;\n        grid-template-columns: repeat(auto-fill, minmax(200px, 1fr));\n        gap: var(--sx-spacing-md);\n        margin-top: var(--sx-spacing-md);\n    }\n\n    .geometry-item {\n        display: flex;\n        flex-direction: column;\n        align-items: center;\n        gap: var(--sx-spacing-sm);\n    }\n\n    .radius-demo {\n        width: 80px;\n        height: 80px;\n        background: var(--sx-colorBrandBackground1);\n        border: 2px solid var(--sx-colorBrandBackground2);\n    }\n\n    .geometry-info {\n        display: flex;\n        flex-direction: column;\n        align-items: center;\n        gap: 0.25rem;\n        text-align: center;\n    }\n\n    .geometry-info code {\n        font-size: var(--sx-font-size-xs);\n        font-family: monospace;\n        color: var(--sx-colorNeutralForeground1);\n    }\n\n    .geometry-info span {\n        font-size: var(--sx-font-size-xs);\n        color: var(--sx-colorNeutralForeground2);\n    }\n\n    .border-width-demo {\n        display: flex;\n        flex-direction: column;\n        gap: var(--sx-spacing-sm);\n    }\n\n    .border-width-item {\n        display: flex;\n        align-items: center;\n        gap: var(--sx-spacing-md);\n    }\n\n    .border-width-visual {\n        width: 60px;\n        height: 0;\n    }\n\n    .border-width-item code {\n        font-size: var(--sx-font-size-xs);\n        font-family: monospace;\n        color: var(--sx-colorNeutralForeground1);\n    }\n\n    .shadow-demo {\n        display: grid;\n        grid-template-columns: repeat(auto-fill, minmax(150px, 1fr));\n        gap: var(--sx-spacing-md);\n    }\n\n    .shadow-item {\n        padding: var(--sx-spacing-md);\n        background: var(--sx-colorNeutralBackground1);\n        border-radius: var(--sx-radius-md);\n        text-align: center;\n    }\n\n    .shadow-item code {\n        font-size: var(--sx-font-size-xs);\n        font-family: monospace;\n        color: var(--sx-colorNeutralForeground1);\n    }\n\n    .token-code-list {\n        display: flex;\n        flex-wrap: wrap;\n        gap: var(--sx-spacing-sm);\n    }\n\n    .token-code-list code {\n        padding: 0.25rem 0.5rem;\n        background: var(--sx-colorNeutralBackground2);\n        border: 1px solid var(--sx-colorNeutralStroke1);\n        border-radius: var(--sx-radius-sm);\n        font-size: var(--sx-font-size-xs);\n        font-family: monospace;\n        color: var(--sx-colorNeutralForeground1);\n    }\n\n    .mt-3 {\n        margin-top: var(--sx-spacing-md);\n    }\n\n    .mb-2 {\n        margin-bottom: var(--sx-spacing-sm);\n    }\n</style>"); }
}
