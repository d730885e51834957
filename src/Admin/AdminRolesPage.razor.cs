/*
 * Loads and shows role counts for the identity server currently held by the admin context service,
 * and only when the user is authenticated and has the "admin" role. On init it subscribes to user
 * and context change events, initializes the context service if needed, then loads the counts.
 * Either event reloads the counts or zeroes them, then asks for a rerender through InvokeAsync.
 * Dispose removes both handlers. _statsLoading decides whether progress rings or numbers are
 * shown.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using BrinoRex.Core.Identity;
using BrinoRex.Blazor.Components;
using BrinoRex.Identity.Admin.Models;
using BrinoRex.Identity.Admin.Providers;
using BrinoRex.Identity.Admin.Services;
using BrinoRex.Workbench.Layout;

namespace BrinoRex.Workbench.Pages.Admin;

[Layout(typeof(AdminLayout))]
[Route("/admin/roles")]
public partial class AdminRolesPage : ComponentBase, IDisposable
{
    private bool _statsLoading = true;
    private AdminServer? _selectedServer;
    private int _totalRoles;
    private int _systemRoles;
    private int _compositeRoles;
    private int _customRoles;

    [Inject]
    private IAdminProviderFactory ProviderFactory { get; set; } = default!;

    [Inject]
    private AdminContextService ContextService { get; set; } = default!;

    [Inject]
    private ICurrentUser CurrentUser { get; set; } = default!;

    protected override async Task OnInitializedAsync()
    {
        // Subscribing before the awaited initialization means changes raised during
        // InitializeAsync still reach the handlers.
        CurrentUser.Changed += OnUserChanged;
        ContextService.ContextChanged += OnContextChanged;

        if (!ContextService.IsInitialized)
        {
            await ContextService.InitializeAsync();
        }

        _selectedServer = ContextService.CurrentServer;

        if (CurrentUser.IsAuthenticated && CurrentUser.Roles.Contains("admin"))
        {
            await LoadStatsAsync();
        }
        else
        {
            _statsLoading = false;
        }
    }

    private async void OnUserChanged()
    {
        if (CurrentUser.IsAuthenticated && CurrentUser.Roles.Contains("admin"))
        {
            await LoadStatsAsync();
        }
        else
        {
            _totalRoles = 0;
            _systemRoles = 0;
            _compositeRoles = 0;
            _customRoles = 0;
            _statsLoading = false;
        }

        await InvokeAsync(StateHasChanged);
    }

    private void OnContextChanged()
    {
        _selectedServer = ContextService.CurrentServer;
        OnUserChanged();
    }

    private async Task LoadStatsAsync()
    {
        // With no server selected, the counts are zeroed and no provider is created.
        if (ContextService.CurrentServer == null)
        {
            _totalRoles = 0;
            _systemRoles = 0;
            _compositeRoles = 0;
            _customRoles = 0;
            _statsLoading = false;
            return;
        }

        // Rendering here shows the progress rings before the remote call is awaited.
        _statsLoading = true;
        await InvokeAsync(StateHasChanged);

        try
        {
            var provider = ProviderFactory.CreateProvider(ContextService.CurrentServer);
            var roles = await provider.GetRolesAsync();
            _totalRoles = roles.Count;
            // The categories can overlap. With 10 roles, 3 system, 2 composite and 1 both, custom
            // is 6, so the cards sum to 11.
            _systemRoles = roles.Count(r => r.IsSystem);
            _compositeRoles = roles.Count(r => r.IsComposite);
            _customRoles = roles.Count(r => !r.IsSystem && !r.IsComposite);
        }
        catch (Exception ex)
        {
            // A failure shows zeros rather than an error message.
            Console.WriteLine($"Failed to load role stats: {ex.Message}");
            _totalRoles = 0;
            _systemRoles = 0;
            _compositeRoles = 0;
            _customRoles = 0;
        }
        finally
        {
            // Clears loading on both success and failure, so the rings never stay visible.
            _statsLoading = false;
            await InvokeAsync(StateHasChanged);
        }
    }

    public void Dispose()
    {
        CurrentUser.Changed -= OnUserChanged;
        ContextService.ContextChanged -= OnContextChanged;
    }
}
