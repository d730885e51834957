/*
 * Stand-in for the library's SxNavMenu: a navigation list holding its groups and links, with an
 * optional filter box whose text goes into the SxNavMenuContext around it (or its own), and an
 * expander that raises ExpandedChanged.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxNavMenu.
/// </summary>
public class SxNavMenu : ComponentBase
{
    private readonly SxNavMenuContext _ownContext = new();

    /// <summary>The context the shell shares, if any.</summary>
    [CascadingParameter] private SxNavMenuContext? SharedContext { get; set; }

    private SxNavMenuContext Context => SharedContext ?? _ownContext;

    /// <summary>The AccessKey that callers set.</summary>
    [Parameter] public string AccessKey { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Collapsed that callers set.</summary>
    [Parameter] public bool Collapsed { get; set; }
    /// <summary>The Collapsible that callers set.</summary>
    [Parameter] public bool Collapsible { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Expanded that callers set.</summary>
    [Parameter] public bool Expanded { get; set; }
    /// <summary>The ExpandedChanged that callers set.</summary>
    [Parameter] public EventCallback<bool> ExpandedChanged { get; set; }
    /// <summary>The ExpanderPosition that callers set.</summary>
    [Parameter] public NavMenuExpanderPosition ExpanderPosition { get; set; }
    /// <summary>The FilterPlaceholder that callers set.</summary>
    [Parameter] public string FilterPlaceholder { get; set; }
    /// <summary>The FilterPlaceholderZh that callers set.</summary>
    [Parameter] public string FilterPlaceholderZh { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The IndentWidth that callers set.</summary>
    [Parameter] public string IndentWidth { get; set; }
    /// <summary>The InitiallyExpanded that callers set.</summary>
    [Parameter] public bool InitiallyExpanded { get; set; }
    /// <summary>The Loading that callers set.</summary>
    [Parameter] public bool Loading { get; set; }
    /// <summary>The MaxTextLines that callers set.</summary>
    [Parameter] public int MaxTextLines { get; set; }
    /// <summary>The Orientation that callers set.</summary>
    [Parameter] public Orientation Orientation { get; set; }
    /// <summary>The ReNavigate that callers set.</summary>
    [Parameter] public bool ReNavigate { get; set; }
    /// <summary>The ShowFilter that callers set.</summary>
    [Parameter] public bool ShowFilter { get; set; }
    /// <summary>The ShowIndentLine that callers set.</summary>
    [Parameter] public bool ShowIndentLine { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The TabIndex that callers set.</summary>
    [Parameter] public int? TabIndex { get; set; }
    /// <summary>The TextOverflow that callers set.</summary>
    [Parameter] public NavMenuTextOverflow TextOverflow { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Width that callers set.</summary>
    [Parameter] public int? Width { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "nav");
        builder.AddAttribute(1, "class", string.IsNullOrEmpty(Class) ? "sx-nav-menu" : $"sx-nav-menu {Class}");
        builder.AddAttribute(2, "style", Style);
        builder.AddAttribute(3, "id", Id);
        if (Collapsible)
        {
            builder.OpenElement(4, "button");
            builder.AddAttribute(5, "class", "sx-nav-menu-expander");
            builder.AddAttribute(6, "onclick", EventCallback.Factory.Create(this, () => ExpandedChanged.InvokeAsync(!Expanded)));
            builder.AddContent(7, Expanded ? "«" : "»");
            builder.CloseElement();
        }
        if (ShowFilter)
        {
            builder.OpenElement(8, "input");
            builder.AddAttribute(9, "class", "sx-nav-menu-filter");
            builder.AddAttribute(10, "type", "search");
            builder.AddAttribute(11, "placeholder", FilterPlaceholder ?? "Filter");
            builder.AddAttribute(12, "value", Context.FilterText);
            builder.AddAttribute(13, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, e => Context.SetFilterText(e.Value?.ToString())));
            builder.CloseElement();
        }
        builder.OpenComponent<CascadingValue<SxNavMenuContext>>(14);
        builder.AddComponentParameter(15, "Value", Context);
        builder.AddComponentParameter(16, "ChildContent", ChildContent);
        builder.CloseComponent();
        builder.CloseElement();
    }
}
