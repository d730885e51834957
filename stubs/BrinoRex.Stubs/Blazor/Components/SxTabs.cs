/*
 * Stand-in for the library's SxTabs: a header strip with one tab button per SxTabPanel child and
 * the active panel below it. The panels register themselves through a cascading value; a click on
 * a tab makes its panel the active one and raises ActiveTabIdChanged (a disabled tab set raises
 * nothing). ActiveTabId picks the active panel; without it the first panel is active.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxTabs.
/// </summary>
public class SxTabs : ComponentBase
{
    /// <summary>Whether the active tab shows an indicator line.</summary>
    [Parameter] public bool ActiveIndicator { get; set; }
    /// <summary>The id of the active panel.</summary>
    [Parameter] public string? ActiveTabId { get; set; }
    /// <summary>Raised with the panel id when a tab is chosen.</summary>
    [Parameter] public EventCallback<string> ActiveTabIdChanged { get; set; }
    /// <summary>Whether the tab strip adapts to its width.</summary>
    [Parameter] public bool Adaptive { get; set; }
    /// <summary>Where the tabs sit in the strip.</summary>
    [Parameter] public TabsAlignment Alignment { get; set; }
    /// <summary>The tabs' look.</summary>
    [Parameter] public TabsAppearance Appearance { get; set; }
    /// <summary>The SxTabPanel children.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>Extra class.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>Whether the tabs are compact.</summary>
    [Parameter] public bool Compact { get; set; }
    /// <summary>Content before the tab strip.</summary>
    [Parameter] public RenderFragment? HeaderPrefix { get; set; }
    /// <summary>Content after the tab strip.</summary>
    [Parameter] public RenderFragment? HeaderSuffix { get; set; }
    /// <summary>Element id.</summary>
    [Parameter] public string? Id { get; set; }
    /// <summary>A disabled tab set can't be switched.</summary>
    [Parameter] public bool IsDisabled { get; set; }
    /// <summary>Whether the strip runs across or down.</summary>
    [Parameter] public SxTabsOrientation Orientation { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>The element's title.</summary>
    [Parameter] public string? Title { get; set; }
    /// <summary>Whether a vertical tab set keeps horizontal tab labels.</summary>
    [Parameter] public bool VerticalKeepHorizontal { get; set; }

    /// <summary>The registered panels, in the order they appeared.</summary>
    private readonly List<SxTabPanel> _panels = new();

    /// <summary>The active panel's id chosen here or by ActiveTabId.</summary>
    private string? _activeId;

    /// <summary>The ActiveTabId last handed in, to notice a new one.</summary>
    private string? _lastActiveTabId;

    /// <summary>The id of the panel shown: the chosen one, or else the first panel.</summary>
    public string? ActiveId => _panels.Any(p => p.Id == _activeId) ? _activeId : _panels.FirstOrDefault()?.Id;

    /// <summary>Adds a panel to the strip.</summary>
    internal void AddPanel(SxTabPanel panel)
    {
        if (_panels.Contains(panel)) return;
        _panels.Add(panel);
        StateHasChanged();
    }

    /// <summary>Removes a panel from the strip.</summary>
    internal void RemovePanel(SxTabPanel panel)
    {
        if (_panels.Remove(panel)) StateHasChanged();
    }

    /// <inheritdoc />
    protected override void OnParametersSet()
    {
        if (ActiveTabId != _lastActiveTabId)
        {
            _lastActiveTabId = ActiveTabId;
            if (!string.IsNullOrEmpty(ActiveTabId)) _activeId = ActiveTabId;
        }
    }

    /// <summary>Makes a panel active and reports it; a disabled tab set does nothing.</summary>
    private async Task SelectAsync(SxTabPanel panel)
    {
        if (IsDisabled) return;
        _activeId = panel.Id;
        foreach (var p in _panels) p.Refresh();
        await ActiveTabIdChanged.InvokeAsync(panel.Id);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var classes = $"sx-tabs sx-tabs--{Orientation.ToString().ToLowerInvariant()} sx-tabs--{Appearance.ToString().ToLowerInvariant()}";
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", string.IsNullOrEmpty(Class) ? classes : classes + " " + Class);
        if (!string.IsNullOrEmpty(Style)) builder.AddAttribute(2, "style", Style);
        if (!string.IsNullOrEmpty(Id)) builder.AddAttribute(3, "id", Id);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(4, "title", Title);

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "sx-tabs-header");
        if (HeaderPrefix is not null)
        {
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "sx-tabs-prefix");
            builder.AddContent(9, HeaderPrefix);
            builder.CloseElement();
        }
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "sx-tabs-list");
        builder.AddAttribute(12, "role", "tablist");
        var activeId = ActiveId;
        foreach (var panel in _panels)
        {
            var active = panel.Id == activeId;
            builder.OpenElement(13, "button");
            builder.SetKey(panel);
            builder.AddAttribute(14, "type", "button");
            builder.AddAttribute(15, "role", "tab");
            builder.AddAttribute(16, "class", active ? "sx-tab sx-tab--active" : "sx-tab");
            builder.AddAttribute(17, "data-tab-id", panel.Id);
            builder.AddAttribute(18, "aria-selected", active ? "true" : "false");
            if (IsDisabled) builder.AddAttribute(19, "disabled", true);
            builder.AddAttribute(20, "onclick", EventCallback.Factory.Create(this, () => SelectAsync(panel)));
            if (!string.IsNullOrEmpty(panel.Icon))
            {
                builder.OpenComponent<SxIcon>(21);
                builder.AddComponentParameter(22, nameof(SxIcon.Name), panel.Icon);
                builder.CloseComponent();
            }
            builder.AddContent(23, panel.Label);
            builder.CloseElement();
        }
        builder.CloseElement();
        if (HeaderSuffix is not null)
        {
            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "sx-tabs-suffix");
            builder.AddContent(26, HeaderSuffix);
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(27, "div");
        builder.AddAttribute(28, "class", "sx-tabs-content");
        builder.OpenComponent<CascadingValue<SxTabs>>(29);
        builder.AddComponentParameter(30, "Value", this);
        builder.AddComponentParameter(31, "IsFixed", true);
        builder.AddComponentParameter(32, "ChildContent", ChildContent);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
    }
}
