/*
 * Code-behind for the tenant switcher demo page. It subscribes to user, tenant and membership
 * change events when the page initializes, re-renders whenever any of them fires, and unsubscribes
 * in Dispose. Its button handlers pass login, logout and tenant switching on to the injected
 * services, while the markup reads those same services directly to draw each card.
 */
#pragma warning disable 1591

namespace BrinoRex.Workbench.Pages.Identity
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Net.Http.Json;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
    using Microsoft.JSInterop;
    using BrinoRex.Blazor.Components;
    using BrinoRex.Blazor.Components.Identity;
    using BrinoRex.App.Components;
    using BrinoRex.Core.Identity;
    using BrinoRex.Identity;
    using BrinoRex.Identity.Builtin;
    
    public partial class TenantSwitcherPage : IDisposable
    {
        [Inject] private ITenantContext TenantContext { get; set; } = default!;
        [Inject] private IIdentityService IdentityService { get; set; } = default!;
        [Inject] private ICurrentUser CurrentUser { get; set; } = default!;

        /// <summary>
        /// Shown verbatim by the Usage Code snippet on the page; the doubled quotes are
        /// verbatim-string escapes and render as single quotes.
        /// </summary>
        private string _usageCode = @"@inject ITenantContext TenantContext

@* Simple dropdown selector *@
<SxTenantSwitcher />

@* Or build custom UI *@
<SxSelect @bind-Value=""_selectedTenant"" Label=""Organization"">
    @foreach (var membership in TenantContext.Memberships)
    {
        <SxSelectItem Value=""@membership.Tenant.TenantId"">
            @membership.Tenant.DisplayName
            @if (membership.IsOwner)
            {
                <SxBadge>Owner</SxBadge>
            }
        </SxSelectItem>
    }
</SxSelect>

@* Check permissions in current tenant *@
@if (TenantContext.HasPermission(""manage:users""))
{
    <ManageUsersButton />
}

@code {
    private string? _selectedTenant;

    private async Task OnTenantChanged(string tenantId)
    {
        await TenantContext.SwitchTenantAsync(tenantId);
    }
}";

        protected override void OnInitialized()
        {
            // Each subscription here has a matching removal in Dispose, and the two lists must
            // stay in step.
            CurrentUser.Changed += OnChanged;
            TenantContext.TenantChanged += OnTenantChanged;
            TenantContext.MembershipsChanged += OnMembershipsChanged;
        }

        private void OnChanged()
        {
            // InvokeAsync queues StateHasChanged on the renderer's dispatcher, whichever context
            // raised the event.
            InvokeAsync(StateHasChanged);
        }

        private void OnTenantChanged(ITenant? _)
        {
            InvokeAsync(StateHasChanged);
        }

        private void OnMembershipsChanged(IReadOnlyList<ITenantMembership> _)
        {
            InvokeAsync(StateHasChanged);
        }

        private async Task LoginAs(BuiltinUser user)
        {
            // Login only works with BuiltinIdentityService; with any other identity service,
            // clicking a demo user does nothing.
            if (IdentityService is BuiltinIdentityService builtin)
            {
                await builtin.LoginAsAsync(user);
            }
        }

        private async Task HandleLogout()
        {
            await IdentityService.LogoutAsync(null);
        }

        private async Task SwitchTenant(string tenantId)
        {
            await TenantContext.SwitchTenantAsync(tenantId);
        }

        public void Dispose()
        {
            // Without these removals, the services keep a reference to the disposed page and go on
            // calling its handlers.
            CurrentUser.Changed -= OnChanged;
            TenantContext.TenantChanged -= OnTenantChanged;
            TenantContext.MembershipsChanged -= OnMembershipsChanged;
        }
    }
}

#pragma warning restore 1591
