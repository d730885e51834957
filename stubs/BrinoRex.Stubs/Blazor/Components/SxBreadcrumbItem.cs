/*
 * Stand-in for the library's SxBreadcrumbItem component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxBreadcrumbItem.
/// </summary>
public partial class SxBreadcrumbItem : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-breadcrumb-item";

    /// <summary>The Href that callers set.</summary>
    [Parameter] public object? Href { get; set; }
}
