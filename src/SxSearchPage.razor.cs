/*
 * Renders a documentation page for the SxSearch component at /components/SxSearch: a title section
 * on top and an SxComponentPlayground filling the rest. The playground shows a live preview, two
 * fixed showcase scenarios, generated code and an inspector whose edits come back through
 * HandleUpdate. HandleUpdate writes each edit into the page's fields and calls UpdateSnippets, and
 * the preview and code text read those same fields on the next render. OnInitialized must fill the
 * inspector groups and the first snippets before the page is first rendered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxSearch")]
public class SxSearchPage : ComponentBase
{
    /// <summary>
    /// Holds the text typed into the live preview through its Value/ValueChanged pair; the
    /// generated code names this field only as the binding target.
    /// </summary>
    private string? _value = "";

    // Properties state
    private string _label = "全局搜索";
    private string _placeholder = "搜索关键词...";
    /// <summary>
    /// Outline is treated as the default: UpdateSnippets leaves it out of the code, and
    /// HandleUpdate falls back to it when the edited value is null.
    /// </summary>
    private SxInputAppearance _appearance = SxInputAppearance.Outline;
    private bool _disabled = false;

    /// <summary>
    /// An empty string here and in the next three fields means the attribute is left out of the
    /// generated code.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Built once in OnInitialized; HandleUpdate changes the backing fields, not the Value entries
    /// stored in these groups.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>();
    /// <summary>
    /// This field and the next two are always overwritten together by UpdateSnippets and passed to
    /// the playground on each render.
    /// </summary>
    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Trim drops the leading line break of the verbatim string, so the shown code starts at the
    /// tag; it has to match what RenderBasic renders.
    /// </summary>
    private readonly string _basicCode = @"
<SxSearch Placeholder=""搜索文档..."" />".Trim();

    /// <summary>
    /// Shown beside RenderFilled and must describe the same markup.
    /// </summary>
    private readonly string _filledCode = @"
<SxSearch Appearance=""SxInputAppearance.Filled"" Placeholder=""搜索..."" />".Trim();

    /// <summary>
    /// The integer arguments are sequence numbers that Blazor's diffing uses to match frames
    /// between renders, so they stay literal constants and are not reused within one builder.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // First section: a header with the page title and a one-line description on the neutral
        // background.
        builder.OpenComponent<SxSection>(0);
        builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(4);
            section.AddComponentParameter(5, "PaddingSize", ControlSize.Medium);
            section.AddAttribute(6, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxTypography>(7);
                box.AddComponentParameter(8, "Variant", TypographyVariant.Title1);
                box.AddAttribute(9, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(10, "SxSearch (搜索框)")));
                box.CloseComponent();

                box.OpenComponent<SxTypography>(11);
                box.AddComponentParameter(12, "Variant", TypographyVariant.Body1);
                box.AddAttribute(13, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(14, "用于执行搜索操作的专用输入框。")));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();

        // Second section fills the remaining height with no padding or safe area, giving the whole
        // space to the playground.
        builder.OpenComponent<SxSection>(15);
        builder.AddComponentParameter(16, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(17, "Fill", true);
        builder.AddAttribute(18, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(19);
            section.AddComponentParameter(20, "Fill", true);
            section.AddComponentParameter(21, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(22, "EnableSafeArea", false);
            section.AddAttribute(23, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(24);
                box.AddComponentParameter(25, "ComponentName", "SxSearch");
                box.AddComponentParameter(26, "Showcase", RenderShowcase);
                box.AddComponentParameter(27, "BlazorPreview", RenderBlazor);
                // These values are read when the tree is built, so the playground sees new
                // snippets only after a re-render.
                box.AddComponentParameter(28, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(29, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(30, "CurrentCode", _currentCode);
                box.AddComponentParameter(31, "CodeLanguage", _codeLang);
                box.AddComponentParameter(32, "InspectorGroups", _inspectorGroups);
                // Because the callback is created with this page as receiver, Blazor re-renders
                // the page after HandleUpdate, which carries the rebuilt snippets to the
                // playground.
                box.AddComponentParameter(33, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Two groups: SxSearch's own settings, and the inherited base attributes, where the
        // dictionary entry is read-only and display-only.
        _inspectorGroups = new()
        {
            new()
            {
                Title = "配置",
                Properties = new()
                {
                    new() { Id = "label", Label = "标签 (Label)", Type = SxPropertyInspector.PropertyType.String, Value = _label },
                    new() { Id = "placeholder", Label = "占位符 (Placeholder)", Type = SxPropertyInspector.PropertyType.String, Value = _placeholder },
                    new() { Id = "appearance", Label = "风格 (Appearance)", Type = SxPropertyInspector.PropertyType.Enum, Value = _appearance.ToString(), Options = Enum.GetNames<SxInputAppearance>().ToList() },
                    new() { Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled }
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new()
                {
                    new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                    new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                    new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                    new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };

        // Needed so CurrentCode reflects the starting values on the first render instead of being
        // empty.
        UpdateSnippets();
    }

    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // Ids not listed, such as the read-only additionalAttributes, change nothing, but the
        // snippets are still rebuilt.
        switch (args.Id)
        {
            case "label": _label = args.Value?.ToString() ?? ""; break;
            case "placeholder": _placeholder = args.Value?.ToString() ?? ""; break;
            // Enum.Parse throws on a name that is not a member of SxInputAppearance; a null value
            // falls back to Outline.
            case "appearance": _appearance = Enum.Parse<SxInputAppearance>(args.Value?.ToString() ?? "Outline"); break;
            // Unboxing cast: null becomes false, and any value that is not a boxed bool throws.
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// Recreated on each read; passes every edited field to one SxSearch inside a div with the
    /// sx-search-preview class.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-search-preview");
        builder.OpenComponent<SxSearch>(2);
        builder.AddComponentParameter(3, "Label", _label);
        builder.AddComponentParameter(4, "Placeholder", _placeholder);
        builder.AddComponentParameter(5, "Appearance", _appearance);
        builder.AddComponentParameter(6, "Disabled", _disabled);
        builder.AddComponentParameter(7, "Id", _id);
        builder.AddComponentParameter(8, "Class", _class);
        builder.AddComponentParameter(9, "Style", _style);
        builder.AddComponentParameter(10, "Title", _title);
        builder.AddComponentParameter(11, "Value", _value);
        // Only stores the typed text; no snippet refresh is needed because the code shows the
        // binding name, not the text.
        builder.AddComponentParameter(12, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => { _value = value; }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Stacks the two fixed scenarios vertically, each pairing a live effect with the code text
    /// that produces it.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(4);
            stack.AddComponentParameter(5, "Title", "基础用法");
            stack.AddComponentParameter(6, "Effect", RenderBasic);
            stack.AddComponentParameter(7, "Code", _basicCode);
            stack.AddComponentParameter(8, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(9);
            stack.AddComponentParameter(10, "Title", "填充样式");
            stack.AddComponentParameter(11, "Effect", RenderFilled);
            stack.AddComponentParameter(12, "Code", _filledCode);
            stack.AddComponentParameter(13, "Language", "razor");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Hard-coded to match _basicCode; neither one follows the inspector's edits.
    /// </summary>
    private RenderFragment RenderBasic => builder =>
    {
        builder.OpenComponent<SxSearch>(0);
        builder.AddComponentParameter(1, "Placeholder", "搜索文档...");
        builder.CloseComponent();
    };

    /// <summary>
    /// Hard-coded to match _filledCode.
    /// </summary>
    private RenderFragment RenderFilled => builder =>
    {
        builder.OpenComponent<SxSearch>(0);
        builder.AddComponentParameter(1, "Appearance", SxInputAppearance.Filled);
        builder.AddComponentParameter(2, "Placeholder", "搜索...");
        builder.CloseComponent();
    };

    /// <summary>
    /// Each attribute is emitted only when it differs from its default, with a leading space so the
    /// fragments join directly.
    /// </summary>
    private void UpdateSnippets()
    {
        string l = string.IsNullOrEmpty(_label) ? "" : $" Label=\"{_label}\"";
        string p = string.IsNullOrEmpty(_placeholder) ? "" : $" Placeholder=\"{_placeholder}\"";
        // For example, Filled gives ` Appearance="SxInputAppearance.Filled"`, while Outline gives
        // an empty string.
        string app = _appearance != SxInputAppearance.Outline ? $" Appearance=\"SxInputAppearance.{_appearance}\"" : "";
        string dis = _disabled ? " Disabled=\"true\"" : "";
        string id = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        string cls = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        string sty = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        string tit = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // With the starting values this gives `<SxSearch @bind-Value="_value" Label="全局搜索"
        // Placeholder="搜索关键词..." />`; appearance, disabled and the empty base attributes add
        // nothing.
        _currentCode = $"<SxSearch @bind-Value=\"_value\"{l}{p}{app}{dis}{id}{cls}{sty}{tit} />";
        // Fixed text: no HTML or config preview is produced for this component.
        _htmlSnippet = $"<!-- HTML preview not available for SxSearch -->";
        _configSnippet = $"No additional config preview.";
    }
}
