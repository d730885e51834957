/*
 * Counts the client applications of the current identity server and realm and exposes the counts,
 * plus a loading flag, to the page markup. Initialization subscribes to user and context changes,
 * makes sure the context service is initialized, and then loads the counts only for an
 * authenticated admin. Both handlers reload the counts or zero them, then request a render.
 * Dispose removes the subscriptions that initialization added.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Layout;
using BrinoRex.Core.Identity;
using BrinoRex.Identity.Admin.Providers;
using BrinoRex.Identity.Admin.Services;
using BrinoRex.Identity.Admin.Models;

namespace BrinoRex.Workbench.Pages.Admin;

/// <summary>
/// Client management page with server selector.
/// </summary>
[Layout(typeof(AdminLayout))]
public partial class AdminClientsPage : ComponentBase, IDisposable
{
    [Inject] private IAdminProviderFactory ProviderFactory { get; set; } = null!;
    [Inject] private AdminContextService ContextService { get; set; } = null!;
    [Inject] private ICurrentUser CurrentUser { get; set; } = null!;

    /// <summary>
    /// Bound to the server selector and copied from ContextService.CurrentServer, but
    /// LoadStatsAsync reads the context service directly, not this field.
    /// </summary>
    private AdminServer? _selectedServer;

    // Client stats
    private int _totalClients = 0;
    private int _activeClients = 0;
    private int _confidentialClients = 0;
    private int _publicClients = 0;
    /// <summary>
    /// Starts true so the first render shows progress rings until initialization settles the state.
    /// </summary>
    private bool _statsLoading = true;

    protected override async Task OnInitializedAsync()
    {
        // Subscribing happens before any await, so changes raised during initialization still
        // reach the handlers.
        CurrentUser.Changed += OnUserChanged;
        ContextService.ContextChanged += OnContextChanged;
        
        if (!ContextService.IsInitialized)
        {
            await ContextService.InitializeAsync();
        }
        _selectedServer = ContextService.CurrentServer;
        
        // Only load clients if user is authenticated and has admin role
        if (CurrentUser.IsAuthenticated && CurrentUser.Roles.Contains("admin"))
        {
            await LoadStatsAsync();
        }
        else
        {
            _statsLoading = false;
        }
    }

    /// <summary>
    /// Declared async void to match the event signature, and repeats the admin check from
    /// initialization.
    /// </summary>
    private async void OnUserChanged()
    {
        if (CurrentUser.IsAuthenticated && CurrentUser.Roles.Contains("admin"))
        {
            await LoadStatsAsync();
        }
        else
        {
            _totalClients = 0;
            _activeClients = 0;
            _confidentialClients = 0;
            _publicClients = 0;
            _statsLoading = false;
        }
        // InvokeAsync is used because the event may be raised outside the renderer's context.
        await InvokeAsync(StateHasChanged);
    }

    private async void OnContextChanged()
    {
        _selectedServer = ContextService.CurrentServer;
        if (CurrentUser.IsAuthenticated && CurrentUser.Roles.Contains("admin"))
        {
            await LoadStatsAsync();
        }
        await InvokeAsync(StateHasChanged);
    }

    private async Task LoadStatsAsync()
    {
        // Only load stats for Keycloak servers
        if (ContextService.CurrentServer == null || ContextService.CurrentServer.Type != ServerType.Keycloak)
        {
            _totalClients = 0;
            _activeClients = 0;
            _confidentialClients = 0;
            _publicClients = 0;
            _statsLoading = false;
            return;
        }

        _statsLoading = true;
        // Renders the progress rings before the fetch awaits.
        await InvokeAsync(StateHasChanged);

        try
        {
            var provider = ProviderFactory.CreateProvider(ContextService.CurrentServer);
            // Any other provider type leaves the counts at their previous values.
            if (provider is KeycloakAdminProvider kcProvider)
            {
                var realm = ContextService.CurrentRealm ?? "master";
                var clients = await kcProvider.GetClientsAsync(realm);

                _totalClients = clients.Count;
                _activeClients = clients.Count(c => c.Enabled);
                // Bearer-only clients fall in neither bucket: with 10 clients, 3 of them public
                // and 2 bearer-only, this gives 5 confidential and 3 public.
                _confidentialClients = clients.Count(c => !c.PublicClient && !c.BearerOnly);
                _publicClients = clients.Count(c => c.PublicClient);
            }
        }
        catch (Exception ex)
        {
            // A failed fetch is logged to the console and all counts read zero.
            Console.WriteLine($"Failed to load client stats: {ex.Message}");
            _totalClients = 0;
            _activeClients = 0;
            _confidentialClients = 0;
            _publicClients = 0;
        }
        finally
        {
            // Runs on both success and failure, so the rings never stay on.
            _statsLoading = false;
            await InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>
    /// Implements IDisposable to unregister from events.
    /// </summary>
    public void Dispose()
    {
        CurrentUser.Changed -= OnUserChanged;
        ContextService.ContextChanged -= OnContextChanged;
    }
}
