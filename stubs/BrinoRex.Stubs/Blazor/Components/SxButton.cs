/*
 * Stand-in for the library's SxButton: a plain <button> (or an <a> when Href is set) with its
 * icons, its content (or LoadingText while loading) and the attributes callers set. A click
 * raises OnClick; a disabled or loading button raises nothing.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxButton.
/// </summary>
public class SxButton : ComponentBase
{
    /// <summary>Keyboard access key.</summary>
    [Parameter] public string? AccessKey { get; set; }
    /// <summary>An action name carried as data-action.</summary>
    [Parameter] public string? Action { get; set; }
    /// <summary>The button's look.</summary>
    [Parameter] public ButtonAppearance Appearance { get; set; }
    /// <summary>Accessible label.</summary>
    [Parameter] public string? AriaLabel { get; set; }
    /// <summary>Whether the button takes focus on load.</summary>
    [Parameter] public bool Autofocus { get; set; }
    /// <summary>Background colour.</summary>
    [Parameter] public string? BackgroundColor { get; set; }
    /// <summary>The button's content.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>Extra class.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>Text colour.</summary>
    [Parameter] public string? Color { get; set; }
    /// <summary>A disabled button raises nothing.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>Whether the button fills its container's width.</summary>
    [Parameter] public bool Fluid { get; set; }
    /// <summary>Renders the button as a link to this address.</summary>
    [Parameter] public string? Href { get; set; }
    /// <summary>Icon after the content.</summary>
    [Parameter] public string? IconEnd { get; set; }
    /// <summary>Icon before the content.</summary>
    [Parameter] public string? IconStart { get; set; }
    /// <summary>Style of the icons.</summary>
    [Parameter] public IconStyle IconStyle { get; set; }
    /// <summary>Element id.</summary>
    [Parameter] public string? Id { get; set; }
    /// <summary>A loading button shows LoadingText and raises nothing.</summary>
    [Parameter] public bool Loading { get; set; }
    /// <summary>Text shown while loading.</summary>
    [Parameter] public string? LoadingText { get; set; }
    /// <summary>Raised on click.</summary>
    [Parameter] public EventCallback<MouseEventArgs> OnClick { get; set; }
    /// <summary>Marks the button as required (aria-required).</summary>
    [Parameter] public bool Required { get; set; }
    /// <summary>Corner shape.</summary>
    [Parameter] public ButtonShape Shape { get; set; }
    /// <summary>Control size.</summary>
    [Parameter] public ControlSize Size { get; set; }
    /// <summary>Stops the click from reaching the elements around the button.</summary>
    [Parameter] public bool StopPropagation { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>Tab order.</summary>
    [Parameter] public int? TabIndex { get; set; }
    /// <summary>Link target.</summary>
    [Parameter] public string? Target { get; set; }
    /// <summary>Tooltip text.</summary>
    [Parameter] public string? Title { get; set; }
    /// <summary>The button's HTML type.</summary>
    [Parameter] public SxButtonType Type { get; set; }
    /// <summary>The button's value attribute.</summary>
    [Parameter] public string? Value { get; set; }
    /// <summary>The button's variant.</summary>
    [Parameter] public ButtonVariant? Variant { get; set; }

    /// <summary>Raises OnClick unless the button is disabled or loading.</summary>
    private Task ClickAsync(MouseEventArgs e) => Disabled || Loading ? Task.CompletedTask : OnClick.InvokeAsync(e);

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var isLink = !string.IsNullOrEmpty(Href);
        var classes = string.Join(" ", new[]
        {
            "sx-button",
            $"sx-button--{Appearance.ToString().ToLowerInvariant()}",
            $"sx-button--{Size.ToString().ToLowerInvariant()}",
            $"sx-button--{Shape.ToString().ToLowerInvariant()}",
            Fluid ? "sx-button--fluid" : null,
            Loading ? "sx-button--loading" : null,
            Class,
        }.Where(s => !string.IsNullOrEmpty(s)));
        var style = string.Concat(
            string.IsNullOrEmpty(BackgroundColor) ? "" : $"background-color: {BackgroundColor}; ",
            string.IsNullOrEmpty(Color) ? "" : $"color: {Color}; ",
            Fluid ? "width: 100%; " : "",
            Style ?? "").Trim();

        builder.OpenElement(0, isLink ? "a" : "button");
        builder.AddAttribute(1, "class", classes);
        if (style.Length > 0) builder.AddAttribute(2, "style", style);
        if (!string.IsNullOrEmpty(Id)) builder.AddAttribute(3, "id", Id);
        if (isLink)
        {
            builder.AddAttribute(4, "href", Disabled ? null : Href);
            if (!string.IsNullOrEmpty(Target)) builder.AddAttribute(5, "target", Target);
            if (Disabled) builder.AddAttribute(6, "aria-disabled", "true");
        }
        else
        {
            builder.AddAttribute(7, "type", Type.ToString().ToLowerInvariant());
            builder.AddAttribute(8, "disabled", Disabled || Loading);
            if (!string.IsNullOrEmpty(Value)) builder.AddAttribute(9, "value", Value);
            builder.AddAttribute(10, "autofocus", Autofocus);
        }
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(11, "title", Title);
        if (!string.IsNullOrEmpty(AriaLabel)) builder.AddAttribute(12, "aria-label", AriaLabel);
        if (Required) builder.AddAttribute(13, "aria-required", "true");
        if (!string.IsNullOrEmpty(AccessKey)) builder.AddAttribute(14, "accesskey", AccessKey);
        if (TabIndex is int tabIndex) builder.AddAttribute(15, "tabindex", tabIndex);
        if (!string.IsNullOrEmpty(Action)) builder.AddAttribute(16, "data-action", Action);
        builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ClickAsync));
        builder.AddEventStopPropagationAttribute(18, "onclick", StopPropagation);
        AddIcon(builder, 19, IconStart, "sx-button-icon-start");
        if (Loading && !string.IsNullOrEmpty(LoadingText))
        {
            builder.OpenElement(20, "span");
            builder.AddAttribute(21, "class", "sx-button-loading");
            builder.AddContent(22, LoadingText);
            builder.CloseElement();
        }
        else
        {
            builder.AddContent(23, ChildContent);
        }
        AddIcon(builder, 24, IconEnd, "sx-button-icon-end");
        builder.CloseElement();
    }

    /// <summary>Adds one icon of the button, if it has that icon.</summary>
    private void AddIcon(RenderTreeBuilder builder, int sequence, string? name, string cssClass)
    {
        if (string.IsNullOrEmpty(name)) return;
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxIcon>(0);
        builder.AddComponentParameter(1, nameof(SxIcon.Name), name);
        builder.AddComponentParameter(2, nameof(SxIcon.IconStyle), IconStyle);
        builder.AddComponentParameter(3, nameof(SxIcon.Class), cssClass);
        builder.CloseComponent();
        builder.CloseRegion();
    }
}
