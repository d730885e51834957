/*
 * Stand-in for a shared part of the library's connected admin lists (users, roles, clients): each loads through
 * the provider of the admin context's current server, loads again when the context changes, and
 * says so plainly when there is no server, no provider or the server fails.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Identity.Admin.Providers;
using BrinoRex.Identity.Admin.Services;

namespace BrinoRex.Blazor.Components.Admin;

/// <summary>A list that loads through the admin context's provider.</summary>
public abstract class SxAdminConnectedList : ComponentBase, IDisposable
{
    /// <summary>The current server and realm.</summary>
    [Inject] protected AdminContextService ContextService { get; set; } = default!;
    /// <summary>Makes the provider for the current server.</summary>
    [Inject] protected IAdminProviderFactory ProviderFactory { get; set; } = default!;

    /// <summary>Whether a load is running.</summary>
    protected bool Loading { get; private set; } = true;
    /// <summary>Why the last load failed, or null.</summary>
    protected string? Error { get; private set; }

    /// <summary>The sx- class of the list's element.</summary>
    protected abstract string CssName { get; }

    /// <summary>Loads the list through the provider.</summary>
    protected abstract Task LoadAsync(IAdminProvider provider);

    /// <summary>Renders the loaded list inside the element.</summary>
    protected abstract void BuildList(RenderTreeBuilder builder);

    /// <inheritdoc />
    protected override async Task OnInitializedAsync()
    {
        ContextService.ContextChanged += OnContextChanged;
        if (!ContextService.IsInitialized) await ContextService.InitializeAsync();
        await ReloadAsync();
    }

    /// <summary>Loads again through the current server's provider.</summary>
    protected async Task ReloadAsync()
    {
        Loading = true;
        Error = null;
        try
        {
            var server = ContextService.CurrentServer;
            if (server is null) Error = "No identity server selected.";
            else if (!ProviderFactory.IsProviderAvailable(server.Type)) Error = $"{server.Name} ({server.Type}) has no admin provider.";
            else await LoadAsync(ProviderFactory.CreateProvider(server));
        }
        catch (Exception ex)
        {
            Error = ex.Message;
        }
        Loading = false;
        StateHasChanged();
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", CssName);
        if (Loading)
        {
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", $"{CssName}-loading");
            builder.AddContent(4, "Loading...");
            builder.CloseElement();
        }
        else if (Error is not null)
        {
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", $"{CssName}-error");
            builder.AddContent(7, Error);
            builder.CloseElement();
        }
        else
        {
            builder.OpenRegion(8);
            BuildList(builder);
            builder.CloseRegion();
        }
        builder.CloseElement();
    }

    /// <summary>Renders a table with the header cells and one row of cells per item.</summary>
    protected static void BuildTable<T>(RenderTreeBuilder builder, string[] headers, IEnumerable<T> items, Func<T, string> key, Func<T, string?[]> cells)
    {
        builder.OpenElement(0, "table");
        builder.OpenElement(1, "thead");
        builder.OpenElement(2, "tr");
        foreach (var header in headers)
        {
            builder.OpenElement(3, "th");
            builder.AddContent(4, header);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(5, "tbody");
        foreach (var item in items)
        {
            builder.OpenElement(6, "tr");
            builder.SetKey(key(item));
            foreach (var cell in cells(item))
            {
                builder.OpenElement(7, "td");
                builder.AddContent(8, cell);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <inheritdoc />
    public void Dispose() => ContextService.ContextChanged -= OnContextChanged;

    private void OnContextChanged() => InvokeAsync(ReloadAsync);
}
