/*
 * Stand-in for the library's SxTemplateColumn component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxTemplateColumn.
/// </summary>
public partial class SxTemplateColumn<TGridItem> : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-template-column";

    /// <summary>The Align that callers set.</summary>
    [Parameter] public DataGridAlign Align { get; set; }
    /// <summary>The CellClass that callers set.</summary>
    [Parameter] public string CellClass { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment<TGridItem> ChildContent { get; set; }
    /// <summary>The ColumnOptions that callers set.</summary>
    [Parameter] public RenderFragment ColumnOptions { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Width that callers set.</summary>
    [Parameter] public string Width { get; set; }
}
