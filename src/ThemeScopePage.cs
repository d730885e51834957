/*
 * Renders the documentation page for SxThemeScope by building the render tree by hand, with no
 * Razor markup. A playground shows a live preview, a tabbed set of fixed scenarios, generated
 * snippets and a property inspector. The private fields hold the live property values.
 * OnInitialized builds the inspector groups from those fields and fills the snippet fields.
 * HandleUpdate writes inspector edits back into the fields and regenerates the snippets, and the
 * next render passes the new values on to the playground.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// The route attribute makes this class reachable as a routable page at this path; no route
/// parameters are taken.
/// </summary>
[Route("/components/SxThemeScope")]
public class ThemeScopePage : ComponentBase
{
    // Theme overrides
    private string _primarySeed = "#FF6B35";
    /// <summary>
    /// An empty or whitespace value means the seed is not set: the preview passes null and the
    /// snippet leaves the attribute out.
    /// </summary>
    private string _backgroundSeed = "";

    // Host
    private string _id = "";
    /// <summary>
    /// Id, class and style are read only by UpdateSnippets to build the generated code;
    /// RenderBlazor does not pass them to the previewed scope.
    /// </summary>
    private string _class = "";
    private string _style = "";

    // Inspector
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = [];

    // Snippets
    private string _htmlSnippet = "";
    /// <summary>
    /// Like _htmlSnippet and _currentCode, this is rewritten by UpdateSnippets and read by
    /// BuildRenderTree on each render.
    /// </summary>
    private string _configSnippet = "";
    private string _currentCode = "";
    /// <summary>
    /// Never reassigned, so the current-code panel is always labelled as razor.
    /// </summary>
    private string _codeLang = "razor";

    // Cached code blocks
    private readonly string _comparisonCode = """

        <SxThemeScope PrimarySeedHex="#FF6B35">
            <SxButton Appearance="ButtonAppearance.Accent">橙色按钮</SxButton>
        </SxThemeScope>

        <SxThemeScope PrimarySeedHex="#10B981">
            <SxButton Appearance="ButtonAppearance.Accent">绿色按钮</SxButton>
        </SxThemeScope>
        """.Trim();

    private readonly string _backgroundCode = """

        <SxThemeScope PrimarySeedHex="#6366F1" BackgroundSeedHex="#EEF2FF"
                      Style="padding: 1.5rem">
            <SxTypography>浅紫背景，文字自动适配。</SxTypography>
            <SxButton Appearance="ButtonAppearance.Accent">操作</SxButton>
        </SxThemeScope>
        """.Trim();

    private readonly string _nestedCode = """

        <SxThemeScope PrimarySeedHex="#8B5CF6">
            <SxButton Appearance="ButtonAppearance.Accent">紫色按钮</SxButton>
            <SxThemeScope PrimarySeedHex="#EC4899">
                <SxButton Appearance="ButtonAppearance.Accent">粉色按钮</SxButton>
            </SxThemeScope>
        </SxThemeScope>
        """.Trim();

    /// <summary>
    /// Each nested RenderFragment lambda gets its own builder, so sequence numbers restart at 0
    /// inside every lambda and only have to be unique and increasing within one builder. The
    /// playground parameters read the fields at render time, so a render after HandleUpdate passes
    /// the regenerated snippets.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxThemeScope 主题作用域");
        builder.AddComponentParameter(2, "Description", "在页面或容器级别覆盖主题颜色。利用 CSS 变量继承，子元素自动使用覆盖后的颜色，离开作用域后自动恢复全局主题。");
        builder.CloseComponent();
        // Adds whitespace text between the header and the section.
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
                box.AddComponentParameter(1, "ComponentName", "SxThemeScope");
                // RenderShowcase and RenderBlazor are expression-bodied properties, so each read
                // creates a new delegate, and that delegate reads the fields only when the
                // playground invokes it.
                box.AddComponentParameter(2, "Showcase", RenderShowcase);
                box.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(5, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(6, "CurrentCode", _currentCode);
                box.AddComponentParameter(7, "CodeLanguage", _codeLang);
                box.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
                // Passing this as the receiver makes the page itself handle the event;
                // ComponentBase re-renders after the handler, which is how updated fields reach
                // the preview and snippets.
                box.AddComponentParameter(9, "OnPropertyUpdate",
                    EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render; UpdateSnippets is called at the end so the snippet
    /// parameters are filled on that first render instead of empty.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups =
        [
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "主题属性",
                Properties =
                [
                    new SxPropertyInspector.PropertyItem
                    {
                        // These Id strings must match the case labels in HandleUpdate exactly, or
                        // edits to the property are dropped.
                        Id = "primarySeed", Label = "PrimarySeedHex",
                        Type = SxPropertyInspector.PropertyType.String,
                        Value = _primarySeed, Hint = "主色种子 (如 #FF6B35)",
                    },
                    new SxPropertyInspector.PropertyItem
                    {
                        Id = "backgroundSeed", Label = "BackgroundSeedHex",
                        Type = SxPropertyInspector.PropertyType.String,
                        Value = _backgroundSeed, Hint = "背景色种子 (如 #FFF8F0)",
                    },
                ],
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性",
                Properties =
                [
                    new SxPropertyInspector.PropertyItem
                    {
                        Id = "id", Label = "Id",
                        Type = SxPropertyInspector.PropertyType.String, Value = _id,
                    },
                    new SxPropertyInspector.PropertyItem
                    {
                        Id = "class", Label = "Class",
                        Type = SxPropertyInspector.PropertyType.String, Value = _class,
                    },
                    new SxPropertyInspector.PropertyItem
                    {
                        Id = "style", Label = "Style",
                        Type = SxPropertyInspector.PropertyType.String, Value = _style,
                    },
                ],
            },
        ];
        UpdateSnippets();
    }

    /// <summary>
    /// Routes an inspector edit to its field by the item Id. An unknown Id matches no case, yet the
    /// snippets are still regenerated, unchanged. Example: Id "backgroundSeed" with Value null sets
    /// _backgroundSeed to "", and the next snippet omits BackgroundSeedHex.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "primarySeed":
                // Value arrives as an object; ToString turns it into the string the fields hold,
                // and null becomes "".
                _primarySeed = args.Value?.ToString() ?? "";
                break;
            case "backgroundSeed":
                _backgroundSeed = args.Value?.ToString() ?? "";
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
        }
        UpdateSnippets();
    }

    // ── ComponentPlayground fragments ──

    private RenderFragment RenderBlazor => builder =>
    {
        // Uses the same whitespace test as UpdateSnippets, so the preview and the snippet agree on
        // whether a seed is set. Example: "  " becomes null here and is left out of the snippet as
        // well.
        var primarySeed = string.IsNullOrWhiteSpace(_primarySeed) ? (string?)null : _primarySeed;
        var backgroundSeed = string.IsNullOrWhiteSpace(_backgroundSeed) ? (string?)null : _backgroundSeed;

        builder.OpenComponent<SxThemeScope>(0);
        // A null here is passed through as the parameter value, not skipped.
        builder.AddComponentParameter(1, "PrimarySeedHex", primarySeed);
        builder.AddComponentParameter(2, "BackgroundSeedHex", backgroundSeed);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(scope =>
        {
            scope.OpenComponent<SxStack>(0);
            scope.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
            scope.AddComponentParameter(2, "Gap", ControlSize.Medium);
            scope.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
            {
                // AddButton takes sequence numbers 0 to 2, so the markup uses 3, the next button
                // takes 4 to 6, the markup 7, and the typography 8 to 10.
                AddButton(stack, 0, ButtonAppearance.Accent, "主色按钮");
                stack.AddMarkupContent(3, "\n");
                AddButton(stack, 4, ButtonAppearance.Outline, "描边按钮");
                stack.AddMarkupContent(7, "\n");
                AddTypography(stack, 8, TypographyVariant.Body1Strong, "这段文字在主题作用域内。");
            }));
            scope.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Builds one tab panel holding three scenario groups. Each group pairs a fixed rendered effect
    /// with its cached code string. None of them depends on the inspector fields.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(2, "Gap", ControlSize.ExtraLarge);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(outer =>
        {
            outer.OpenComponent<SxTabs>(0);
            outer.AddComponentParameter(1, "Appearance", TabsAppearance.Default);
            outer.AddAttribute(2, "ChildContent", (RenderFragment)(tabs =>
            {
                tabs.OpenComponent<SxTabPanel>(0);
                tabs.AddComponentParameter(1, "Id", "demos");
                tabs.AddComponentParameter(2, "Label", "示例");
                // Passed as a CSS value string, so the spacing comes from the CSS variable in
                // effect where the panel renders.
                tabs.AddComponentParameter(3, "ContentPadding", "var(--sx-spacing-md) 0");
                tabs.AddAttribute(4, "ChildContent", (RenderFragment)(panel =>
                {
                    panel.OpenComponent<SxStack>(0);
                    panel.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
                    panel.AddComponentParameter(2, "Gap", ControlSize.Large);
                    panel.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Center);
                    panel.AddAttribute(4, "ChildContent", (RenderFragment)(groups =>
                    {
                        // AddScenarioGroup takes numbers sequence to sequence+4, so the groups use
                        // 0 to 4, 6 to 10 and 12 to 16, with whitespace markup at 5 and 11.
                        AddScenarioGroup(groups, 0, "并排对比：不同主色", RenderComparisonEffect, _comparisonCode);
                        groups.AddMarkupContent(5, "\n\n");
                        AddScenarioGroup(groups, 6, "背景色覆盖", RenderBackgroundEffect, _backgroundCode);
                        groups.AddMarkupContent(11, "\n\n");
                        AddScenarioGroup(groups, 12, "嵌套作用域", RenderNestedEffect, _nestedCode);
                    }));
                    panel.CloseComponent();
                }));
                tabs.CloseComponent();
            }));
            outer.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Builds four rows from the same ComparisonRow fragment: the first sits outside any scope, and
    /// each of the others is wrapped in its own scope with a different primary seed. The row
    /// content is identical, so any difference comes only from the scope.
    /// </summary>
    private RenderFragment RenderComparisonEffect => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddComponentParameter(3, "Wrap", true);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
        {
            // AddContent renders the fragment inline with no extra wrapper, so this row takes
            // whatever theme is in effect outside the scopes.
            stack.AddContent(0, ComparisonRow("全局主题"));
            stack.AddMarkupContent(1, "\n\n");

            stack.OpenComponent<SxThemeScope>(2);
            stack.AddComponentParameter(3, "PrimarySeedHex", "#FF6B35");
            // The fragment goes straight in as ChildContent, with no extra lambda, so this row
            // renders inside the scope.
            stack.AddAttribute(4, "ChildContent", ComparisonRow("橙色主题"));
            stack.CloseComponent();
            stack.AddMarkupContent(5, "\n\n");

            stack.OpenComponent<SxThemeScope>(6);
            stack.AddComponentParameter(7, "PrimarySeedHex", "#10B981");
            stack.AddAttribute(8, "ChildContent", ComparisonRow("绿色主题"));
            stack.CloseComponent();
            stack.AddMarkupContent(9, "\n\n");

            stack.OpenComponent<SxThemeScope>(10);
            stack.AddComponentParameter(11, "PrimarySeedHex", "#E11D48");
            stack.AddAttribute(12, "ChildContent", ComparisonRow("红色主题"));
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Each scope sets both seeds plus a padding style, so the scope's own background area shows
    /// around its row.
    /// </summary>
    private RenderFragment RenderBackgroundEffect => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddComponentParameter(3, "Wrap", true);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxThemeScope>(0);
            stack.AddComponentParameter(1, "PrimarySeedHex", "#6366F1");
            stack.AddComponentParameter(2, "BackgroundSeedHex", "#EEF2FF");
            stack.AddComponentParameter(3, "Style", "padding: 1.5rem; border-radius: var(--sx-borderRadiusLarge)");
            stack.AddAttribute(4, "ChildContent", BackgroundRow("浅紫背景", "文字颜色自动适配背景。"));
            stack.CloseComponent();
            stack.AddMarkupContent(5, "\n\n");

            stack.OpenComponent<SxThemeScope>(6);
            stack.AddComponentParameter(7, "PrimarySeedHex", "#F59E0B");
            stack.AddComponentParameter(8, "BackgroundSeedHex", "#1A1A2E");
            stack.AddComponentParameter(9, "Style", "padding: 1.5rem; border-radius: var(--sx-borderRadiusLarge)");
            stack.AddAttribute(10, "ChildContent", BackgroundRow("深色背景", "暗色模式区域，亮色文字。"));
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Nests one scope inside the stack of another. The outer content sits only under the outer
    /// scope, and the inner content sits under both, with the inner one nearest.
    /// </summary>
    private RenderFragment RenderNestedEffect => builder =>
    {
        builder.OpenComponent<SxThemeScope>(0);
        builder.AddComponentParameter(1, "PrimarySeedHex", "#8B5CF6");
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(outerScope =>
        {
            outerScope.OpenComponent<SxStack>(0);
            outerScope.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
            outerScope.AddComponentParameter(2, "Gap", ControlSize.Medium);
            outerScope.AddAttribute(3, "ChildContent", (RenderFragment)(outerStack =>
            {
                AddTypography(outerStack, 0, TypographyVariant.Body2Strong, "外层：紫色主题");
                outerStack.AddMarkupContent(3, "\n");
                AddButton(outerStack, 4, ButtonAppearance.Accent, "紫色按钮");
                outerStack.AddMarkupContent(7, "\n\n");

                // Numbers 8 to 10 follow the typography (0 to 2), the markup at 3, the button (4
                // to 6) and the markup at 7.
                outerStack.OpenComponent<SxThemeScope>(8);
                outerStack.AddComponentParameter(9, "PrimarySeedHex", "#EC4899");
                outerStack.AddAttribute(10, "ChildContent", (RenderFragment)(innerScope =>
                {
                    innerScope.OpenComponent<SxStack>(0);
                    innerScope.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
                    innerScope.AddComponentParameter(2, "Gap", ControlSize.Small);
                    // The border reads --sx-primary-500 at the inner stack, so it takes the value
                    // from the nearest element that defines that variable.
                    innerScope.AddComponentParameter(3, "Style", "padding-left: 1.5rem; border-left: 0.125rem solid var(--sx-primary-500)");
                    innerScope.AddAttribute(4, "ChildContent", (RenderFragment)(innerStack =>
                    {
                        AddTypography(innerStack, 0, TypographyVariant.Body2Strong, "内层：粉色主题");
                        innerStack.AddMarkupContent(3, "\n");
                        AddButton(innerStack, 4, ButtonAppearance.Accent, "粉色按钮");
                    }));
                    innerScope.CloseComponent();
                }));
                outerStack.CloseComponent();
            }));
            outerScope.CloseComponent();
        }));
        builder.CloseComponent();
    };

    // ── Fragment helpers ──

    private static RenderFragment ComparisonRow(string label) => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(2, "Gap", ControlSize.Small);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(row =>
        {
            AddTypography(row, 0, TypographyVariant.Body2Strong, label);
            row.AddMarkupContent(3, "\n");
            AddButton(row, 4, ButtonAppearance.Accent, "按钮");
            row.AddMarkupContent(7, "\n");
            row.OpenComponent<SxProgress>(8);
            // The cast makes the boxed value a double rather than an int, so it is assigned to the
            // parameter as a double.
            row.AddComponentParameter(9, "Value", (double?)65);
            row.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Same numbering pattern as ComparisonRow: two typographies at 0 to 2 and 4 to 6, then a
    /// button at 8 to 10, with markup at 3 and 7.
    /// </summary>
    private static RenderFragment BackgroundRow(string label, string text) => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(2, "Gap", ControlSize.Small);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(row =>
        {
            AddTypography(row, 0, TypographyVariant.Body2Strong, label);
            row.AddMarkupContent(3, "\n");
            AddTypography(row, 4, TypographyVariant.Body1Strong, text);
            row.AddMarkupContent(7, "\n");
            AddButton(row, 8, ButtonAppearance.Accent, "操作");
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Takes five sequence numbers, sequence to sequence+4, so the caller's next number must be at
    /// least sequence+5. The language is always razor.
    /// </summary>
    private static void AddScenarioGroup(RenderTreeBuilder builder, int sequence, string title, RenderFragment effect, string code)
    {
        builder.OpenComponent<WorkbenchScenarioGroup>(sequence);
        builder.AddComponentParameter(sequence + 1, "Title", title);
        builder.AddComponentParameter(sequence + 2, "Effect", effect);
        builder.AddComponentParameter(sequence + 3, "Code", code);
        builder.AddComponentParameter(sequence + 4, "Language", "razor");
        builder.CloseComponent();
    }

    /// <summary>
    /// Takes three sequence numbers, sequence to sequence+2; the button text is a child fragment,
    /// not a parameter.
    /// </summary>
    private static void AddButton(RenderTreeBuilder builder, int sequence, ButtonAppearance appearance, string text)
    {
        builder.OpenComponent<SxButton>(sequence);
        builder.AddComponentParameter(sequence + 1, "Appearance", appearance);
        builder.AddAttribute(sequence + 2, "ChildContent", Text(text));
        builder.CloseComponent();
    }

    /// <summary>
    /// Takes three sequence numbers in the same way as AddButton, so the two can be swapped without
    /// renumbering.
    /// </summary>
    private static void AddTypography(RenderTreeBuilder builder, int sequence, TypographyVariant variant, string text)
    {
        builder.OpenComponent<SxTypography>(sequence);
        builder.AddComponentParameter(sequence + 1, "Variant", variant);
        builder.AddAttribute(sequence + 2, "ChildContent", Text(text));
        builder.CloseComponent();
    }

    /// <summary>
    /// The string is added as markup content rather than as encoded text, at sequence 0 of the
    /// fragment's own builder.
    /// </summary>
    private static RenderFragment Text(string text) => builder => builder.AddMarkupContent(0, text);

    // ── Snippets ──

    private void UpdateSnippets()
    {
        // Each part is either empty or an attribute with a leading space, so concatenation leaves
        // no stray spaces. The seeds use the whitespace test, while id, class and style use
        // IsNullOrEmpty, so a whitespace-only class still appears. Example: with only the primary
        // seed set, the opening tag is <SxThemeScope PrimarySeedHex="#FF6B35">.
        var primarySeed = string.IsNullOrWhiteSpace(_primarySeed) ? "" : $" PrimarySeedHex=\"{_primarySeed}\"";
        var backgroundSeed = string.IsNullOrWhiteSpace(_backgroundSeed) ? "" : $" BackgroundSeedHex=\"{_backgroundSeed}\"";
        var id = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var cls = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var style = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";

        // Raw interpolated string: the closing quotes' indentation is removed, so the tag starts
        // flush and the comment line keeps four spaces.
        _currentCode = $"""
            <SxThemeScope{primarySeed}{backgroundSeed}{id}{cls}{style}>
                @* Child content *@
            </SxThemeScope>
            """;
        // Fixed text that does not change with any property value.
        _htmlSnippet = """
            <!-- SxThemeScope renders a div with inline CSS variables -->
            <div class="sx-theme-scope" style="--sx-primary-seed: ...; ...">
                <!-- Children -->
            </div>
            """;
        // Always this fixed message, whatever the property values are.
        _configSnippet = "No additional config.";
    }
}
