/*
 * Stand-in for the library's SxFileUpload component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxFileUpload.
/// </summary>
public partial class SxFileUpload : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-file-upload";

    /// <summary>The Accept that callers set.</summary>
    [Parameter] public string Accept { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The MaximumFileCount that callers set.</summary>
    [Parameter] public int MaximumFileCount { get; set; }
    /// <summary>The MaximumFileSize that callers set.</summary>
    [Parameter] public long MaximumFileSize { get; set; }
    /// <summary>The Multiple that callers set.</summary>
    [Parameter] public bool Multiple { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
}
