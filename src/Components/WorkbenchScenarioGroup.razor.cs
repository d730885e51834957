/*
 * A card with two tabs: Effect shows the live preview and Code shows its source. The tab ids come
 * from a per-instance id, and the tabs control reports selection changes back through
 * HandleTabChange.
 */
using Microsoft.AspNetCore.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Core;

namespace BrinoRex.Workbench.Components;

public partial class WorkbenchScenarioGroup : ComponentBase
{
    [Parameter] public string Title { get; set; } = "";
    [Parameter] public RenderFragment? Effect { get; set; }
    [Parameter] public string Code { get; set; } = "";
    [Parameter] public string Language { get; set; } = "razor";
    [Parameter] public string ContentPadding { get; set; } = "var(--sx-spacing-md) 0";
    [Parameter] public string MinContentHeight { get; set; } = "6rem";
    [Parameter] public string CodeMaxHeight { get; set; } = "12rem";

    [Parameter] public bool EagerRender { get; set; }

    /// <summary>
    /// A GUID in "N" format, 32 hex digits with no dashes, gives ids such as "&lt;id&gt;-effect"
    /// and "&lt;id&gt;-code", so several cards on one page never share tab ids.
    /// </summary>
    private readonly string _id = Guid.NewGuid().ToString("N");
    private string _activeTabId = "";
    private bool _effectRendered;

    protected override void OnInitialized()
    {
        _activeTabId = _id + "-effect";
        _effectRendered = true;
    }

    private void HandleTabChange(string tabId)
    {
        _activeTabId = tabId;
        if (!_effectRendered && tabId == _id + "-effect")
        {
            _effectRendered = true;
        }
        // Re-renders this card so the newly selected tab shows.
        StateHasChanged();
    }
}
