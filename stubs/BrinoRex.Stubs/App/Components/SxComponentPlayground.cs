/*
 * Stand-in for the library's SxComponentPlayground: a component page's working area. It shows the
 * component's name, its live preview beside a property inspector (each edit is raised as
 * OnPropertyUpdate), the generated code panels (current code, HTML and config), the fixed
 * scenarios (Showcase), and a docs tab that renders the component's markdown documentation from
 * ISxDocService as HTML with Markdig.
 */
using Markdig;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.DependencyInjection;
using BrinoRex.Blazor.Components;

namespace BrinoRex.App.Components;

/// <summary>
/// Stand-in for SxComponentPlayground.
/// </summary>
public class SxComponentPlayground : ComponentBase
{
    /// <summary>The live preview of the component with the edited settings.</summary>
    [Parameter] public RenderFragment? BlazorPreview { get; set; }
    /// <summary>Extra class of the playground element.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>The language of CurrentCode, such as razor.</summary>
    [Parameter] public string? CodeLanguage { get; set; }
    /// <summary>The component's name, such as SxButton; the docs tab looks its doc up by it.</summary>
    [Parameter] public string? ComponentName { get; set; }
    /// <summary>The component's settings as config text.</summary>
    [Parameter] public string? ConfigPreview { get; set; }
    /// <summary>The code that produces the preview.</summary>
    [Parameter] public string? CurrentCode { get; set; }
    /// <summary>The preview as HTML markup.</summary>
    [Parameter] public string? HtmlPreview { get; set; }
    /// <summary>The inspector's groups of editable properties.</summary>
    [Parameter] public List<SxPropertyInspector.PropertyResultGroup>? InspectorGroups { get; set; }
    /// <summary>Raised with the item's id and new value on each inspector edit.</summary>
    [Parameter] public EventCallback<SxPropertyInspector.PropertyUpdateArgs> OnPropertyUpdate { get; set; }
    /// <summary>The fixed scenarios shown below the preview.</summary>
    [Parameter] public RenderFragment? Showcase { get; set; }
    /// <summary>Inline style of the playground element.</summary>
    [Parameter] public string? Style { get; set; }

    /// <summary>Gives the optional doc service.</summary>
    [Inject] private IServiceProvider Services { get; set; } = default!;

    /// <summary>Whether the docs tab is shown instead of the playground.</summary>
    private bool _showDocs;

    /// <summary>The docs tab's HTML, made when the tab is first opened.</summary>
    private string? _docHtml;

    /// <summary>Opens the playground tab or the docs tab.</summary>
    private void ShowDocs(bool docs)
    {
        _showDocs = docs;
        if (docs && _docHtml is null)
        {
            var service = Services.GetService<ISxDocService>();
            var markdown = service is null ? "No documentation service is registered." : service.GetDoc(ComponentName ?? "");
            _docHtml = Markdown.ToHtml(markdown, new MarkdownPipelineBuilder().UseAdvancedExtensions().Build());
        }
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", string.IsNullOrEmpty(Class) ? "sx-component-playground" : "sx-component-playground " + Class);
        if (!string.IsNullOrEmpty(Style)) builder.AddAttribute(2, "style", Style);

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "sx-playground-header");
        builder.OpenElement(5, "h2");
        builder.AddAttribute(6, "class", "sx-playground-name");
        builder.AddContent(7, ComponentName);
        builder.CloseElement();
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "sx-playground-tabs");
        builder.AddAttribute(10, "role", "tablist");
        BuildTab(builder, 11, "playground", "Playground", !_showDocs);
        BuildTab(builder, 12, "docs", "Docs", _showDocs);
        builder.CloseElement();
        builder.CloseElement();

        if (_showDocs)
        {
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "sx-playground-docs");
            builder.AddMarkupContent(15, _docHtml);
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "sx-playground-stage");
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "sx-playground-preview");
            builder.AddContent(20, BlazorPreview);
            builder.CloseElement();
            builder.OpenElement(21, "aside");
            builder.AddAttribute(22, "class", "sx-playground-inspector");
            builder.OpenComponent<SxPropertyInspector>(23);
            builder.AddComponentParameter(24, nameof(SxPropertyInspector.Groups), InspectorGroups);
            builder.AddComponentParameter(25, nameof(SxPropertyInspector.OnPropertyUpdate), OnPropertyUpdate);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            BuildCodePanel(builder, 26, "sx-playground-code", CodeLanguage ?? "razor", CurrentCode ?? "", CodeLanguage, always: true);
            BuildCodePanel(builder, 27, "sx-playground-html", "HTML", HtmlPreview, "html");
            BuildCodePanel(builder, 28, "sx-playground-config", "Config", ConfigPreview, "json");

            if (Showcase is not null)
            {
                builder.OpenElement(29, "div");
                builder.AddAttribute(30, "class", "sx-playground-showcase");
                builder.AddContent(31, Showcase);
                builder.CloseElement();
            }
        }
        builder.CloseElement();
    }

    /// <summary>Renders one tab button of the header.</summary>
    private void BuildTab(RenderTreeBuilder builder, int sequence, string id, string label, bool active)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "role", "tab");
        builder.AddAttribute(3, "class", active ? "sx-playground-tab sx-playground-tab--active" : "sx-playground-tab");
        builder.AddAttribute(4, "data-tab", id);
        builder.AddAttribute(5, "aria-selected", active ? "true" : "false");
        builder.AddAttribute(6, "onclick", EventCallback.Factory.Create(this, () => ShowDocs(id == "docs")));
        builder.AddContent(7, label);
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>Renders a titled code panel; an empty code is left out unless it is always shown.</summary>
    private static void BuildCodePanel(RenderTreeBuilder builder, int sequence, string cssClass, string title, string? code, string? language, bool always = false)
    {
        if (string.IsNullOrEmpty(code) && !always) return;
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-playground-panel");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "sx-playground-panel-title");
        builder.AddContent(4, title);
        builder.CloseElement();
        builder.OpenElement(5, "pre");
        builder.AddAttribute(6, "class", cssClass);
        builder.AddAttribute(7, "data-language", language);
        builder.OpenElement(8, "code");
        builder.AddContent(9, code);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }
}
