/*
 * Stand-in for the library's SxAdminServerSelector component: a <select> of the configured admin
 * servers (only those of FilterByType when set). Choosing one makes it the admin context's server
 * (which raises ContextChanged) and raises ValueChanged with it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Identity.Admin.Models;
using BrinoRex.Identity.Admin.Services;

namespace BrinoRex.Blazor.Components.Admin;

/// <summary>
/// Stand-in for SxAdminServerSelector.
/// </summary>
public class SxAdminServerSelector : ComponentBase
{
    [Inject] private IAdminConfigStorage ConfigStorage { get; set; } = default!;
    [Inject] private AdminContextService ContextService { get; set; } = default!;

    private List<AdminServer> _servers = [];

    /// <summary>Only servers of this type are listed; null lists all.</summary>
    [Parameter] public ServerType? FilterByType { get; set; }
    /// <summary>The chosen server.</summary>
    [Parameter] public AdminServer? Value { get; set; }
    /// <summary>Raised with the server chosen.</summary>
    [Parameter] public EventCallback<AdminServer> ValueChanged { get; set; }
    /// <summary>The selector's CSS width.</summary>
    [Parameter] public string? Width { get; set; }

    /// <inheritdoc />
    protected override async Task OnInitializedAsync()
    {
        _servers = (await ConfigStorage.GetServersAsync())
            .Where(s => FilterByType is null || s.Type == FilterByType).ToList();
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var selectedId = Value?.Id ?? ContextService.CurrentServer?.Id;
        builder.OpenElement(0, "select");
        builder.AddAttribute(1, "class", "sx-admin-server-selector");
        if (!string.IsNullOrEmpty(Width)) builder.AddAttribute(2, "style", $"width: {Width};");
        builder.AddAttribute(3, "value", selectedId ?? "");
        builder.AddAttribute(4, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnChangeAsync));
        if (_servers.All(s => s.Id != selectedId))
        {
            builder.OpenElement(5, "option");
            builder.AddAttribute(6, "value", "");
            builder.AddContent(7, _servers.Count == 0 ? "No servers configured" : "Select a server...");
            builder.CloseElement();
        }
        foreach (var server in _servers)
        {
            builder.OpenElement(8, "option");
            builder.SetKey(server.Id);
            builder.AddAttribute(9, "value", server.Id);
            builder.AddAttribute(10, "selected", server.Id == selectedId);
            builder.AddContent(11, $"{server.Name} ({server.Type})");
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    private async Task OnChangeAsync(ChangeEventArgs e)
    {
        if (_servers.FirstOrDefault(s => s.Id == e.Value?.ToString()) is not { } server) return;
        ContextService.SetServer(server);
        await ValueChanged.InvokeAsync(server);
    }
}
