/*
 * Holds whether the workbench navigation is collapsed and notifies subscribers through Changed
 * whenever that value flips.
 */
namespace BrinoRex.Workbench.Services;

/// <summary>
/// 跨页面保留的工作台导航状态。
/// </summary>
public sealed class WorkbenchNavState
{
    public bool IsNavCollapsed { get; private set; }

    public event Action? Changed;

    public void ToggleCollapsed()
    {
        SetCollapsed(!IsNavCollapsed);
    }

    public void SetCollapsed(bool value)
    {
        // Setting the current value again raises no event.
        if (IsNavCollapsed == value)
        {
            return;
        }

        IsNavCollapsed = value;
        Changed?.Invoke();
    }
}
