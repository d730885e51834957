/*
 * The test context every test renders in: bUnit with the workbench's own service registrations
 * (the same call Program.cs makes) and a loose JavaScript runtime.
 */
using Bunit;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace BrinoRex.Workbench.Tests;

/// <summary>
/// A bUnit context holding Program's services.
/// </summary>
public abstract class WorkbenchContext : BunitContext
{
    /// <summary>Registers the workbench's services as the app does.</summary>
    protected WorkbenchContext()
    {
        JSInterop.Mode = JSRuntimeMode.Loose;
        var configuration = new ConfigurationBuilder()
            .AddJsonFile(Path.Combine(AppContext.BaseDirectory, "appsettings.json"), optional: true)
            .Build();
        Services.AddWorkbenchServices(configuration, "http://localhost/");
        // bUnit's placeholder authentication state would shadow the OIDC one that /authentication needs.
        Services.AddScoped<AuthenticationStateProvider, RemoteAuthenticationService<RemoteAuthenticationState, RemoteUserAccount, OidcProviderOptions>>();
    }
}
