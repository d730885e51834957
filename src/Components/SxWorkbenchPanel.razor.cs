/*
 * A bottom panel whose height mode (minimized, split or full) is picked with three header buttons.
 * The mode is also a two-way bindable parameter through State and StateChanged.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using BrinoRex.Core;

namespace BrinoRex.Workbench.Components;

public partial class SxWorkbenchPanel : ComponentBase
{
    public enum PanelState
    {
        Minimized,
        Split,
        Full
    }

    [Parameter] public PanelState State { get; set; } = PanelState.Split;
    [Parameter] public EventCallback<PanelState> StateChanged { get; set; }
    [Parameter] public string Title { get; set; } = "Panel";
    [Parameter] public string TitleIcon { get; set; } = "file-lines";
    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter] public string? Class { get; set; }
    [Parameter] public string? Style { get; set; }

    /// <summary>
    /// Assigns State locally before raising StateChanged, so the panel re-renders in the new mode
    /// even when no parent binds the value back.
    /// </summary>
    private async Task SetState(PanelState newState)
    {
        State = newState;
        await StateChanged.InvokeAsync(State);
    }
}
