/*
 * Stand-in for the library's SxDialog component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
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
    [Parameter] public bool Modal { get; set; }
    /// <summary>The Open that callers set.</summary>
    [Parameter] public bool Open { get; set; }
    /// <summary>The OpenChanged that callers set.</summary>
    [Parameter] public EventCallback<bool> OpenChanged { get; set; }
    /// <summary>The PrimaryAction that callers set.</summary>
    [Parameter] public string PrimaryAction { get; set; }
    /// <summary>The SecondaryAction that callers set.</summary>
    [Parameter] public string SecondaryAction { get; set; }
    /// <summary>The ShowDismiss that callers set.</summary>
    [Parameter] public bool ShowDismiss { get; set; }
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
}
