/*
 * Routes "/ai-settings" to a page that renders only the shared SxAiSettingsPage view. It passes
 * that view the injected localizer as its "L" parameter, so the view needs a parameter with that
 * exact name.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Views;
using BrinoRex.Core;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// Test page for AI settings.
/// </summary>
[Route("/ai-settings")]
public class AiSettingsPage : ComponentBase
{
    /// <summary>
    /// Gets or sets the localizer.
    /// </summary>
    [Inject]
    private IBrinoRexLocalizer L { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxAiSettingsPage>(0);
        builder.AddComponentParameter(1, "L", L);
        builder.CloseComponent();
    }
}
