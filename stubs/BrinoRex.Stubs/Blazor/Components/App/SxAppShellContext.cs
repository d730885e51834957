/*
 * Stand-in for the library's SxAppShellContext: the state and actions an app shell cascades to
 * the parts inside it (whether the navigation is collapsed, and the shell's actions).
 */
namespace BrinoRex.Blazor.Components.App;

/// <summary>What an app shell shares with the components inside it.</summary>
/// <param name="Collapsed">Whether the navigation is collapsed.</param>
/// <param name="ShowToggle">Whether the collapse toggle shows.</param>
/// <param name="AllowCollapsedHoverFlyout">Whether hovering the collapsed navigation opens it.</param>
/// <param name="EnableSearchShortcut">Whether the search shortcut key is on.</param>
/// <param name="ToggleCollapsed">Collapses or expands the navigation.</param>
/// <param name="SetCollapsed">Sets the collapsed state.</param>
/// <param name="OpenSearchAsync">Opens the search.</param>
/// <param name="CloseSearchAsync">Closes the search.</param>
/// <param name="RefreshNavigationAsync">Rebuilds the navigation.</param>
/// <param name="OpenNotificationsAsync">Opens the notifications.</param>
/// <param name="CloseNotificationsAsync">Closes the notifications.</param>
/// <param name="OpenConnectionAsync">Opens the connection panel.</param>
/// <param name="CloseConnectionAsync">Closes the connection panel.</param>
/// <param name="TriggerPrimaryActionAsync">Runs the shell's primary action.</param>
public record SxAppShellContext(
    bool Collapsed,
    bool ShowToggle,
    bool AllowCollapsedHoverFlyout,
    bool EnableSearchShortcut,
    Action? ToggleCollapsed,
    Action<bool>? SetCollapsed,
    Func<Task>? OpenSearchAsync,
    Func<Task>? CloseSearchAsync,
    Func<Task>? RefreshNavigationAsync,
    Func<Task>? OpenNotificationsAsync,
    Func<Task>? CloseNotificationsAsync,
    Func<Task>? OpenConnectionAsync,
    Func<Task>? CloseConnectionAsync,
    Func<Task>? TriggerPrimaryActionAsync);
