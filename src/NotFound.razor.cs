/*
 * Renders a fixed Not Found heading and an apology paragraph under MainLayout at /not-found.
 */
using Microsoft.AspNetCore.Components;
using BrinoRex.Workbench.Layout;

namespace BrinoRex.Workbench.Pages;

[Layout(typeof(MainLayout))]
[Route("/not-found")]
public class NotFound : ComponentBase
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.AddMarkupContent(0, "<h3>Not Found</h3>\n");
        // Sequence 1 keeps this markup frame distinct from the heading when diffing.
        __builder.AddMarkupContent(1, "<p>Sorry, the content you are looking for does not exist.</p>");
    }
}
