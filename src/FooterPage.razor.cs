/*
 * Runs a live playground for the SxFooter component. Private fields hold the current text,
 * background, padding and common attributes, and both the rendered preview and the generated
 * markup read from them. OnInitialized seeds the property inspector with those values and builds
 * the first snippet. Each inspector edit arrives in HandleUpdate, which writes one field and
 * rebuilds the snippet; the page then re-renders and passes the new values into
 * SxComponentPlayground. A fixed default example is shown alongside and does not depend on the
 * edited state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using System.Collections.Generic;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxFooter")]
public class FooterPage : ComponentBase
{
    // ── State ──
    private string _text = "© 2026 BrinoRex Design System";
    /// <summary>
    /// OnInitialized copies these starting values into the inspector entries, so an edit here
    /// changes both the first preview and what the inspector first shows. An empty string leaves
    /// that attribute out of the generated snippet.
    /// </summary>
    private string _background = "var(--sx-colorNeutralBackground1)";
    private string _padding = "0.5rem 1rem";
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    // ── Playground ──
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// UpdateSnippets rebuilds these strings, but they only reach the playground when
    /// BuildRenderTree runs again.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    private string _codeLang = "razor";

    /// <summary>
    /// RenderDefault renders the same footer with literal values, so this text and that fragment
    /// describe one example.
    /// </summary>
    private readonly string _defaultCode = """
<SxFooter>
    <SxTypography>© 2026 BrinoRex</SxTypography>
</SxFooter>
""".Trim();

    /// <summary>
    /// Every builder call uses a fixed, distinct sequence number, and Blazor's diffing matches
    /// frames between renders by these numbers. The numbering continues in RenderBlazor,
    /// RenderShowcase and RenderDefault.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxFooter 页脚");
        builder.AddComponentParameter(2, "Description", "用于布局的底部区域。通常承载版权、状态或辅助链接。");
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
                box.AddComponentParameter(14, "ComponentName", "SxFooter");
                box.AddComponentParameter(15, "Showcase", RenderShowcase);
                box.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // These fields are read at render time, so the playground gets the text from the
                // latest UpdateSnippets call.
                box.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(19, "CurrentCode", _currentCode);
                box.AddComponentParameter(20, "CodeLanguage", _codeLang);
                box.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // The callback is created with this page as receiver, so Blazor re-renders the
                // page after HandleUpdate returns, and that pushes the edited fields into the
                // preview and code panel.
                box.AddComponentParameter(22, "OnPropertyUpdate",
                    EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // An edit only takes effect when its property Id matches a case in HandleUpdate.
        // additionalAttributes has no case and is read-only, so it only serves as a label.
        _inspectorGroups = new()
        {
            new() { Title = "页脚配置", Properties = new() {
                new() { Id = "text", Label = "显示文本 (Text)", Type = SxPropertyInspector.PropertyType.String, Value = _text },
                new() { Id = "background", Label = "背景 (Background)", Type = SxPropertyInspector.PropertyType.String, Value = _background },
                new() { Id = "padding", Label = "内边距 (Padding)", Type = SxPropertyInspector.PropertyType.String, Value = _padding },
            } },
            new() { Title = "基础属性 (继承)", Properties = new() {
                new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." },
            } },
        };
        // The first snippet is built before the first render, so the code panel has content on
        // load.
        UpdateSnippets();
    }

    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // An unknown id changes nothing, but UpdateSnippets still runs. A null value clears most
        // fields to empty, while padding falls back to "0.5rem 1rem".
        switch (args.Id)
        {
            case "text": _text = args.Value?.ToString() ?? ""; break;
            case "background": _background = args.Value?.ToString() ?? ""; break;
            case "padding": _padding = args.Value?.ToString() ?? "0.5rem 1rem"; break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// The fields are read each time this fragment runs, so the preview follows the latest edits.
    /// Padding reaches SxFooter only through the Style built by GetFooterStyle.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(23);
        builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.Custom);
        builder.AddAttribute(25, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenElement(26, "div");
            artboard.AddAttribute(27, "class", "sx-footer-demo");
            artboard.OpenComponent<SxFooter>(29);
            artboard.AddComponentParameter(30, "Background", _background);
            artboard.AddComponentParameter(31, "Id", _id);
            artboard.AddComponentParameter(32, "Class", _class);
            artboard.AddComponentParameter(33, "Style", $"{GetFooterStyle()} {_style}".Trim());
            artboard.AddComponentParameter(34, "Title", _title);
            artboard.AddAttribute(35, "ChildContent", (RenderFragment)(footer =>
            {
                footer.OpenComponent<SxTypography>(36);
                footer.AddComponentParameter(37, "Variant", TypographyVariant.Caption);
                footer.AddAttribute(38, "ChildContent", (RenderFragment)(text => text.AddContent(39, _text)));
                footer.CloseComponent();
            }));
            artboard.CloseComponent();
            artboard.CloseElement();
        }));
        builder.CloseComponent();
    };

    // ── Showcases ──

    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(40);
        builder.AddComponentParameter(41, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(42, "Gap", ControlSize.Large);
        builder.AddAttribute(43, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(44);
            stack.AddComponentParameter(45, "Title", "默认用法");
            stack.AddComponentParameter(46, "Effect", RenderDefault);
            stack.AddComponentParameter(47, "Code", _defaultCode);
            stack.AddComponentParameter(48, "Language", "razor");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Literal values keep this example the same whatever the inspector holds.
    /// </summary>
    private RenderFragment RenderDefault => builder =>
    {
        builder.OpenComponent<SxFooter>(49);
        builder.AddComponentParameter(50, "Background", "var(--sx-colorNeutralBackground1)");
        builder.AddAttribute(51, "ChildContent", (RenderFragment)(footer =>
        {
            footer.OpenComponent<SxTypography>(52);
            footer.AddComponentParameter(53, "Variant", TypographyVariant.Caption);
            footer.AddAttribute(54, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(55, "© 2026 BrinoRex")));
            footer.CloseComponent();
        }));
        builder.CloseComponent();
    };

    // ── Helpers ──

    private string GetFooterStyle()
    {
        // Whitespace-only padding counts as unset. The default "0.5rem 1rem" yields "padding:
        // 0.5rem 1rem; text-align: center;". Unset padding returns an empty style, which drops the
        // centering too.
        if (!string.IsNullOrWhiteSpace(_padding))
        {
            return $"padding: {_padding}; text-align: center;";
        }
        return "";
    }

    private void UpdateSnippets()
    {
        _htmlSnippet = "";
        _configSnippet = "No additional config preview.";
        // This check uses IsNullOrEmpty, so a value made only of spaces still emits an attribute.
        // Attributes always appear in this fixed order: for example, the default background with
        // id "f1" gives <SxFooter Background="var(--sx-colorNeutralBackground1)" Id="f1">.
        var bgAttr = string.IsNullOrEmpty(_background) ? "" : $" Background=\"{_background}\"";
        var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var combinedStyle = $"{GetFooterStyle()} {_style}".Trim();
        var styleAttr = string.IsNullOrEmpty(combinedStyle) ? "" : $" Style=\"{combinedStyle}\"";
        var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";
        _currentCode = $"<SxFooter{bgAttr}{idAttr}{classAttr}{styleAttr}{titleAttr}>\n    <SxTypography>{_text}</SxTypography>\n</SxFooter>";
    }
}
