/*
 * Builds a workbench page for the pull-to-refresh component with direct RenderTreeBuilder calls
 * instead of markup. The page has a title section and a playground that receives a live preview,
 * two fixed showcase scenarios, generated code and property inspector groups. The private fields
 * hold the page state. OnInitialized seeds the inspector from those fields, HandleUpdate writes
 * inspector edits back into them, and the next render passes the new values into the preview. The
 * code strings are assigned only in UpdateSnippets, so any path that changes a field must call it
 * before rendering, or the shown code will not match the preview.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// SxPullToRefresh (下拉刷新) 独立测试页面。
/// </summary>
[Route("/components/SxPullToRefresh")]
public class SxPullToRefreshPage : ComponentBase
{
    /// <summary>
    /// These defaults match what UpdateSnippets treats as "omit the attribute": false, a threshold
    /// of 60 and empty strings. They also match the fallbacks HandleUpdate uses for null values.
    /// </summary>
    private bool _refreshing = false;
    private bool _disabled = false;
    private int _threshold = 60;
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Built once in OnInitialized, so each property's Value is a snapshot of the field at that
    /// time. Nothing in this class refreshes it afterward.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = new();

    /// <summary>
    /// These stay empty until OnInitialized calls UpdateSnippets, and they are reassigned on every
    /// call to it.
    /// </summary>
    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _codeLang = "razor";

    /// <summary>
    /// These fixed snippets describe RenderBasic and RenderRefreshing. They do not change when the
    /// inspector is edited.
    /// </summary>
    private readonly string _basicCode = """
    <SxPullToRefresh OnRefresh="@OnRefreshAsync">
        <div>下拉刷新内容</div>
    </SxPullToRefresh>
    """.Trim();

    private readonly string _refreshingCode = """
    <SxPullToRefresh Refreshing="true">
        <div>刷新中</div>
    </SxPullToRefresh>
    """.Trim();

    /// <summary>
    /// Sequence numbers are literals so the renderer can diff frames between renders. Each nested
    /// RenderFragment has its own sequence space, which is why inner builders restart at 0.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxSection>(0);
        builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "PaddingSize", ControlSize.Small);
            section.AddComponentParameter(2, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxTypography>(0);
                box.AddComponentParameter(1, "Variant", TypographyVariant.PageTitle);
                box.AddComponentParameter(2, "ChildContent", (RenderFragment)(text => text.AddContent(0, "SxPullToRefresh (下拉刷新)")));
                box.CloseComponent();

                // Starts at 3 because 0–2 were used by the title typography in this same builder.
                box.OpenComponent<SxTypography>(3);
                box.AddComponentParameter(4, "Variant", TypographyVariant.CardSubtitle);
                box.AddComponentParameter(5, "ChildContent", (RenderFragment)(text => text.AddContent(0, "用于移动端下拉刷新场景。")));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();

        // Continues at 4 in the outer builder after 0–3 were used by the header section.
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        builder.AddComponentParameter(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "Fill", true);
            section.AddComponentParameter(2, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(3, "EnableSafeArea", false);
            section.AddComponentParameter(4, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(0);
                box.AddComponentParameter(1, "ComponentName", "SxPullToRefresh");
                // These properties create new delegates on each render, and the delegates read the
                // fields when the playground invokes them.
                box.AddComponentParameter(2, "Showcase", RenderShowcase);
                box.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                // The strings are passed as they stand at render time, so they reflect the most
                // recent UpdateSnippets call.
                box.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(5, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(6, "CurrentCode", _currentCode);
                box.AddComponentParameter(7, "CodeLanguage", _codeLang);
                box.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
                // The callback uses this page as its receiver. ComponentBase therefore re-renders
                // the page after HandleUpdate returns, which pushes the edited fields into the
                // preview.
                box.AddComponentParameter(9, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new()
            {
                Title = "刷新配置",
                Properties = new()
                {
                    new() { Id = "refreshing", Label = "刷新中 (Refreshing)", Type = PropertyType.Toggle, Value = _refreshing },
                    new() { Id = "threshold", Label = "阈值 (Threshold)", Type = PropertyType.Number, Value = _threshold },
                    new() { Id = "disabled", Label = "禁用 (Disabled)", Type = PropertyType.Toggle, Value = _disabled },
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new()
                {
                    new() { Id = "id", Label = "Id", Type = PropertyType.Text, Value = _id },
                    new() { Id = "class", Label = "Class", Type = PropertyType.Text, Value = _class },
                    new() { Id = "style", Label = "Style", Type = PropertyType.Text, Value = _style },
                    new() { Id = "title", Label = "Title", Type = PropertyType.Text, Value = _title },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };

        // Computes the snippets before the first render, so the playground never receives empty
        // code.
        UpdateSnippets();
    }

    /// <summary>
    /// An Id not listed in the switch, such as "additionalAttributes", changes no field but still
    /// regenerates the snippets. For the toggles, a non-null value that is not a boxed bool throws
    /// InvalidCastException.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "refreshing": _refreshing = (bool)(args.Value ?? false); break;
            // Convert.ToInt32 accepts numbers or numeric strings; for example, "80" becomes 80 and
            // 72.6 rounds to 73. A non-numeric string throws FormatException.
            case "threshold": _threshold = Convert.ToInt32(args.Value ?? 60); break;
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }

        UpdateSnippets();
    }

    /// <summary>
    /// The live preview passes all seven state fields on every render and wraps the component in a
    /// div with a preview class.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-pull-to-refresh-preview");
        builder.OpenComponent<SxPullToRefresh>(2);
        builder.AddComponentParameter(3, "Refreshing", _refreshing);
        builder.AddComponentParameter(4, "Threshold", _threshold);
        builder.AddComponentParameter(5, "Disabled", _disabled);
        builder.AddComponentParameter(6, "Id", _id);
        builder.AddComponentParameter(7, "Class", _class);
        builder.AddComponentParameter(8, "Style", _style);
        builder.AddComponentParameter(9, "Title", _title);
        // This wires the preview to OnRefreshAsync, so pulling it toggles _refreshing.
        builder.AddComponentParameter(10, "OnRefresh", EventCallback.Factory.Create(this, OnRefreshAsync));
        builder.AddComponentParameter(11, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(0, "div");
            content.AddAttribute(1, "class", "sx-pull-to-refresh-panel");
            content.OpenComponent<SxTypography>(2);
            content.AddComponentParameter(3, "Variant", TypographyVariant.CardSubtitle);
            content.AddComponentParameter(4, "ChildContent", (RenderFragment)(text => text.AddContent(0, "下拉此区域触发刷新")));
            content.CloseComponent();
            content.CloseElement();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Each scenario group pairs a fixed rendering with the static code that describes it.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Medium);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(0);
            stack.AddComponentParameter(1, "Title", "基础刷新");
            stack.AddComponentParameter(2, "Effect", RenderBasic);
            stack.AddComponentParameter(3, "Code", _basicCode);
            stack.AddComponentParameter(4, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(5);
            stack.AddComponentParameter(6, "Title", "刷新中");
            stack.AddComponentParameter(7, "Effect", RenderRefreshing);
            stack.AddComponentParameter(8, "Code", _refreshingCode);
            stack.AddComponentParameter(9, "Language", "razor");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// AddMarkupContent inserts the child HTML as raw markup instead of escaped text.
    /// </summary>
    private RenderFragment RenderBasic => builder =>
    {
        builder.OpenComponent<SxPullToRefresh>(0);
        builder.AddComponentParameter(1, "OnRefresh", EventCallback.Factory.Create(this, OnRefreshAsync));
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(content =>
            content.AddMarkupContent(0, "<div class=\"sx-pull-to-refresh-panel\">下拉刷新内容</div>")));
        builder.CloseComponent();
    };

    /// <summary>
    /// Refreshing is fixed to true and no OnRefresh is supplied, so this scenario only shows the
    /// busy state.
    /// </summary>
    private RenderFragment RenderRefreshing => builder =>
    {
        builder.OpenComponent<SxPullToRefresh>(0);
        builder.AddComponentParameter(1, "Refreshing", true);
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(content =>
            content.AddMarkupContent(0, "<div class=\"sx-pull-to-refresh-panel\">刷新中</div>")));
        builder.CloseComponent();
    };

    /// <summary>
    /// Because the callback's receiver is this page, ComponentBase renders once when the delay
    /// yields, showing Refreshing true for about 300 ms. It renders again when the task completes.
    /// This resets _refreshing to false even if the inspector had set it to true. UpdateSnippets
    /// runs only after the reset, so the generated code never includes Refreshing from this path.
    /// </summary>
    private async Task OnRefreshAsync()
    {
        _refreshing = true;
        await Task.Delay(300);
        _refreshing = false;
        UpdateSnippets();
    }

    /// <summary>
    /// Each attribute is emitted only when its field differs from its default, and field values are
    /// inserted verbatim. For example, a threshold of 80 with Disabled on gives
    /// `&lt;SxPullToRefresh Threshold="80" Disabled="true"&gt;`.
    /// </summary>
    private void UpdateSnippets()
    {
        string attrRefreshing = _refreshing ? " Refreshing=\"true\"" : "";
        string attrThresh = _threshold != 60 ? $" Threshold=\"{_threshold}\"" : "";
        string attrDisabled = _disabled ? " Disabled=\"true\"" : "";
        string attrId = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        string attrClass = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        string attrStyle = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        string attrTitle = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        _currentCode = $"""
        <SxPullToRefresh{attrRefreshing}{attrThresh}{attrDisabled}{attrId}{attrClass}{attrStyle}{attrTitle}>
            <div>下拉刷新内容</div>
        </SxPullToRefresh>
        """;

        // These two previews are fixed text and do not depend on any field.
        _htmlSnippet = "<!-- HTML preview not available for SxPullToRefresh -->";
        _configSnippet = "No additional config preview.";
    }
}
