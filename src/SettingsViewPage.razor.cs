/*
 * Hosts the settings view on its own route and hands it the injected localizer as a parameter, so
 * the view gets its text through that localizer.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Views;
using BrinoRex.Core;

namespace BrinoRex.Workbench.Pages;

[Route("/settings")]
public class SettingsViewPage : ComponentBase
{
    [Inject] private IBrinoRexLocalizer L { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxSettingsView>(0);
        builder.AddComponentParameter(1, "L", L);
        builder.CloseComponent();
    }
}
