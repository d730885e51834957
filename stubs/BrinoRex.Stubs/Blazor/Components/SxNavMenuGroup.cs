/*
 * Stand-in for the library's SxNavMenuGroup: a titled, expandable group of navigation links. Its
 * header toggles it and raises ExpandedChanged, then SelectedChanged (true); its header actions
 * sit beside the title.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxNavMenuGroup.
/// </summary>
public class SxNavMenuGroup : ComponentBase
{
    private bool _expanded;

    /// <summary>The AccessKey that callers set.</summary>
    [Parameter] public string AccessKey { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Collapsed that callers set.</summary>
    [Parameter] public bool Collapsed { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Expanded that callers set.</summary>
    [Parameter] public bool Expanded { get; set; }
    /// <summary>The ExpandedChanged that callers set.</summary>
    [Parameter] public EventCallback<bool> ExpandedChanged { get; set; }
    /// <summary>The HeaderActions that callers set.</summary>
    [Parameter] public RenderFragment HeaderActions { get; set; }
    /// <summary>The Href that callers set.</summary>
    [Parameter] public string Href { get; set; }
    /// <summary>The IconName that callers set.</summary>
    [Parameter] public string IconName { get; set; }
    /// <summary>The IconStyle that callers set.</summary>
    [Parameter] public IconStyle IconStyle { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The InitiallyExpanded that callers set.</summary>
    [Parameter] public bool InitiallyExpanded { get; set; }
    /// <summary>The Loading that callers set.</summary>
    [Parameter] public bool Loading { get; set; }
    /// <summary>The Match that callers set.</summary>
    [Parameter] public NavLinkMatch Match { get; set; }
    /// <summary>The Selected that callers set.</summary>
    [Parameter] public bool Selected { get; set; }
    /// <summary>The SelectedChanged that callers set.</summary>
    [Parameter] public EventCallback<bool> SelectedChanged { get; set; }
    /// <summary>The ShowIndentLine that callers set.</summary>
    [Parameter] public bool ShowIndentLine { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The TabIndex that callers set.</summary>
    [Parameter] public int? TabIndex { get; set; }
    /// <summary>The Text that callers set.</summary>
    [Parameter] public string Text { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Value that callers set.</summary>
    [Parameter] public string Value { get; set; }
    /// <summary>The Width that callers set.</summary>
    [Parameter] public int? Width { get; set; }

    /// <inheritdoc />
    protected override void OnParametersSet() => _expanded = Expanded || (InitiallyExpanded && !_seen);

    private bool _seen;

    private async Task Toggle()
    {
        if (Disabled) return;
        _seen = true;
        _expanded = !_expanded;
        await ExpandedChanged.InvokeAsync(_expanded);
        await SelectedChanged.InvokeAsync(true);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", string.IsNullOrEmpty(Class) ? "sx-nav-menu-group" : $"sx-nav-menu-group {Class}");
        builder.AddAttribute(2, "style", Style);
        builder.AddAttribute(3, "id", Id);
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "sx-nav-menu-group-header");
        builder.OpenElement(6, "button");
        builder.AddAttribute(7, "class", "sx-nav-menu-group-toggle");
        builder.AddAttribute(8, "aria-expanded", _expanded ? "true" : "false");
        builder.AddAttribute(9, "disabled", Disabled);
        builder.AddAttribute(10, "onclick", EventCallback.Factory.Create(this, Toggle));
        builder.AddContent(11, (_expanded ? "▾ " : "▸ ") + (Text ?? Title));
        builder.CloseElement();
        builder.AddContent(12, HeaderActions);
        builder.CloseElement();
        if (_expanded)
        {
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "sx-nav-menu-group-items");
            builder.AddContent(15, ChildContent);
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
