/*
 * Stand-in for the library's SxNavMenuLink: a navigation link to its Href, marked active while the
 * address matches it (whole address or prefix, by Match). A click on an enabled link raises
 * SelectedChanged (true) and still follows the link.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxNavMenuLink.
/// </summary>
public class SxNavMenuLink : ComponentBase, IDisposable
{
    [Inject] private NavigationManager Navigation { get; set; } = default!;

    /// <summary>The AccessKey that callers set.</summary>
    [Parameter] public string AccessKey { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Href that callers set.</summary>
    [Parameter] public string Href { get; set; }
    /// <summary>The IconName that callers set.</summary>
    [Parameter] public string IconName { get; set; }
    /// <summary>The IconStyle that callers set.</summary>
    [Parameter] public IconStyle IconStyle { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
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
    protected override void OnInitialized() => Navigation.LocationChanged += OnLocationChanged;

    private void OnLocationChanged(object? sender, LocationChangedEventArgs e) => InvokeAsync(StateHasChanged);

    /// <inheritdoc />
    public void Dispose() => Navigation.LocationChanged -= OnLocationChanged;

    private bool IsActive()
    {
        if (Href is null) return false;
        var current = "/" + Navigation.ToBaseRelativePath(Navigation.Uri).Split('?', '#')[0];
        var target = "/" + Href.TrimStart('/');
        return Match == NavLinkMatch.All
            ? string.Equals(current.TrimEnd('/'), target.TrimEnd('/'), StringComparison.OrdinalIgnoreCase)
            : current.StartsWith(target, StringComparison.OrdinalIgnoreCase);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var css = "sx-nav-menu-link" + (IsActive() || Selected ? " active" : "") + (string.IsNullOrEmpty(Class) ? "" : " " + Class);
        builder.OpenElement(0, Disabled ? "span" : "a");
        builder.AddAttribute(1, "class", css);
        if (!Disabled) builder.AddAttribute(2, "href", Href);
        builder.AddAttribute(3, "style", Style);
        builder.AddAttribute(4, "id", Id);
        builder.AddAttribute(5, "title", Title);
        if (!Disabled) builder.AddAttribute(10, "onclick", EventCallback.Factory.Create(this, () => SelectedChanged.InvokeAsync(true)));
        builder.OpenElement(6, "span");
        builder.AddAttribute(7, "class", "sx-nav-menu-link-text");
        builder.AddContent(8, Text);
        builder.CloseElement();
        builder.AddContent(9, ChildContent);
        builder.CloseElement();
    }
}
