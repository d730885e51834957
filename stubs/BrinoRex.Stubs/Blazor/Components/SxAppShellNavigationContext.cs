/*
 * Stand-in for the library's app shell navigation context: what a shell cascades to its pages so
 * they navigate through it. The context navigates with NavigationManager.
 */
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>A navigation asked of the app shell.</summary>
public class SxAppShellNavigateRequest
{
    /// <summary>Where to go.</summary>
    public string Href { get; set; } = "";
    /// <summary>Whether to replace the current history entry.</summary>
    public bool Replace { get; set; }
}

/// <summary>Navigates on behalf of the app shell.</summary>
public class SxAppShellNavigationContext(NavigationManager navigation)
{
    /// <summary>Goes to the request's address.</summary>
    public Task NavigateAsync(SxAppShellNavigateRequest request)
    {
        navigation.NavigateTo(request.Href, replace: request.Replace);
        return Task.CompletedTask;
    }
}
