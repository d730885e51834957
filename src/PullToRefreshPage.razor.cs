/*
 * Builds a gallery page that hosts a pull-to-refresh control inside a playground, keeps its
 * editable settings in private fields, and regenerates sample markup whenever they change.
 * OnInitialized seeds the inspector groups from the field defaults and calls UpdateSnippets once,
 * so the playground has code before the first render. Each inspector edit arrives in HandleUpdate,
 * which writes one field and rebuilds the snippets; BuildRenderTree then passes the fields and
 * snippets to the playground. RenderBlazor draws the live preview from the same fields, while
 * RenderShowcase shows two fixed scenarios whose code constants match their rendered effect.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxPullToRefresh")]
public class PullToRefreshPage : ComponentBase
{
    /// <summary>
    /// These settings are edited through the inspector, and both the live preview and the generated
    /// code read them. The starting values double as defaults: UpdateSnippets writes an attribute
    /// only when its field differs from them, with threshold compared against a literal 60.
    /// </summary>
    private bool _refreshing = false;
    private int _threshold = 60;
    private bool _disabled = false;
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Filled in OnInitialized. Each item's Id must match a case in HandleUpdate for edits to take
    /// effect.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// These are outputs of UpdateSnippets, read by BuildRenderTree on each render, and they stay
    /// empty until OnInitialized runs.
    /// </summary>
    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Fixed code for the scenario drawn by RenderBasic; keep the two in step when either changes.
    /// </summary>
    private readonly string _basicCode = """
        <SxPullToRefresh OnRefresh="@OnRefreshAsync">
            <div>下拉刷新内容</div>
        </SxPullToRefresh>
        """.Trim();

    /// <summary>
    /// Fixed code for the scenario drawn by RenderRefreshing; keep the two in step when either
    /// changes.
    /// </summary>
    private readonly string _refreshingCode = """
        <SxPullToRefresh Refreshing="true">
            <div>刷新中</div>
        </SxPullToRefresh>
        """.Trim();

    /// <summary>
    /// Sequence numbers restart at 0 inside each nested fragment and must stay fixed per call site,
    /// so that Blazor's diff can match frames between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxPullToRefresh (下拉刷新)");
        builder.AddComponentParameter(2, "Description", "用于移动端下拉刷新场景。");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(0);
            sectionBuilder.AddComponentParameter(1, "Fill", true);
            sectionBuilder.AddComponentParameter(2, "PaddingSize", ControlSize.None);
            sectionBuilder.AddComponentParameter(3, "EnableSafeArea", false);
            sectionBuilder.AddAttribute(4, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxComponentPlayground>(0);
                boxBuilder.AddComponentParameter(1, "ComponentName", "SxPullToRefresh");
                // These are passed as delegates that the playground invokes when it renders, so
                // they read the fields at that moment.
                boxBuilder.AddComponentParameter(2, "Showcase", RenderShowcase);
                boxBuilder.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                // The snippet strings are taken at render time, so they change only after
                // UpdateSnippets has run and this component renders again.
                boxBuilder.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
                boxBuilder.AddComponentParameter(5, "ConfigPreview", _configSnippet);
                boxBuilder.AddComponentParameter(6, "CurrentCode", _currentCode);
                boxBuilder.AddComponentParameter(7, "CodeLanguage", _codeLang);
                boxBuilder.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
                // The callback is bound to this component, so after HandleUpdate returns Blazor
                // re-renders the page and the playground receives the new fields and snippets.
                boxBuilder.AddComponentParameter(9, "OnPropertyUpdate",
                    EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // The Ids here are the keys HandleUpdate switches on; a new property needs both an item
        // here and a matching case there.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                Title = "刷新配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new()
                    {
                        Id = "refreshing",
                        Label = "刷新中 (Refreshing)",
                        Type = SxPropertyInspector.PropertyType.Boolean,
                        Value = _refreshing
                    },
                    new()
                    {
                        Id = "threshold",
                        Label = "阈值 (Threshold)",
                        Type = SxPropertyInspector.PropertyType.Number,
                        Value = _threshold
                    },
                    new()
                    {
                        Id = "disabled",
                        Label = "禁用 (Disabled)",
                        Type = SxPropertyInspector.PropertyType.Boolean,
                        Value = _disabled
                    }
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new()
                    {
                        // The inherited attributes map to the Id, Class, Style and Title
                        // parameters. The read-only AdditionalAttributes entry below has no case
                        // in HandleUpdate, so an update carrying its Id changes no field.
                        Id = "id",
                        Label = "Id",
                        Type = SxPropertyInspector.PropertyType.String,
                        Value = _id
                    },
                    new()
                    {
                        Id = "class",
                        Label = "Class",
                        Type = SxPropertyInspector.PropertyType.String,
                        Value = _class
                    },
                    new()
                    {
                        Id = "style",
                        Label = "Style",
                        Type = SxPropertyInspector.PropertyType.String,
                        Value = _style
                    },
                    new()
                    {
                        Id = "title",
                        Label = "Title",
                        Type = SxPropertyInspector.PropertyType.String,
                        Value = _title
                    },
                    new()
                    {
                        Id = "additionalAttributes",
                        Label = "AdditionalAttributes",
                        Type = SxPropertyInspector.PropertyType.String,
                        Value = "Dictionary",
                        IsReadOnly = true,
                        Hint = "Inspector does not support dictionary editing."
                    }
                }
            }
        };

        // This runs once here so the playground has code to show on its first render.
        UpdateSnippets();
    }

    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // Unknown ids fall through without touching any field, but the snippets are still rebuilt.
        switch (args.Id)
        {
            case "refreshing":
                // A null value resets to false, while a non-null value that is not a boxed bool
                // throws InvalidCastException.
                _refreshing = (bool)(args.Value ?? false);
                break;
            case "threshold":
                // A null value resets to the default 60. Convert.ToInt32 accepts numeric types and
                // numeric strings and rounds doubles to the nearest even integer at .5, so 72.5
                // gives 72 and 73.5 gives 74.
                _threshold = Convert.ToInt32(args.Value ?? 60);
                break;
            case "disabled":
                _disabled = (bool)(args.Value ?? false);
                break;
            case "id":
                // A null value becomes an empty string, which UpdateSnippets then leaves out of
                // the code.
                _id = args.Value?.ToString() ?? "";
                break;
            case "class":
                _class = args.Value?.ToString() ?? "";
                break;
            case "style":
                _style = args.Value?.ToString() ?? "";
                break;
            case "title":
                _title = args.Value?.ToString() ?? "";
                break;
        }

        // Rebuilding after every case keeps the code panel consistent with the fields before the
        // callback's re-render.
        UpdateSnippets();
    }

    /// <summary>
    /// Every parameter of the live preview comes straight from the fields, so it reflects the
    /// inspector after each re-render.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Center);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(artboardBuilder =>
        {
            artboardBuilder.OpenElement(0, "div");
            artboardBuilder.AddAttribute(1, "class", "sx-pull-to-refresh-preview");
            artboardBuilder.AddAttribute(2, "b-g1tjq5lsyy");
            artboardBuilder.OpenComponent<SxPullToRefresh>(3);
            artboardBuilder.AddComponentParameter(4, "Refreshing", _refreshing);
            artboardBuilder.AddComponentParameter(5, "Threshold", _threshold);
            artboardBuilder.AddComponentParameter(6, "Disabled", _disabled);
            artboardBuilder.AddComponentParameter(7, "Id", _id);
            artboardBuilder.AddComponentParameter(8, "Class", _class);
            artboardBuilder.AddComponentParameter(9, "Style", _style);
            artboardBuilder.AddComponentParameter(10, "Title", _title);
            // The callback targets this page, so Blazor re-renders it when the refresh starts
            // awaiting and again when the task completes.
            artboardBuilder.AddComponentParameter(11, "OnRefresh", EventCallback.Factory.Create(this, OnRefreshAsync));
            artboardBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(refreshBuilder =>
            {
                refreshBuilder.OpenElement(0, "div");
                refreshBuilder.AddAttribute(1, "class", "sx-pull-to-refresh-panel");
                refreshBuilder.AddAttribute(2, "b-g1tjq5lsyy");
                refreshBuilder.OpenComponent<SxTypography>(3);
                refreshBuilder.AddComponentParameter(4, "Variant", TypographyVariant.Body);
                refreshBuilder.AddAttribute(5, "ChildContent", (RenderFragment)(textBuilder =>
                {
                    textBuilder.AddMarkupContent(0, "下拉此区域触发刷新");
                }));
                refreshBuilder.CloseComponent();
                refreshBuilder.CloseElement();
            }));
            artboardBuilder.CloseComponent();
            artboardBuilder.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Lays out two scenario groups vertically, each pairing a fixed rendered effect with its code
    /// constant and language.
    /// </summary>
    private RenderFragment RenderShowcase =>
        builder =>
        {
            builder.OpenComponent<SxStack>(0);
            builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
            builder.AddComponentParameter(2, "Gap", ControlSize.Large);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(stackBuilder =>
            {
                stackBuilder.OpenComponent<Components.WorkbenchScenarioGroup>(0);
                stackBuilder.AddComponentParameter(1, "Title", "基础刷新");
                stackBuilder.AddComponentParameter(2, "Effect", RenderBasic);
                stackBuilder.AddComponentParameter(3, "Code", _basicCode);
                stackBuilder.AddComponentParameter(4, "Language", "razor");
                stackBuilder.CloseComponent();
                stackBuilder.AddMarkupContent(5, "\n            ");
                stackBuilder.OpenComponent<Components.WorkbenchScenarioGroup>(6);
                stackBuilder.AddComponentParameter(7, "Title", "刷新中");
                stackBuilder.AddComponentParameter(8, "Effect", RenderRefreshing);
                stackBuilder.AddComponentParameter(9, "Code", _refreshingCode);
                stackBuilder.AddComponentParameter(10, "Language", "razor");
                stackBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        };

    /// <summary>
    /// This is independent of the inspector fields; the control here carries only OnRefresh,
    /// matching _basicCode.
    /// </summary>
    private RenderFragment RenderBasic => builder => {
        builder.OpenComponent<SxPullToRefresh>(0);
        builder.AddComponentParameter(1, "OnRefresh", EventCallback.Factory.Create(this, OnRefreshAsync));
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(contentBuilder =>
        {
            contentBuilder.AddMarkupContent(0, "<div class=\"sx-pull-to-refresh-panel\" b-g1tjq5lsyy>下拉刷新内容</div>");
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Refreshing is fixed at true and no OnRefresh is set, so this instance stays in its
    /// refreshing state whatever the inspector holds.
    /// </summary>
    private RenderFragment RenderRefreshing => builder => {
        builder.OpenComponent<SxPullToRefresh>(0);
        builder.AddComponentParameter(1, "Refreshing", true);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(contentBuilder =>
        {
            contentBuilder.AddMarkupContent(0, "<div class=\"sx-pull-to-refresh-panel\" b-g1tjq5lsyy>刷新中</div>");
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// The preview and the basic scenario share this handler and both write the same _refreshing
    /// field, so a refresh from the basic scenario also flips the live preview's Refreshing
    /// parameter during the delay.
    /// </summary>
    private async Task OnRefreshAsync()
    {
        _refreshing = true;
        // The 300 ms delay simulates work. The code is rebuilt once the flag is back to false, so
        // it no longer shows a Refreshing the inspector set before the pull.
        await Task.Delay(300);
        _refreshing = false;
        UpdateSnippets();
    }

    private void UpdateSnippets()
    {
        // Each fragment is empty at its default and otherwise starts with a space, so
        // concatenation yields single-spaced attributes. Example: threshold 80 and disabled true
        // give <SxPullToRefresh Threshold="80" Disabled="true">.
        var pRefreshing = _refreshing ? " Refreshing=\"true\"" : "";
        var pThreshold = _threshold != 60 ? $" Threshold=\"{_threshold}\"" : "";
        var pDisabled = _disabled ? " Disabled=\"true\"" : "";
        var pId = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var pClass = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var pStyle = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var pTitle = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // The child content is fixed text, and only the opening tag varies with the settings.
        _currentCode = $"<SxPullToRefresh{pRefreshing}{pThreshold}{pDisabled}{pId}{pClass}{pStyle}{pTitle}>\n    <div>下拉刷新内容</div>\n</SxPullToRefresh>";
        // These are constant placeholders that do not depend on the settings.
        _htmlSnippet = "<!-- HTML preview not available for SxPullToRefresh -->";
        _configSnippet = "No additional config preview.";
    }
}
