/*
 * Code-behind for the user bar showcase page. It subscribes to the current user's Changed event on
 * init and unsubscribes on dispose, so the page re-renders whenever sign-in state changes.
 * Quick-login buttons call LoginAs, which acts only when the injected service is the builtin
 * identity service.
 */
using Microsoft.AspNetCore.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Components.Identity;
using BrinoRex.Core.Identity;
using BrinoRex.Identity;
using BrinoRex.Identity.Builtin;

namespace BrinoRex.Workbench.Pages.Identity;

/// <summary>
/// Page demonstrating the SxIdentityUserBar component.
/// </summary>
[Route("/identity/user-bar")]
[Route("/components/SxIdentityUserBar")]
public partial class UserBarPage : ComponentBase, IDisposable
{
    [Inject] private IIdentityService IdentityService { get; set; } = default!;
    [Inject] private ICurrentUser CurrentUser { get; set; } = default!;

    /// <summary>
    /// Shown as text in the Usage Code card; it is never compiled or run.
    /// </summary>
    private string _usageCode = """
        @inject ICurrentUser CurrentUser

        <SxNavBar Title="My App">
            <Actions>
                @if (CurrentUser.IsAuthenticated)
                {
                    <SxIdentityUserBar ShowQuickSettings="true" />
                }
                else
                {
                    <SxLoginButton Text="Sign In" />
                }
            </Actions>
        </SxNavBar>
        """;

    protected override void OnInitialized()
    {
        CurrentUser.Changed += OnUserChanged;
    }

    /// <summary>
    /// Passed to the nav bar's RightSlot; the sequence numbers 0 and 1 let the renderer diff these
    /// frames.
    /// </summary>
    private RenderFragment RenderNavBarUserBar => __builder =>
    {
        __builder.OpenComponent<SxIdentityUserBar>(0);
        __builder.AddComponentParameter(1, "Compact", true);
        __builder.CloseComponent();
    };

    private void OnUserChanged()
    {
        // InvokeAsync moves the re-render onto the renderer's context, because Changed may fire
        // from another thread.
        InvokeAsync(StateHasChanged);
    }

    private async Task LoginAs(BuiltinUser user)
    {
        if (IdentityService is BuiltinIdentityService builtinService)
        {
            await builtinService.LoginAsAsync(user);
        }
    }

    public void Dispose()
    {
        // Removing the handler stops CurrentUser from keeping this disposed page alive and calling
        // into it.
        CurrentUser.Changed -= OnUserChanged;
    }
}
