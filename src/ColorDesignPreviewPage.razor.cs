/*
 * Renders a colour-preview page whose whole content sits inside an SxThemeScope fed with the
 * primary and background seeds from the injected ColorPreviewState. On initialisation and on every
 * State change, RecomputeTokenValues fills _computedValues with hex strings derived through
 * SxColor. The render helpers then pair each swatch, painted from a CSS variable, with the hex
 * text looked up in that dictionary. The visual colour and the printed hex therefore come from
 * separate sources: the swatch from the scope's CSS, the text from this class's own computation.
 * Dispose unsubscribes from State so the page stops being called after it is removed.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.Core;
using BrinoRex.Workbench.Services;

namespace BrinoRex.Workbench.Pages;

[Route("/color-preview")]
public class ColorDesignPreviewPage : ComponentBase, IDisposable
{
    [Inject] private IThemeState ThemeState { get; set; } = default!;
    [Inject] private ColorPreviewState State { get; set; } = default!;

    /// <summary>
    /// Keyed by CSS custom property name (for example "--sx-primary-500" or
    /// "--sx-colorBrandStroke1") and holding hex text. It is cleared and rebuilt as a whole by
    /// RecomputeTokenValues and read only through GetTokenValue.
    /// </summary>
    private Dictionary<string, string> _computedValues = new();
    /// <summary>
    /// NeedBorder adds the "bordered" class to the swatch; in the tables below it is set on the
    /// background-type neutral and status entries.
    /// </summary>
    private record TokenDef(string Token, string Label, bool NeedBorder = false);

    /// <summary>
    /// Each step is turned into "--sx-primary-{step}" both for the swatch's var() and for the hex
    /// lookup, so these values must match the keys GeneratePalette returns. A step it does not
    /// return shows an empty hex.
    /// </summary>
    private static readonly int[] _paletteSteps = [50, 100, 200, 300, 400, 500, 600, 700, 800, 900];

    private static readonly TokenDef[] _brandTokens =
    [
        new("--sx-colorBrandBackground1", "品牌背景"),
        new("--sx-colorBrandForeground1", "品牌前景"),
        new("--sx-colorBrandStroke1", "品牌描边"),
        new("--sx-colorOnBrand", "品牌上文字"),
        new("--sx-colorBrandBackgroundHover", "悬浮"),
    ];

    private static readonly TokenDef[] _neutralTokens =
    [
        new("--sx-colorNeutralBackground1", "主背景", NeedBorder: true),
        new("--sx-colorNeutralBackground2", "次背景", NeedBorder: true),
        new("--sx-colorNeutralBackground3", "三级背景", NeedBorder: true),
        new("--sx-colorNeutralBackgroundDisabled", "禁用背景", NeedBorder: true),
        new("--sx-colorNeutralForeground1", "主文字"),
        new("--sx-colorNeutralForeground2", "次文字"),
        new("--sx-colorNeutralForeground3", "辅助文字"),
        new("--sx-colorNeutralStroke1", "主边框"),
        new("--sx-colorNeutralStroke2", "次边框"),
    ];

    private static readonly TokenDef[] _statusTokens =
    [
        new("--sx-colorStatusSuccess", "成功色"),
        new("--sx-colorStatusSuccessBackground", "成功背景", NeedBorder: true),
        new("--sx-colorStatusSuccessForeground", "成功前景"),
        new("--sx-colorStatusSuccessBorder", "成功边框"),
        new("--sx-colorStatusWarning", "警告色"),
        new("--sx-colorStatusWarningBackground", "警告背景", NeedBorder: true),
        new("--sx-colorStatusWarningForeground", "警告前景"),
        new("--sx-colorStatusWarningBorder", "警告边框"),
        new("--sx-colorStatusDanger", "危险色"),
        new("--sx-colorStatusDangerBackground", "危险背景", NeedBorder: true),
        new("--sx-colorStatusDangerForeground", "危险前景"),
        new("--sx-colorStatusDangerBorder", "危险边框"),
    ];

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The seeds are handed to the scope as parameters, and the page body is passed as its
        // ChildContent. Every var(...) reference rendered below therefore resolves against the
        // scope's values rather than the global theme.
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "style", "display: flex;");
        builder.OpenComponent<ColorPreviewSidebar>(7);
        builder.CloseComponent();
        builder.OpenComponent<SxThemeScope>(0);
        builder.AddComponentParameter(1, "PrimarySeedHex", State.PrimarySeedHex);
        builder.AddComponentParameter(2, "BackgroundSeedHex", State.BackgroundSeedHex);
        builder.AddComponentParameter(3, "Style", "flex: 1; display: flex; flex-direction: column;");
        builder.AddComponentParameter(4, "ChildContent", (RenderFragment)RenderPageContent);
        builder.CloseComponent();
        builder.CloseElement();
    }

    private void RenderPageContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "配色预览");
        builder.AddComponentParameter(2, "Description", "在隔离环境中预览配色方案。左侧边栏选择配色，点击「应用到全局」可应用到整个应用。");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.ExtraLarge);
        builder.AddComponentParameter(5, "Fill", true);
        // SxSection wraps an SxPageBox, which in turn renders RenderPreviewRoot; both are set to
        // Fill so the preview stretches within the flex column set on the scope.
        builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "Fill", true);
            section.AddComponentParameter(2, "ChildContent", (RenderFragment)RenderPreviewRoot);
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void RenderPreviewRoot(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "color-preview-root");
        // Each card gets its own outer sequence number (2 to 6) because RenderSectionCard opens a
        // region per call. The body lambdas close over the static token tables, so the same grid
        // method serves brand, neutral and status.
        RenderSectionCard(builder, 2, "主题色调色板 Primary Palette", RenderPaletteStrip);
        RenderSectionCard(builder, 3, "品牌语义色 Brand Semantic Colors", b => RenderTokenGrid(b, _brandTokens));
        RenderSectionCard(builder, 4, "中性色 Neutral Colors", b => RenderTokenGrid(b, _neutralTokens));
        RenderSectionCard(builder, 5, "状态色 Status Colors", b => RenderTokenGrid(b, _statusTokens));
        RenderSectionCard(builder, 6, "组件预览 Component Preview", RenderComponentPreview);
        builder.CloseElement();
    }

    private static void RenderSectionCard(RenderTreeBuilder builder, int sequence, string headerText, RenderFragment body)
    {
        // The region gives each call its own sequence space, so the inner numbers 0 to 3 can
        // repeat across the five calls without confusing the diff.
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxCard>(0);
        builder.AddComponentParameter(1, "HeaderText", headerText);
        builder.AddComponentParameter(2, "Class", "mb-section");
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(card =>
        {
            card.OpenElement(0, "div");
            card.AddAttribute(1, "class", "section-body");
            // The caller's fragment writes straight into the card's builder inside the
            // section-body div, so its sequence numbers start fresh inside this ChildContent.
            body(card);
            card.CloseElement();
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    private void RenderPaletteStrip(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "palette-strip");
        // Sequence numbers 2 to 12 repeat on every iteration; this works because the list order
        // never changes, so the diff matches swatches by position.
        foreach (var step in _paletteSteps)
        {
            // The hex text comes from _computedValues, while the block below is painted from the
            // CSS variable. If recomputation failed or skipped a step, the colour still shows but
            // the text is empty.
            var hex = GetTokenValue($"--sx-primary-{step}");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "palette-swatch");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "swatch-block");
            builder.AddAttribute(6, "style", $"background: var(--sx-primary-{step});");
            builder.CloseElement();

            builder.OpenElement(7, "span");
            builder.AddAttribute(8, "class", "swatch-step");
            builder.AddContent(9, $"P{step}");
            builder.CloseElement();

            builder.OpenElement(10, "code");
            builder.AddAttribute(11, "class", "swatch-hex");
            builder.AddContent(12, hex);
            builder.CloseElement();

            builder.CloseElement();
        }
        builder.CloseElement();
    }

    private void RenderTokenGrid(RenderTreeBuilder builder, TokenDef[] tokens)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "token-grid");
        foreach (var token in tokens)
        {
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "token-item");

            builder.OpenElement(4, "div");
            // Only the class differs between bordered and unbordered swatches; the background
            // itself always comes from var(token), so a token missing from _computedValues still
            // paints while its hex column is empty.
            builder.AddAttribute(5, "class", token.NeedBorder ? "token-swatch bordered" : "token-swatch");
            builder.AddAttribute(6, "style", $"background: var({token.Token});");
            builder.CloseElement();

            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "token-info");

            builder.OpenElement(9, "code");
            builder.AddContent(10, token.Token);
            builder.CloseElement();

            builder.OpenElement(11, "span");
            builder.AddAttribute(12, "class", "token-label");
            builder.AddContent(13, token.Label);
            builder.CloseElement();

            builder.OpenElement(14, "code");
            builder.AddAttribute(15, "class", "token-hex");
            // For tokens RecomputeTokenValues does not set, the hex text is an empty string. This
            // includes the neutral set when there is no background seed, and every status token.
            builder.AddContent(16, GetTokenValue(token.Token));
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    private static void RenderSubtitle(RenderTreeBuilder builder, int sequence, string text)
    {
        // The region isolates sequences 0 to 3 so the preview method can call this helper several
        // times with its own outer numbers 0, 7, 13, 19, 47 and 54.
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxTypography>(0);
        builder.AddComponentParameter(1, "Variant", TypographyVariant.Subtitle);
        builder.AddComponentParameter(2, "Class", "preview-subtitle");
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(b => b.AddContent(0, text)));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Static and independent of _computedValues. Every sample here takes its colours from the
    /// enclosing theme scope, and a re-render after a seed change restyles them through that scope.
    /// </summary>
    private static void RenderComponentPreview(RenderTreeBuilder builder)
    {
        var buttons = new (ButtonAppearance Appearance, string Text, bool Disabled)[]
        {
            (ButtonAppearance.Neutral, "Neutral", false),
            (ButtonAppearance.Accent, "Accent", false),
            (ButtonAppearance.Outline, "Outline", false),
            (ButtonAppearance.Lightweight, "Lightweight", false),
            (ButtonAppearance.Stealth, "Stealth", false),
            (ButtonAppearance.Accent, "Disabled", true),
        };

        RenderSubtitle(builder, 0, "按钮 Buttons");
        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "preview-row");
        foreach (var (appearance, text, disabled) in buttons)
        {
            builder.OpenComponent<SxButton>(3);
            builder.AddComponentParameter(4, "Appearance", appearance);
            // When the flag is false, the Disabled parameter is not passed at all, so the button
            // keeps its own default. Only the last entry is rendered disabled.
            if (disabled)
            {
                builder.AddComponentParameter(5, "Disabled", true);
            }
            builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(b => b.AddContent(0, text)));
            builder.CloseComponent();
        }
        builder.CloseElement();

        var tags = new (string Text, TagAppearance Appearance)[]
        {
            ("Neutral", TagAppearance.Neutral),
            ("Brand", TagAppearance.Brand),
            ("Success", TagAppearance.Success),
            ("Warning", TagAppearance.Warning),
            ("Danger", TagAppearance.Danger),
            ("Subtle", TagAppearance.Subtle),
        };

        RenderSubtitle(builder, 7, "标签 Tags");
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "preview-row");
        foreach (var (text, appearance) in tags)
        {
            builder.OpenComponent<SxTag>(10);
            builder.AddComponentParameter(11, "Text", text);
            builder.AddComponentParameter(12, "Appearance", appearance);
            builder.CloseComponent();
        }
        builder.CloseElement();

        var badges = new (string Content, BadgeAppearance Appearance)[]
        {
            ("1", BadgeAppearance.Neutral),
            ("2", BadgeAppearance.Brand),
            ("3", BadgeAppearance.Severe),
            ("4", BadgeAppearance.Important),
            ("5", BadgeAppearance.Informative),
            ("6", BadgeAppearance.Success),
            ("7", BadgeAppearance.Warning),
            ("8", BadgeAppearance.Subtle),
            ("9", BadgeAppearance.Danger),
        };

        RenderSubtitle(builder, 13, "徽标 Badges");
        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "preview-row");
        foreach (var (content, appearance) in badges)
        {
            builder.OpenComponent<SxBadge>(16);
            builder.AddComponentParameter(17, "Content", content);
            builder.AddComponentParameter(18, "Appearance", appearance);
            builder.CloseComponent();
        }
        builder.CloseElement();

        RenderSubtitle(builder, 19, "表单 Form Controls");
        builder.OpenElement(20, "div");
        builder.AddAttribute(21, "class", "preview-row form-preview");

        builder.OpenComponent<SxSwitch>(22);
        // Fixed Value with no change callback, so these controls are display samples showing each
        // visual state rather than live inputs.
        builder.AddComponentParameter(23, "Value", true);
        builder.AddComponentParameter(24, "Label", "Switch On");
        builder.CloseComponent();

        builder.OpenComponent<SxSwitch>(25);
        builder.AddComponentParameter(26, "Value", false);
        builder.AddComponentParameter(27, "Label", "Switch Off");
        builder.CloseComponent();

        builder.OpenComponent<SxCheckbox>(28);
        builder.AddComponentParameter(29, "Value", true);
        builder.AddComponentParameter(30, "Label", "Checked");
        builder.CloseComponent();

        builder.OpenComponent<SxCheckbox>(31);
        builder.AddComponentParameter(32, "Value", false);
        builder.AddComponentParameter(33, "Label", "Unchecked");
        builder.CloseComponent();

        builder.CloseElement();

        builder.OpenElement(34, "div");
        builder.AddAttribute(35, "class", "preview-row form-preview");

        builder.OpenComponent<SxInput>(36);
        builder.AddComponentParameter(37, "Value", "正常输入框");
        builder.AddComponentParameter(38, "Placeholder", "Normal");
        builder.AddComponentParameter(39, "Label", "Normal");
        builder.AddComponentParameter(40, "Style", "width: 12rem;");
        builder.CloseComponent();

        builder.OpenComponent<SxInput>(41);
        builder.AddComponentParameter(42, "Value", "禁用");
        builder.AddComponentParameter(43, "Placeholder", "Disabled");
        builder.AddComponentParameter(44, "Label", "Disabled");
        builder.AddComponentParameter(45, "Disabled", true);
        builder.AddComponentParameter(46, "Style", "width: 12rem;");
        builder.CloseComponent();

        builder.CloseElement();

        var messages = new (string Message, MessageIntent Intent)[]
        {
            ("提示信息 Informational message", MessageIntent.Info),
            ("成功信息 Success message", MessageIntent.Success),
            ("警告信息 Warning message", MessageIntent.Warning),
            ("错误信息 Error message", MessageIntent.Error),
        };

        RenderSubtitle(builder, 47, "消息 Messages");
        builder.OpenElement(48, "div");
        builder.AddAttribute(49, "class", "message-preview");
        foreach (var (message, intent) in messages)
        {
            builder.OpenComponent<SxMessageBar>(50);
            builder.AddComponentParameter(51, "Message", message);
            builder.AddComponentParameter(52, "Intent", intent);
            // Dismissal is turned off so the four intents stay visible side by side.
            builder.AddComponentParameter(53, "IsDismissable", false);
            builder.CloseComponent();
        }
        builder.CloseElement();

        RenderSubtitle(builder, 54, "卡片 Cards");
        builder.OpenElement(55, "div");
        builder.AddAttribute(56, "class", "cards-preview");
        // Renders three cards for neutral background levels 1 to 3, matching the three
        // --sx-colorNeutralBackgroundN variables.
        for (var level = 1; level <= 3; level++)
        {
            // A copy is needed because the lambdas run later, when the card renders its content.
            // Capturing the shared for-loop variable would make every card see its final value of
            // 4, asking for --sx-colorNeutralBackground4 and printing "Bg4".
            var current = level;
            builder.OpenComponent<SxCard>(57);
            builder.AddComponentParameter(58, "HeaderText", $"Background {current}");
            builder.AddComponentParameter(59, "Hoverable", true);
            builder.AddComponentParameter(60, "ChildContent", (RenderFragment)(card =>
            {
                card.OpenElement(0, "div");
                card.AddAttribute(1, "class", "card-demo");
                card.AddAttribute(2, "style", $"background: var(--sx-colorNeutralBackground{current});");
                card.OpenComponent<SxTypography>(3);
                card.AddComponentParameter(4, "Variant", TypographyVariant.Body);
                card.AddComponentParameter(5, "ChildContent", (RenderFragment)(b => b.AddContent(0, $"Bg{current} 内容")));
                card.CloseComponent();
                card.CloseElement();
            }));
            builder.CloseComponent();
        }
        builder.CloseElement();
    }

    protected override void OnInitialized()
    {
        // Values are computed before subscribing and before the first render, so the first paint
        // already shows hex text.
        RecomputeTokenValues();
        State.OnChanged += HandleStateChanged;
    }

    private void HandleStateChanged()
    {
        RecomputeTokenValues();
        // Values are recomputed synchronously first so the render sees them. InvokeAsync moves the
        // re-render onto the component's dispatcher in case the event is raised elsewhere, and the
        // returned task is discarded.
        _ = InvokeAsync(StateHasChanged);
    }

    private void RecomputeTokenValues()
    {
        // Clearing first means stale entries from a previous seed never survive, including neutral
        // entries when the background seed has just been removed.
        _computedValues.Clear();

        // Any exception thrown by parsing or the SxColor calls is swallowed. The dictionary then
        // keeps whatever was added before the throw, possibly nothing, and missing keys render as
        // empty hex text.
        try
        {
            bool invertNeutral = false;
            // A background seed takes precedence over the theme mode: the seed counts as dark when
            // its HSL lightness is 50 or less. For example, with no seed and ResolvedMode Dark,
            // invertNeutral becomes true.
            if (!string.IsNullOrWhiteSpace(State.BackgroundSeedHex))
            {
                var (nr, ng, nb) = SxColor.ParseHex(State.BackgroundSeedHex);
                var (_, _, nl) = SxColor.RgbToHsl(nr, ng, nb);
                invertNeutral = (nl <= 50);
            }
            else if (ThemeState.ResolvedMode == ThemeMode.Dark)
            {
                invertNeutral = true;
            }

            // Each palette entry becomes a "--sx-primary-{key}" entry, read back by
            // RenderPaletteStrip through the same name format.
            var palette = SxColor.GeneratePalette(State.PrimarySeedHex);
            foreach (var (key, val) in palette)
            {
                _computedValues[$"--sx-primary-{key}"] = val;
            }

            // The brand background is the primary seed text unchanged. Foreground and stroke also
            // take invertNeutral, so they depend on whether the background was judged dark, while
            // the on-brand and hover values depend on the seed alone.
            _computedValues["--sx-colorBrandBackground1"] = State.PrimarySeedHex;
            _computedValues["--sx-colorBrandForeground1"] = SxColor.GetBrandForeground(State.PrimarySeedHex, invertNeutral);
            _computedValues["--sx-colorBrandStroke1"] = SxColor.GetBrandStroke(State.PrimarySeedHex, invertNeutral);
            _computedValues["--sx-colorOnBrand"] = SxColor.GetContrastColor(State.PrimarySeedHex);
            // The hover entry passes -0.1 to AdjustBrightness on the primary seed.
            _computedValues["--sx-colorBrandBackgroundHover"] = SxColor.AdjustBrightness(State.PrimarySeedHex, -0.1);

            // Neutral entries are only filled from a background seed; without one, the neutral
            // grid shows swatches from the scope but empty hex text.
            if (!string.IsNullOrWhiteSpace(State.BackgroundSeedHex))
            {
                var np = SxColor.GenerateNeutralPalette(State.BackgroundSeedHex);
                _computedValues["--sx-colorNeutralBackground1"] = np.Bg1;
                _computedValues["--sx-colorNeutralBackground2"] = np.Bg2;
                _computedValues["--sx-colorNeutralBackground3"] = np.Bg3;
                _computedValues["--sx-colorNeutralBackgroundDisabled"] = np.BgDisabled;
                _computedValues["--sx-colorNeutralForeground1"] = np.Fg1;
                _computedValues["--sx-colorNeutralForeground2"] = np.Fg2;
                _computedValues["--sx-colorNeutralForeground3"] = np.Fg3;
                _computedValues["--sx-colorNeutralStroke1"] = np.Stroke1;
                _computedValues["--sx-colorNeutralStroke2"] = np.Stroke2;
            }
        }
        catch
        {
        }
    }

    private string GetTokenValue(string tokenName)
    {
        // A missing key yields an empty string rather than throwing, so every render path can look
        // up any token name.
        return _computedValues.TryGetValue(tokenName, out var val) ? val : "";
    }

    public void Dispose()
    {
        // Pairs with the subscription in OnInitialized; without it, State would keep a reference
        // to this page and keep calling HandleStateChanged after the page is gone.
        State.OnChanged -= HandleStateChanged;
    }
}
