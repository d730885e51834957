/*
 * Stand-in for the library's SxAdminRoleListConnected component: a heading with the role count and
 * a table of the current identity server's realm roles (name, description, kind).
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Identity.Admin.Models;
using BrinoRex.Identity.Admin.Providers;

namespace BrinoRex.Blazor.Components.Admin;

/// <summary>
/// Stand-in for SxAdminRoleListConnected.
/// </summary>
public class SxAdminRoleListConnected : SxAdminConnectedList
{
    private List<AdminRole> _roles = [];

    /// <summary>The heading above the list.</summary>
    [Parameter] public string? HeaderText { get; set; }

    /// <inheritdoc />
    protected override string CssName => "sx-admin-role-list-connected";

    /// <inheritdoc />
    protected override async Task LoadAsync(IAdminProvider provider) =>
        _roles = (await provider.GetRolesAsync()).OrderBy(r => r.Name).ToList();

    /// <inheritdoc />
    protected override void BuildList(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "h3");
        builder.AddContent(1, $"{HeaderText ?? "Roles"} ({_roles.Count})");
        builder.CloseElement();
        BuildTable(builder, ["Name", "Description", "Kind"], _roles, r => r.Id, r =>
            [r.Name, r.Description, string.Join(", ", new[] { r.IsSystem ? "system" : "custom", r.IsComposite ? "composite" : null }.OfType<string>())]);
    }
}
