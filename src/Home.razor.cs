/*
 * Renders the showcase landing page by building the render tree in code rather than in markup.
 * BuildRenderTree lays out three sections in a fixed order: hero, design goals and quick start.
 * AddSection wraps each one in a section component and a page box component, then calls that
 * section's render method. The render methods share small helpers for typography, buttons and code
 * steps, and each helper opens its own render-tree region so that its internal sequence numbers
 * can start again at zero. Typed components and raw HTML strings are mixed, and every element
 * carries the attribute named in ScopeAttribute.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using BrinoRex.Blazor.Components;

namespace BrinoRex.Workbench.Pages
{
    /// <summary>
    /// Both routes map to this single component, so either path renders the same page.
    /// </summary>
    [Route("/workbench-home")]
    [Route("/components")]
    public class Home : ComponentBase /* Workbench 首页 */
    {
        /// <summary>
        /// Added as a valueless attribute to every element this class builds. The same name is also
        /// written literally inside the raw markup strings below, so changing it here means
        /// changing those strings too.
        /// </summary>
        private const string ScopeAttribute = "b-50yrqa9ta8";
        /// <summary>
        /// Passed as Background to the goals and quick-start sections only. The hero passes null,
        /// so AddSection sets no Background parameter for it.
        /// </summary>
        private const string NeutralBackground = "var(--sx-colorNeutralBackground2)";

        /// <summary>
        /// AddCodeStep shows these snippets through AddContent, which encodes text, so the HTML
        /// tags here appear literally in the code block and are not parsed.
        /// </summary>
        private readonly string _quickStartTokens = "<!-- Design Tokens -->\n" +
                                                    "<link rel=\"stylesheet\" href=\"_content/BrinoRex.Blazor/Styles/sx-tokens.css\" />";

        private readonly string _quickStartServices = "// Program.cs\n" +
                                                      "builder.Services.AddNextDesignSystem();";

        private readonly string _quickStartUsage = "<SxButton Appearance=\"ButtonAppearance.Accent\">\n" +
                                                   "    开始使用 BrinoRex\n" +
                                                   "</SxButton>";

        /// <summary>
        /// Each call site has its own fixed sequence number, so the renderer can match frames
        /// across renders. The markup at 2, 4 and 6 only inserts newline text between the sections.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddComponentParameter(1, "ChildContent", (RenderFragment)(title => title.AddContent(0, "BrinoRex")));
            builder.CloseComponent();
            builder.AddMarkupContent(2, "\n\n");
            // The hero passes a box class and a null background, so the page box gets an extra
            // class and the section gets no Background parameter.
            AddSection(builder, 3, "sx-home-hero", null, "sx-home-hero__box", RenderHero);
            builder.AddMarkupContent(4, "\n\n");
            AddSection(builder, 5, "sx-home-section", NeutralBackground, null, RenderGoals);
            builder.AddMarkupContent(6, "\n\n");
            AddSection(builder, 7, "sx-home-section sx-home-section--footer", NeutralBackground, null, RenderQuickStart);
        }

        /// <summary>
        /// Opens two nested divs, the layout and then the left column. The two CloseElement calls
        /// at the end of the method must pair with these opens.
        /// </summary>
        private void RenderHero(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "sx-home-hero__layout");
            builder.AddAttribute(2, ScopeAttribute);
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "sx-home-hero__left");
            builder.AddAttribute(5, ScopeAttribute);

            AddTypography(builder, 6, TypographyVariant.Caption, "sx-home-hero__kicker", "BrinoRex Design System");
            // AddTypography writes its text as raw markup, so the br tag becomes a real line
            // break. Raw markup gets no attributes added by the builder, so the tag carries the
            // scope attribute by hand.
            AddTypography(builder, 7, TypographyVariant.H1, "sx-home-hero__title",
                "为 Blazor / WASM / Hybrid 打造的<br b-50yrqa9ta8>统一设计系统");
            AddTypography(builder, 8, TypographyVariant.Body1, "sx-home-hero__subtitle",
                "Token 驱动、组件化、跨端一致。以“产品与品牌”视角呈现，同时坚持 API 稳定与文档驱动。");

            // The buttons use sequences 12, 14 and 16, with newline text at 13 and 15 between
            // them. Each AddButton call opens a region, so these numbers only need to be unique at
            // this level.
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "sx-home-hero__cta");
            builder.AddAttribute(11, ScopeAttribute);
            AddButton(builder, 12, ButtonAppearance.Accent, "/components/SxButton", "开始使用");
            builder.AddMarkupContent(13, "\n");
            AddButton(builder, 14, ButtonAppearance.Stealth, "/tokens", "设计变量");
            builder.AddMarkupContent(15, "\n");
            AddButton(builder, 16, ButtonAppearance.Stealth, "/components/SxTabs", "组件橱窗");
            builder.CloseElement();

            // Emitted as one static raw-markup block, so every tag in it repeats the scope
            // attribute literally.
            builder.AddMarkupContent(17,
                "<div class=\"sx-home-hero__chips\" aria-label=\"特性概览\" b-50yrqa9ta8>" +
                "<span class=\"sx-home-chip\" b-50yrqa9ta8>API 稳定</span>\n" +
                "<span class=\"sx-home-chip\" b-50yrqa9ta8>文档即真理</span>\n" +
                "<span class=\"sx-home-chip\" b-50yrqa9ta8>DesignTokens</span>\n" +
                "<span class=\"sx-home-chip\" b-50yrqa9ta8>跨端一致</span></div>");

            // Closes the left column first, then the layout div.
            builder.CloseElement();
            builder.CloseElement();
        }

        private void RenderGoals(RenderTreeBuilder builder)
        {
            AddTypography(builder, 0, TypographyVariant.H3, "sx-home-section__title", "设计目标");
            AddTypography(builder, 1, TypographyVariant.Body1, "sx-home-section__desc",
                "BrinoRex 不是“控件集合”，而是可复用的设计语言与组件工程体系：让 UI 在产品、研发与跨端交付之间保持一致。");
            // A raw markup list, like the chips in the hero, with the scope attribute written into
            // each tag.
            builder.AddMarkupContent(2,
                "<ul class=\"sx-home-bullets\" aria-label=\"设计目标要点\" b-50yrqa9ta8>" +
                "<li b-50yrqa9ta8><strong b-50yrqa9ta8>API 稳定</strong>：核心组件参数一旦发布，严格保证向后兼容。</li>\n" +
                "<li b-50yrqa9ta8><strong b-50yrqa9ta8>文档驱动</strong>：文档作为单一真相源，约束实现与验收口径。</li>\n" +
                "<li b-50yrqa9ta8><strong b-50yrqa9ta8>Token 解耦</strong>：禁止硬编码颜色/间距，全部从 DesignTokens 取值。</li></ul>");
        }

        private void RenderQuickStart(RenderTreeBuilder builder)
        {
            AddTypography(builder, 0, TypographyVariant.H3, "sx-home-section__title", "快速开始");
            AddTypography(builder, 1, TypographyVariant.Body1, "sx-home-section__desc",
                "按照下面步骤即可在页面里用起来（文档式示例，可直接复制）。");

            // Wrapper div for the steps and the links. The last CloseElement in this method closes
            // it, after the inner links div has been closed.
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "sx-home-doc");
            builder.AddAttribute(4, ScopeAttribute);

            // The three steps take sequences 5, 6 and 7. AddCodeStep opens a region, so its
            // internal numbers 0 to 10 do not clash with the 8 to 13 used below.
            AddCodeStep(builder, 5, "1) 引入 Design Tokens",
                "将 Token CSS 引入到应用入口，确保颜色、间距、圆角等具备一致的语义变量。",
                _quickStartTokens);
            AddCodeStep(builder, 6, "2) 注册服务（可选）",
                "在 Workbench / 应用中注册 BrinoRex 设计系统服务（根据项目模板可能已完成）。",
                _quickStartServices);
            AddCodeStep(builder, 7, "3) 使用一个组件",
                "先从按钮开始，后续再按需引入 Tabs、Layout、Splitter 等。",
                _quickStartUsage);

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "sx-home-doc__links");
            builder.AddAttribute(10, ScopeAttribute);
            AddButton(builder, 11, ButtonAppearance.Accent, "/tokens", "设计变量");
            builder.AddMarkupContent(12, "\n");
            AddButton(builder, 13, ButtonAppearance.Stealth, "/components/SxButton", "基础组件");
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Always sets an ExtraSmall gutter and ExtraLarge padding. An optional parameter is
        /// skipped when it is null but keeps its fixed sequence number, so frames still line up
        /// when it is absent. For example, the goals call sets a background and passes a null box
        /// class, so the section gets Background and the page box gets no Class.
        /// </summary>
        private static void AddSection(RenderTreeBuilder builder, int sequence, string cssClass, string? background,
            string? boxClass, RenderFragment content)
        {
            // The region gives the frames inside it their own sequence space, so numbers 0 to 4
            // can repeat in other calls to this helper.
            builder.OpenRegion(sequence);
            builder.OpenComponent<SxSection>(0);
            builder.AddComponentParameter(1, "Class", cssClass);
            if (background != null)
            {
                builder.AddComponentParameter(2, "Background", background);
            }
            builder.AddComponentParameter(3, "GutterSize", ControlSize.ExtraSmall);
            // This lambda captures boxClass and content. It runs when SxSection renders its child
            // content, not while this method runs.
            builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(section =>
            {
                section.OpenComponent<SxPageBox>(0);
                if (boxClass != null)
                {
                    section.AddComponentParameter(1, "Class", boxClass);
                }
                section.AddComponentParameter(2, "PaddingSize", ControlSize.ExtraLarge);
                section.AddComponentParameter(3, "ChildContent", content);
                section.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// The title and description go through AddTypography as raw markup, while the code goes
        /// through AddContent and is encoded. So a tag in code is shown as text, but a tag in title
        /// would be parsed.
        /// </summary>
        private static void AddCodeStep(RenderTreeBuilder builder, int sequence, string title, string description, string code)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "sx-home-doc__step");
            builder.AddAttribute(2, ScopeAttribute);
            AddTypography(builder, 3, TypographyVariant.H6, null, title);
            AddTypography(builder, 4, TypographyVariant.Body1, "sx-home-muted", description);
            builder.OpenElement(5, "pre");
            builder.AddAttribute(6, "class", "sx-home-code__pre");
            builder.AddAttribute(7, ScopeAttribute);
            builder.OpenElement(8, "code");
            builder.AddAttribute(9, ScopeAttribute);
            builder.AddContent(10, code);
            // Closes the code element, then pre, then the step div.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Class is set only when cssClass is not null. Step titles pass null, so they carry no
        /// extra class.
        /// </summary>
        private static void AddTypography(RenderTreeBuilder builder, int sequence, TypographyVariant variant, string? cssClass, string markup)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<SxTypography>(0);
            builder.AddComponentParameter(1, "Variant", variant);
            if (cssClass != null)
            {
                builder.AddComponentParameter(2, "Class", cssClass);
            }
            // The text becomes raw HTML through Markup, so callers must pass strings that are
            // already valid markup.
            builder.AddComponentParameter(3, "ChildContent", Markup(markup));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Href is always set, so every button built here points to a link target. Its text is
        /// written as raw markup, just as in AddTypography.
        /// </summary>
        private static void AddButton(RenderTreeBuilder builder, int sequence, ButtonAppearance appearance, string href, string text)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<SxButton>(0);
            builder.AddComponentParameter(1, "Appearance", appearance);
            builder.AddComponentParameter(2, "Href", href);
            builder.AddComponentParameter(3, "ChildContent", Markup(text));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Returns a fragment that writes the string as unencoded markup at sequence 0 of whichever
        /// frame renders it.
        /// </summary>
        private static RenderFragment Markup(string markup) => content => content.AddMarkupContent(0, markup);
    }
}
