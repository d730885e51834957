/*
 * Serves the shared speech-settings view at its own route and passes the injected localizer to it
 * as L.
 */
using Microsoft.AspNetCore.Components;
using BrinoRex.App.Views;
using BrinoRex.Core;

namespace BrinoRex.Workbench.Pages;

[Route("/tts-settings")]
public class TtsSettingsPage : ComponentBase
{
    [Inject]
    private IBrinoRexLocalizer L { get; set; } = null!;

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxTtsSettingsPage>(0);
        __builder.AddComponentParameter(1, "L", L);
        __builder.CloseComponent();
    }
}
