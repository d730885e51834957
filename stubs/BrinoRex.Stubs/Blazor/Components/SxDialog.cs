/*
 * Stand-in for the library's SxDialog component: while Visible (or Open) it shows a role="dialog"
 * box (over a backdrop when Modal) with its title, a dismiss button, its content and a footer (the
 * caller's Footer, else buttons for PrimaryAction and SecondaryAction). The dismiss button and the
 * action buttons close it, raising VisibleChanged and OpenChanged with false.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxDialog.
/// </summary>
public partial class SxDialog : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-dialog";

    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Footer that callers set.</summary>
    [Parameter] public RenderFragment Footer { get; set; }
    /// <summary>The Height that callers set.</summary>
    [Parameter] public string Height { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Modal that callers set.</summary>
    [Parameter] public bool Modal { get; set; } = true;
    /// <summary>The Open that callers set.</summary>
    [Parameter] public bool Open { get; set; }
    /// <summary>The OpenChanged that callers set.</summary>
    [Parameter] public EventCallback<bool> OpenChanged { get; set; }
    /// <summary>The PrimaryAction that callers set.</summary>
    [Parameter] public string PrimaryAction { get; set; }
    /// <summary>The SecondaryAction that callers set.</summary>
    [Parameter] public string SecondaryAction { get; set; }
    /// <summary>The ShowDismiss that callers set.</summary>
    [Parameter] public bool ShowDismiss { get; set; } = true;
    /// <summary>The Size that callers set.</summary>
    [Parameter] public ControlSize Size { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The TrapFocus that callers set.</summary>
    [Parameter] public bool TrapFocus { get; set; }
    /// <summary>The Visible that callers set.</summary>
    [Parameter] public bool Visible { get; set; }
    /// <summary>The VisibleChanged that callers set.</summary>
    [Parameter] public EventCallback<bool> VisibleChanged { get; set; }
    /// <summary>The Width that callers set.</summary>
    [Parameter] public string Width { get; set; }

    /// <summary>Whether the dialog is shown now.</summary>
    private bool _shown;

    /// <inheritdoc />
    protected override void OnParametersSet() => _shown = Visible || Open;

    /// <summary>Hides the dialog and tells the caller through both of its callbacks.</summary>
    private async Task CloseAsync()
    {
        _shown = false;
        await VisibleChanged.InvokeAsync(false);
        await OpenChanged.InvokeAsync(false);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!_shown) return;
        if (Modal)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "sx-dialog-backdrop");
            builder.CloseElement();
        }
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", CssClass($"sx-size-{Size.ToString().ToLowerInvariant()}"));
        if (!string.IsNullOrEmpty(Id)) builder.AddAttribute(4, "id", Id);
        builder.AddAttribute(5, "role", "dialog");
        builder.AddAttribute(6, "aria-modal", Modal ? "true" : "false");
        var style = (string.IsNullOrEmpty(Width) ? "" : $"width:{Width};") + Style;
        if (style.Length > 0) builder.AddAttribute(7, "style", style);

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "sx-dialog-header");
        builder.OpenElement(10, "h2");
        builder.AddAttribute(10, "class", "sx-dialog-title");
        builder.AddContent(11, Title);
        builder.CloseElement();
        if (ShowDismiss)
        {
            builder.OpenElement(12, "button");
            builder.AddAttribute(13, "type", "button");
            builder.AddAttribute(14, "class", "sx-dialog-dismiss");
            builder.AddAttribute(15, "aria-label", "Close");
            builder.AddAttribute(16, "onclick", EventCallback.Factory.Create(this, CloseAsync));
            builder.AddContent(17, "×");
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(18, "div");
        builder.AddAttribute(19, "class", "sx-dialog-body");
        if (!string.IsNullOrEmpty(Height)) builder.AddAttribute(20, "style", $"max-height:{Height};overflow:auto;");
        builder.AddContent(21, ChildContent);
        builder.CloseElement();

        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "sx-dialog-footer");
        if (Footer is not null) builder.AddContent(24, Footer);
        else
        {
            AddAction(builder, 25, SecondaryAction, "sx-dialog-secondary");
            AddAction(builder, 26, PrimaryAction, "sx-dialog-primary");
        }
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>Adds an action button that closes the dialog, when it has a text.</summary>
    private void AddAction(RenderTreeBuilder builder, int sequence, string? text, string cssClass)
    {
        if (!string.IsNullOrEmpty(text)) SxPlainMarkup.Button(builder, sequence, cssClass, text, EventCallback.Factory.Create(this, CloseAsync));
    }
}
