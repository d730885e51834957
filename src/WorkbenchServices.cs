/*
 * Registers every service the workbench's pages, layouts and components inject. Program.cs calls
 * it for the running app, and the tests call it so that pages render with the same services.
 */
using System.Text.Json;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using BrinoRex.Core;

namespace BrinoRex.Workbench;

/// <summary>
/// The workbench's service registrations, shared by the app's start and its tests.
/// </summary>
public static class WorkbenchServices
{
    /// <summary>
    /// Adds the services the workbench needs; <paramref name="baseAddress"/> is the app's own origin.
    /// </summary>
    public static IServiceCollection AddWorkbenchServices(this IServiceCollection services, IConfiguration configuration, string baseAddress)
    {
        services.AddScoped(_ => new HttpClient { BaseAddress = new Uri(baseAddress) });

        // Shell, theme and language.
        services.AddScoped<BrinoRex.Blazor.Services.SxErrorService>();
        services.AddScoped<BrinoRex.Workbench.Services.ColorPreviewState>();
        services.AddScoped<IThemeState, ThemeState>();
        services.AddScoped<ILocaleState>(_ => new LocaleState());
        services.AddScoped<IBrinoRexLocalizer>(sp => new BrinoRexLocalizer(sp.GetRequiredService<ILocaleState>(), LoadStrings()));

        // Component playground and docs.
        services.AddSingleton<BrinoRex.Blazor.Components.ISxDocService, BrinoRex.Workbench.Services.DocService>();

        // Navigation, overlays, layout and lists.
        services.AddScoped<BrinoRex.Blazor.Services.ISxToastService, BrinoRex.Blazor.Services.SxToastService>();

        // Identity: the built-in demo users by default, OpenID Connect when the settings choose it.
        var identity = new BrinoRex.Identity.IdentityOptions();
        configuration.GetSection("Identity").Bind(identity);
        services.AddSingleton(identity);
        services.AddScoped<BrinoRex.Core.Identity.CurrentUser>();
        services.AddScoped<BrinoRex.Core.Identity.ICurrentUser>(sp => sp.GetRequiredService<BrinoRex.Core.Identity.CurrentUser>());
        services.AddScoped<BrinoRex.Core.Identity.ITenantContext, BrinoRex.Core.Identity.TenantContext>();
        services.AddScoped<BrinoRex.Identity.IIdentityService>(sp => identity.Mode == BrinoRex.Identity.AuthenticationMode.Builtin
            ? sp.GetRequiredService<BrinoRex.Identity.Builtin.BuiltinIdentityService>()
            : ActivatorUtilities.CreateInstance<BrinoRex.Identity.OidcIdentityService>(sp));
        services.AddScoped<BrinoRex.Identity.SharedProfileStore>();
        services.AddScoped<BrinoRex.Identity.ISharedProfileService, BrinoRex.Identity.SharedProfileService>();
        services.AddScoped<BrinoRex.Identity.Admin.ISharedProfileAdminService, BrinoRex.Identity.Admin.SharedProfileAdminService>();
        services.AddScoped<BrinoRex.Identity.Preferences.UserPreferencesService>();
        services.AddScoped<BrinoRex.Identity.Preferences.IUserPreferencesService>(sp => sp.GetRequiredService<BrinoRex.Identity.Preferences.UserPreferencesService>());
        services.AddOidcAuthentication(options =>
        {
            options.ProviderOptions.Authority = identity.OpenIdConnect?.Authority;
            options.ProviderOptions.ClientId = identity.OpenIdConnect?.ClientId;
            options.ProviderOptions.ResponseType = "code";
        });

        // Admin: the configured servers and in-memory stand-ins for the Keycloak and data servers.
        var admin = new BrinoRex.Identity.Admin.AdminSettings();
        configuration.GetSection("Admin").Bind(admin);
        services.AddSingleton(admin);
        services.AddScoped<BrinoRex.Identity.Admin.Services.IAdminConfigStorage, BrinoRex.Identity.Admin.Services.AdminConfigStorage>();
        services.AddScoped<BrinoRex.Identity.Admin.Services.AdminContextService>();
        services.AddScoped<BrinoRex.Identity.Admin.Providers.KeycloakRealmStore>();
        // Each built-in sign-in opens a session in the realm, as signing in at the Keycloak server would.
        services.AddScoped(sp =>
        {
            var builtin = ActivatorUtilities.CreateInstance<BrinoRex.Identity.Builtin.BuiltinIdentityService>(sp);
            builtin.SignedIn += user => sp.GetRequiredService<BrinoRex.Identity.Admin.Providers.KeycloakRealmStore>().OpenSession(user);
            return builtin;
        });
        services.AddScoped<BrinoRex.Identity.Admin.Providers.IAdminProviderFactory, BrinoRex.Identity.Admin.Providers.AdminProviderFactory>();
        services.AddScoped<BrinoRex.Identity.Admin.Services.DataServerAdminService>();
        services.AddScoped<BrinoRex.Identity.Admin.Services.IDataServerAdminService>(sp => sp.GetRequiredService<BrinoRex.Identity.Admin.Services.DataServerAdminService>());
        services.AddScoped<BrinoRex.Identity.Admin.Services.ServerConnectionTester>();

        return services;
    }

    /// <summary>
    /// Reads the UI strings (culture, key, text) shipped with the workbench as an embedded data file.
    /// </summary>
    private static Dictionary<string, Dictionary<string, string>> LoadStrings()
    {
        using var stream = typeof(WorkbenchServices).Assembly.GetManifestResourceStream("BrinoRex.Workbench.strings.json");
        return stream is null ? new() : JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(stream) ?? new();
    }
}
