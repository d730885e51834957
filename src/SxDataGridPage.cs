/*
 * Serves the /components/SxDataGrid route by rendering SxComponentDetail with fixed names and a
 * Draft status. It also passes a Showcase fragment that draws a placeholder block with an icon, a
 * heading and a note.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxDataGrid")]
public class SxDataGridPage : ComponentBase
{
    /// <summary>
    /// Sequence numbers 0 to 17 are literal and unique across this method, nested fragments
    /// included, so the Blazor diff can match frames between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxComponentDetail>(0);
        __builder.AddComponentParameter(1, "ComponentName", "SxDataGrid");
        __builder.AddComponentParameter(2, "EnName", "DataGrid");
        __builder.AddComponentParameter(3, "CnName", "数据表格");
        __builder.AddComponentParameter(4, "Status", "Draft");
        // Showcase goes in as a RenderFragment, so SxComponentDetail decides where and whether it
        // is rendered.
        __builder.AddAttribute(5, "Showcase", (RenderFragment)((RenderTreeBuilder __builder2) =>
        {
            __builder2.OpenElement(6, "div");
            __builder2.AddAttribute(7, "class", "sx-draft-placeholder");
            __builder2.OpenComponent<SxIcon>(8);
            __builder2.AddComponentParameter(9, "Name", "table-list");
            __builder2.AddComponentParameter(10, "Size", IconSize.XxLarge);
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(11, "\n            ");
            __builder2.OpenComponent<SxTypography>(12);
            __builder2.AddComponentParameter(13, "Variant", TypographyVariant.H4);
            __builder2.AddAttribute(14, "ChildContent", (RenderFragment)((__builder3) =>
            {
                __builder3.AddMarkupContent(15, "SxDataGrid (草稿)");
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(16, "\n            ");
            // AddMarkupContent inserts raw HTML, so the p tag becomes a real element instead of
            // escaped text.
            __builder2.AddMarkupContent(17, "<p>该组件正在对齐 Fluent UI v4.13.2 规格开发中。</p>");
            __builder2.CloseElement();
        }));
        // This closes the OpenComponent call at the start of the method. An unbalanced open or
        // close leaves the render tree malformed.
        __builder.CloseComponent();
    }
}
