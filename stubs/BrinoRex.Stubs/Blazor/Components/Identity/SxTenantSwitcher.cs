/*
 * Stand-in for the library's SxTenantSwitcher component: a drop-down of the signed-in user's
 * organisations with the current one chosen; choosing another switches the tenant context.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Core.Identity;

namespace BrinoRex.Blazor.Components.Identity;

/// <summary>
/// Stand-in for SxTenantSwitcher.
/// </summary>
public partial class SxTenantSwitcher : global::BrinoRex.Blazor.Components.SxStandIn, IDisposable
{
    [Inject] private ITenantContext TenantContext { get; set; } = default!;

    /// <inheritdoc />
    protected override string CssName => "sx-tenant-switcher";

    /// <inheritdoc />
    protected override void OnInitialized()
    {
        TenantContext.TenantChanged += OnTenantChanged;
        TenantContext.MembershipsChanged += OnMembershipsChanged;
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "select");
        AddCommonAttributes(builder);
        builder.AddAttribute(4, "disabled", TenantContext.Memberships.Count == 0);
        builder.AddAttribute(5, "value", TenantContext.CurrentTenantId ?? "");
        builder.AddAttribute(6, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
            e => TenantContext.SwitchTenantAsync(e.Value?.ToString() ?? "")));
        foreach (var membership in TenantContext.Memberships)
        {
            builder.OpenElement(7, "option");
            builder.AddAttribute(8, "value", membership.Tenant.TenantId);
            builder.AddAttribute(9, "selected", membership.Tenant.TenantId == TenantContext.CurrentTenantId);
            builder.AddContent(10, membership.Tenant.DisplayName);
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <inheritdoc />
    public void Dispose()
    {
        TenantContext.TenantChanged -= OnTenantChanged;
        TenantContext.MembershipsChanged -= OnMembershipsChanged;
    }

    private void OnTenantChanged(ITenant? _) => InvokeAsync(StateHasChanged);

    private void OnMembershipsChanged(IReadOnlyList<ITenantMembership> _) => InvokeAsync(StateHasChanged);
}
