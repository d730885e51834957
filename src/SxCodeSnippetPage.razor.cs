/*
 * Renders the SxCodeSnippet demo page: a header plus a playground that shows a live SxCodeSnippet,
 * fixed scenario samples, and the markup for the current settings. The private fields hold the
 * editable state. OnInitialized seeds the inspector items from those fields and builds the first
 * markup string before the first render. Each edit arrives through HandleUpdate, which writes one
 * field and rebuilds the derived strings. The callback is bound to this component, so the page
 * then re-renders and passes the new values back to the playground.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxCodeSnippet")]
public class SxCodeSnippetPage : ComponentBase
{
    /// <summary>
    /// Editable state mirrored from the inspector. These field initializers run before
    /// OnInitialized, so their values become the inspector's starting Values and the first live
    /// preview.
    /// </summary>
    private string _code = "Console.WriteLine(\"Hello BrinoRex\");";
    private string _language = "csharp";
    /// <summary>
    /// Defaults to false, so ShowLineNumbers is left out of the generated markup until it is
    /// switched on.
    /// </summary>
    private bool _showLineNumbers;
    /// <summary>
    /// Starts true. UpdateSnippets writes Scrollable in both states, so it always appears in the
    /// generated markup.
    /// </summary>
    private bool _scrollable = true;
    /// <summary>
    /// Heights are CSS length strings passed through as typed, such as "8rem". An empty string
    /// drops the attribute from the generated markup.
    /// </summary>
    private string _minHeight = "8rem";
    private string _maxHeight = "16rem";
    private bool _disabled;

    /// <summary>
    /// Inherited base attributes. Each starts empty, so none of them shows in the generated markup
    /// until the user enters a value.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Built in OnInitialized and handed to the playground on every render. HandleUpdate changes
    /// the fields, not the Value entries in these items.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// Derived strings that stay empty until UpdateSnippets first runs from OnInitialized. After
    /// that, they are rebuilt after every inspector edit.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";

    /// <summary>
    /// Static sample markup shown beside each Blazor scenario. The live effect next to it comes
    /// from the matching RenderBlazor*Effect fragment, so editing one leaves the other unchanged.
    /// </summary>
    private readonly string _blazorBasicCode = """
<SxCodeSnippet Language="csharp" Code="Console.WriteLine(\"Hello\");" />
""".Trim();
    private readonly string _blazorStateCode = """
<SxCodeSnippet Code="// disabled" Disabled="true" />
""".Trim();
    private readonly string _blazorAdvancedCode = """
<SxCodeSnippet Language="razor" ShowLineNumbers="true" Scrollable="true" />
""".Trim();

    /// <summary>
    /// All three HTML samples hold the same placeholder text. UpdateSnippets also reuses the basic
    /// one as the playground's HtmlPreview.
    /// </summary>
    private readonly string _htmlBasicCode = "<!-- HTML preview not available for SxCodeSnippet -->";
    private readonly string _htmlStateCode = "<!-- HTML preview not available for SxCodeSnippet -->";
    private readonly string _htmlAdvancedCode = "<!-- HTML preview not available for SxCodeSnippet -->";

    /// <summary>
    /// Highlighting language for CurrentCode, which UpdateSnippets always produces as Razor
    /// component markup.
    /// </summary>
    private string _codeLang = "razor";

    /// <summary>
    /// Hand-built render tree in two sections: a header and a filling body that hosts the
    /// playground. Sequence numbers restart at 0 inside each RenderFragment lambda because each
    /// fragment writes to its own builder. They must stay constant per call site for Blazor's
    /// diffing to match frames between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The header section sits on the neutral secondary background, with no gutter, and holds a
        // title and a one-line description.
        __builder.OpenComponent<SxSection>(0);
        __builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        __builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(headerSection =>
        {
            headerSection.OpenComponent<SxPageBox>(0);
            headerSection.AddComponentParameter(1, "PaddingSize", ControlSize.Small);
            headerSection.AddAttribute(2, "ChildContent", (RenderFragment)(headerBox =>
            {
                headerBox.OpenComponent<SxTypography>(0);
                headerBox.AddComponentParameter(1, "Variant", TypographyVariant.Title);
                headerBox.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(0, "SxCodeSnippet 代码片段")));
                headerBox.CloseComponent();
                headerBox.OpenComponent<SxTypography>(3);
                headerBox.AddComponentParameter(4, "Variant", TypographyVariant.BodyTextSmall);
                headerBox.AddAttribute(5, "ChildContent", (RenderFragment)(text => text.AddContent(0, "用于展示并高亮代码内容，支持复制、滚动与行号显示。")));
                headerBox.CloseComponent();
            }));
            headerSection.CloseComponent();
        }));
        __builder.CloseComponent();

        // The body section and its box both fill the remaining space, with no padding, so the
        // playground controls its own layout.
        __builder.OpenComponent<SxSection>(4);
        __builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(6, "Fill", true);
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)(bodySection =>
        {
            bodySection.OpenComponent<SxPageBox>(0);
            bodySection.AddComponentParameter(1, "Fill", true);
            bodySection.AddComponentParameter(2, "PaddingSize", ControlSize.None);
            bodySection.AddComponentParameter(3, "EnableSafeArea", false);
            bodySection.AddAttribute(4, "ChildContent", (RenderFragment)(bodyBox =>
            {
                bodyBox.OpenComponent<SxComponentPlayground>(0);
                bodyBox.AddComponentParameter(1, "ComponentName", "SxCodeSnippet");
                // These read the fragment properties, which return a new delegate on each access.
                // The delegate reads the fields only when invoked, so the previews always show the
                // latest state.
                bodyBox.AddComponentParameter(2, "Showcase", RenderShowcase);
                bodyBox.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                // Plain strings are captured at render time. HandleUpdate rebuilds them before the
                // re-render that its callback triggers, so the playground receives values that
                // match the fields.
                bodyBox.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
                bodyBox.AddComponentParameter(5, "ConfigPreview", _configSnippet);
                bodyBox.AddComponentParameter(6, "CurrentCode", _currentCode);
                bodyBox.AddComponentParameter(7, "CodeLanguage", _codeLang);
                bodyBox.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
                // Using this as the callback receiver makes Blazor re-render this page after
                // HandleUpdate returns. That re-render is what pushes the updated strings and
                // fragments down.
                bodyBox.AddComponentParameter(9, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                bodyBox.CloseComponent();
            }));
            bodySection.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render. It builds two groups, content settings and inherited base
    /// attributes, then fills the derived strings.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new SxPropertyInspector.PropertyResultGroup
            {
                // Each item's Id must equal a case label in HandleUpdate for edits to take effect.
                // The read-only base items (tabIndex, accessKey, additionalAttributes) have no
                // case, so any update for them changes nothing.
                Title = "内容配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem { Id = "code", Label = "代码内容 (Code)", Type = SxPropertyInspector.PropertyType.LargeText, Value = _code },
                    new SxPropertyInspector.PropertyItem { Id = "language", Label = "语言 (Language)", Type = SxPropertyInspector.PropertyType.Text, Value = _language },
                    new SxPropertyInspector.PropertyItem { Id = "showLineNumbers", Label = "行号 (ShowLineNumbers)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showLineNumbers },
                    new SxPropertyInspector.PropertyItem { Id = "scrollable", Label = "可滚动 (Scrollable)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _scrollable },
                    new SxPropertyInspector.PropertyItem { Id = "minHeight", Label = "最小高度 (MinHeight)", Type = SxPropertyInspector.PropertyType.Text, Value = _minHeight },
                    new SxPropertyInspector.PropertyItem { Id = "maxHeight", Label = "最大高度 (MaxHeight)", Type = SxPropertyInspector.PropertyType.Text, Value = _maxHeight },
                    new SxPropertyInspector.PropertyItem { Id = "disabled", Label = "禁用复制 (Disabled)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled }
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _id },
                    new SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class },
                    new SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style },
                    new SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title },
                    new SxPropertyInspector.PropertyItem { Id = "tabIndex", Label = "TabIndex", Type = SxPropertyInspector.PropertyType.Text, Value = "Not implemented", IsReadOnly = true },
                    new SxPropertyInspector.PropertyItem { Id = "accessKey", Label = "AccessKey", Type = SxPropertyInspector.PropertyType.Text, Value = "Not implemented", IsReadOnly = true },
                    new SxPropertyInspector.PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };

        // Called here so that CurrentCode, HtmlPreview and ConfigPreview hold text on the very
        // first render rather than empty strings.
        UpdateSnippets();
    }

    /// <summary>
    /// Applies one inspector edit to the matching field, chosen by item Id. Text items map a null
    /// Value to "". Boolean items map null to false and otherwise expect a boxed bool, which is
    /// unboxed directly.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // An Id with no case matches nothing and leaves every field unchanged, yet UpdateSnippets
        // still runs below.
        switch (args.Id)
        {
            // Clearing the code box sends null or "". Either way _code becomes "", which drops the
            // Code attribute from the generated markup.
            case "code": _code = args.Value?.ToString() ?? ""; break;
            case "language": _language = args.Value?.ToString() ?? ""; break;
            case "showLineNumbers": _showLineNumbers = (bool)(args.Value ?? false); break;
            case "scrollable": _scrollable = (bool)(args.Value ?? false); break;
            case "minHeight": _minHeight = args.Value?.ToString() ?? ""; break;
            case "maxHeight": _maxHeight = args.Value?.ToString() ?? ""; break;
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // Rebuilt after every edit, even an ignored one, so the shown markup can never lag behind
        // the fields.
        UpdateSnippets();
    }

    /// <summary>
    /// The live preview passes every editable field to SxCodeSnippet, wrapped in a div carrying the
    /// demo CSS class. It shows exactly what the inspector currently holds.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sx-code-snippet-demo");
        __builder.OpenComponent<SxCodeSnippet>(2);
        __builder.AddComponentParameter(3, "Code", _code);
        __builder.AddComponentParameter(4, "Language", _language);
        __builder.AddComponentParameter(5, "ShowLineNumbers", _showLineNumbers);
        __builder.AddComponentParameter(6, "Scrollable", _scrollable);
        __builder.AddComponentParameter(7, "MinHeight", _minHeight);
        __builder.AddComponentParameter(8, "MaxHeight", _maxHeight);
        __builder.AddComponentParameter(9, "Disabled", _disabled);
        __builder.AddComponentParameter(10, "Id", _id);
        __builder.AddComponentParameter(11, "Class", _class);
        __builder.AddComponentParameter(12, "Style", _style);
        __builder.AddComponentParameter(13, "Title", _title);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// The showcase holds two tabs, Blazor and HTML. Each tab stacks three scenario groups (basic,
    /// state, advanced), and each group pairs a live effect fragment with its static sample text
    /// and highlighting language.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxTabs>(0);
            stack.AddComponentParameter(1, "Appearance", TabsAppearance.Transparent);
            stack.AddAttribute(2, "ChildContent", (RenderFragment)(tabs =>
            {
                tabs.OpenComponent<SxTabPanel>(0);
                tabs.AddComponentParameter(1, "Id", "blazor-group");
                tabs.AddComponentParameter(2, "Label", "Blazor");
                tabs.AddComponentParameter(3, "ContentPadding", "var(--sx-spacing-md) 0");
                tabs.AddAttribute(4, "ChildContent", (RenderFragment)(panel =>
                {
                    panel.OpenComponent<SxStack>(0);
                    panel.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
                    panel.AddComponentParameter(2, "Gap", ControlSize.Medium);
                    panel.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Stretch);
                    panel.AddAttribute(4, "ChildContent", (RenderFragment)(groups =>
                    {
                        // Sequence numbers 0, 5 and 10 start each group, leaving room for the four
                        // parameter frames in between. The HTML tab repeats the same layout.
                        groups.OpenComponent<WorkbenchScenarioGroup>(0);
                        groups.AddComponentParameter(1, "Title", "基础使用场景");
                        groups.AddComponentParameter(2, "Effect", RenderBlazorBasicEffect);
                        groups.AddComponentParameter(3, "Code", _blazorBasicCode);
                        groups.AddComponentParameter(4, "Language", "razor");
                        groups.CloseComponent();
                        groups.OpenComponent<WorkbenchScenarioGroup>(5);
                        groups.AddComponentParameter(6, "Title", "状态与异常场景");
                        groups.AddComponentParameter(7, "Effect", RenderBlazorStateEffect);
                        groups.AddComponentParameter(8, "Code", _blazorStateCode);
                        groups.AddComponentParameter(9, "Language", "razor");
                        groups.CloseComponent();
                        groups.OpenComponent<WorkbenchScenarioGroup>(10);
                        groups.AddComponentParameter(11, "Title", "组合与高级场景");
                        groups.AddComponentParameter(12, "Effect", RenderBlazorAdvancedEffect);
                        groups.AddComponentParameter(13, "Code", _blazorAdvancedCode);
                        groups.AddComponentParameter(14, "Language", "razor");
                        groups.CloseComponent();
                    }));
                    panel.CloseComponent();
                }));
                tabs.CloseComponent();

                tabs.OpenComponent<SxTabPanel>(5);
                tabs.AddComponentParameter(6, "Id", "html-group");
                tabs.AddComponentParameter(7, "Label", "HTML");
                tabs.AddComponentParameter(8, "ContentPadding", "var(--sx-spacing-md) 0");
                tabs.AddAttribute(9, "ChildContent", (RenderFragment)(panel =>
                {
                    panel.OpenComponent<SxStack>(0);
                    panel.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
                    panel.AddComponentParameter(2, "Gap", ControlSize.Medium);
                    panel.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Stretch);
                    panel.AddAttribute(4, "ChildContent", (RenderFragment)(groups =>
                    {
                        groups.OpenComponent<WorkbenchScenarioGroup>(0);
                        groups.AddComponentParameter(1, "Title", "基础使用场景");
                        groups.AddComponentParameter(2, "Effect", RenderHtmlBasicEffect);
                        groups.AddComponentParameter(3, "Code", _htmlBasicCode);
                        groups.AddComponentParameter(4, "Language", "html");
                        groups.CloseComponent();
                        groups.OpenComponent<WorkbenchScenarioGroup>(5);
                        groups.AddComponentParameter(6, "Title", "状态与异常场景");
                        groups.AddComponentParameter(7, "Effect", RenderHtmlStateEffect);
                        groups.AddComponentParameter(8, "Code", _htmlStateCode);
                        groups.AddComponentParameter(9, "Language", "html");
                        groups.CloseComponent();
                        groups.OpenComponent<WorkbenchScenarioGroup>(10);
                        groups.AddComponentParameter(11, "Title", "组合与高级场景");
                        groups.AddComponentParameter(12, "Effect", RenderHtmlAdvancedEffect);
                        groups.AddComponentParameter(13, "Code", _htmlAdvancedCode);
                        groups.AddComponentParameter(14, "Language", "html");
                        groups.CloseComponent();
                    }));
                    panel.CloseComponent();
                }));
                tabs.CloseComponent();
            }));
            stack.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// The scenario effects use fixed parameters and do not read the inspector fields, so they look
    /// the same whatever the user edits.
    /// </summary>
    private RenderFragment RenderBlazorBasicEffect => __builder =>
    {
        __builder.OpenComponent<SxCodeSnippet>(0);
        __builder.AddComponentParameter(1, "Language", "csharp");
        __builder.AddComponentParameter(2, "Code", "Console.WriteLine(\"Hello\");");
        __builder.CloseComponent();
    };
    /// <summary>
    /// The state scenario sets only Code and Disabled, matching the _blazorStateCode sample.
    /// </summary>
    private RenderFragment RenderBlazorStateEffect => __builder =>
    {
        __builder.OpenComponent<SxCodeSnippet>(0);
        __builder.AddComponentParameter(1, "Code", "// disabled");
        __builder.AddComponentParameter(2, "Disabled", true);
        __builder.CloseComponent();
    };
    /// <summary>
    /// The advanced scenario passes no Code, so the snippet renders with whatever default
    /// SxCodeSnippet gives that parameter.
    /// </summary>
    private RenderFragment RenderBlazorAdvancedEffect => __builder =>
    {
        __builder.OpenComponent<SxCodeSnippet>(0);
        __builder.AddComponentParameter(1, "Language", "razor");
        __builder.AddComponentParameter(2, "ShowLineNumbers", true);
        __builder.AddComponentParameter(3, "Scrollable", true);
        __builder.CloseComponent();
    };
    /// <summary>
    /// Each HTML effect renders only a small notice line rather than a component. The three are
    /// identical.
    /// </summary>
    private RenderFragment RenderHtmlBasicEffect => __builder =>
    {
        __builder.OpenComponent<SxTypography>(0);
        __builder.AddComponentParameter(1, "Variant", TypographyVariant.BodyTextSmall);
        __builder.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(0, "HTML preview is not available for SxCodeSnippet.")));
        __builder.CloseComponent();
    };
    private RenderFragment RenderHtmlStateEffect => __builder =>
    {
        __builder.OpenComponent<SxTypography>(0);
        __builder.AddComponentParameter(1, "Variant", TypographyVariant.BodyTextSmall);
        __builder.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(0, "HTML preview is not available for SxCodeSnippet.")));
        __builder.CloseComponent();
    };
    private RenderFragment RenderHtmlAdvancedEffect => __builder =>
    {
        __builder.OpenComponent<SxTypography>(0);
        __builder.AddComponentParameter(1, "Variant", TypographyVariant.BodyTextSmall);
        __builder.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(0, "HTML preview is not available for SxCodeSnippet.")));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Builds the markup shown as CurrentCode from the current fields. Each attribute piece is
    /// either empty or begins with one space, so joining them directly gives single-spaced
    /// attributes with no gaps for omitted ones. It also resets HtmlPreview and ConfigPreview to
    /// fixed text.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = _htmlBasicCode;
        _configSnippet = "No additional config preview.";

        // Only Code has its double quotes turned into &quot; so the attribute value stays closed.
        // For example, Console.WriteLine("Hi") becomes Code="Console.WriteLine(&quot;Hi&quot;)".
        // The other values are inserted as typed.
        string codeAttr = string.IsNullOrEmpty(_code) ? "" : $" Code=\"{_code.Replace("\"", "&quot;")}\"";
        string langAttr = string.IsNullOrEmpty(_language) ? "" : $" Language=\"{_language}\"";
        // Boolean attributes other than Scrollable are written only when true. False values are
        // omitted.
        string showLine = _showLineNumbers ? " ShowLineNumbers=\"true\"" : "";
        // Scrollable is written in both states because its field starts true, so leaving it out
        // would not show a user's change to false.
        string scrollAttr = _scrollable ? " Scrollable=\"true\"" : " Scrollable=\"false\"";
        string minH = string.IsNullOrEmpty(_minHeight) ? "" : $" MinHeight=\"{_minHeight}\"";
        string maxH = string.IsNullOrEmpty(_maxHeight) ? "" : $" MaxHeight=\"{_maxHeight}\"";
        string disabled = _disabled ? " Disabled=\"true\"" : "";
        string idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        string classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        string styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        string titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // With the starting fields, this yields <SxCodeSnippet Code="Console.WriteLine(&quot;Hello
        // BrinoRex&quot;);" Language="csharp" Scrollable="true" MinHeight="8rem" MaxHeight="16rem"
        // />. ShowLineNumbers and Disabled are false and the base attributes are empty, so all of
        // them drop out.
        _currentCode = $"<SxCodeSnippet{codeAttr}{langAttr}{showLine}{scrollAttr}{minH}{maxH}{disabled}{idAttr}{classAttr}{styleAttr}{titleAttr} />";
    }
}
