/*
 * Serves the /authentication/{action} route by rendering RemoteAuthenticatorView and passing the
 * route's action segment through, so that view runs the matching sign-in or sign-out step. It also
 * supplies fixed markup for a failed login, a failed logout and a completed logout, each with a
 * link back to the home page.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;

namespace BrinoRex.Workbench.Pages;

[Route("/authentication/{action}")]
public class Authentication : ComponentBase
{
    [Parameter]
    public string? Action { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<RemoteAuthenticatorView>(0);
        builder.AddComponentParameter(1, "Action", Action);
        // Both failure fragments receive the error message as their argument but render fixed
        // text, so the message itself is never shown.
        builder.AddAttribute(2, "LogInFailed", (RenderFragment<string>)(message => content =>
            content.AddMarkupContent(3, "<div class=\"authentication-message\"><h3>Login Failed</h3>\n            <p>There was an error during the login process. Please try again.</p>\n            <a href=\"/\">Return to Home</a></div>")));
        builder.AddAttribute(4, "LogOutFailed", (RenderFragment<string>)(message => content =>
            content.AddMarkupContent(5, "<div class=\"authentication-message\"><h3>Logout Failed</h3>\n            <p>There was an error during logout. Please try again.</p>\n            <a href=\"/\">Return to Home</a></div>")));
        builder.AddAttribute(6, "LogOutSucceeded", (RenderFragment)(content =>
            content.AddMarkupContent(7, "<div class=\"authentication-message\"><h3>Logged Out</h3>\n            <p>You have been successfully logged out.</p>\n            <a href=\"/\">Return to Home</a></div>")));
        builder.CloseComponent();
    }
}
