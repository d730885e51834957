/*
 * Stand-in for the library's SxComponentPlayground component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.App.Components;

/// <summary>
/// Stand-in for SxComponentPlayground.
/// </summary>
public partial class SxComponentPlayground : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-component-playground";

    /// <summary>The BlazorPreview that callers set.</summary>
    [Parameter] public RenderFragment BlazorPreview { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The CodeLanguage that callers set.</summary>
    [Parameter] public string CodeLanguage { get; set; }
    /// <summary>The ComponentName that callers set.</summary>
    [Parameter] public string ComponentName { get; set; }
    /// <summary>The ConfigPreview that callers set.</summary>
    [Parameter] public string ConfigPreview { get; set; }
    /// <summary>The CurrentCode that callers set.</summary>
    [Parameter] public string CurrentCode { get; set; }
    /// <summary>The HtmlPreview that callers set.</summary>
    [Parameter] public string HtmlPreview { get; set; }
    /// <summary>The InspectorGroups that callers set.</summary>
    [Parameter] public List<SxPropertyInspector.PropertyResultGroup> InspectorGroups { get; set; }
    /// <summary>The OnPropertyUpdate that callers set.</summary>
    [Parameter] public EventCallback<SxPropertyInspector.PropertyUpdateArgs> OnPropertyUpdate { get; set; }
    /// <summary>The Showcase that callers set.</summary>
    [Parameter] public RenderFragment Showcase { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
}
