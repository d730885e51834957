/*
 * Supplies the data and lifecycle for the admin activity page. Initialization subscribes to the
 * current user's Changed event and fills a fixed list of eight activity items. The handler
 * re-renders the page when the user changes, Refresh rebuilds the list, and Dispose removes the
 * subscription.
 */
using Microsoft.AspNetCore.Components;
using BrinoRex.Blazor.Components.Identity;
using BrinoRex.Blazor.Components;
using BrinoRex.Core.Identity;

namespace BrinoRex.Workbench.Pages.Admin;

public partial class AdminActivityPage : IDisposable
{
    private string _searchText = "";
    private string _selectedType = "all";
    private List<ActivityItem> _activities = new();

    [Inject]
    private ICurrentUser CurrentUser { get; set; } = default!;

    protected override void OnInitialized()
    {
        // Subscribing here depends on the matching removal in Dispose, or the event keeps holding
        // this component's handler.
        CurrentUser.Changed += OnUserChanged;
        LoadActivities();
    }

    private void OnUserChanged()
    {
        // InvokeAsync moves the re-render onto the component's dispatcher, and the returned task
        // is discarded so the handler stays synchronous.
        _ = InvokeAsync(StateHasChanged);
    }

    private void LoadActivities()
    {
        // A new list replaces the old one on each call, so Refresh always yields these same eight
        // items in this order.
        _activities = new List<ActivityItem>
        {
            new("user-plus", "neutral", "New user registered: guest@example.com", "2 hours ago", "System", "User"),
            new("check", "success", "Server health check completed", "4 hours ago", "System", "System"),
            new("shield-check", "info", "Security scan completed - no issues found", "1 day ago", "System", "Security"),
            new("user-pen", "warning", "User role updated: john@example.com", "2 days ago", "Admin", "User"),
            new("triangle-exclamation", "danger", "Failed login attempt detected", "3 days ago", "System", "Security"),
            new("server", "info", "New server added to cluster", "4 days ago", "Admin", "System"),
            new("user-lock", "warning", "Account locked: suspicious@example.com", "5 days ago", "System", "Security"),
            new("database", "success", "Database backup completed successfully", "1 week ago", "System", "System"),
        };
    }

    private void RefreshActivities()
    {
        LoadActivities();
        StateHasChanged();
    }

    public void Dispose()
    {
        CurrentUser.Changed -= OnUserChanged;
    }

    /// <summary>
    /// IconType becomes the activity-icon--{IconType} CSS modifier, and Type is shown as the badge
    /// text.
    /// </summary>
    private record ActivityItem(string Icon, string IconType, string Description, string TimeAgo, string User, string Type);
}
