/*
 * Keeps obsolete workbench aliases: a preset class that inherits SxComponentPreset unchanged, and
 * an embedding-mode enum superseded by SxRuntimeMode.
 */
using BrinoRex.Blazor.Models;

namespace BrinoRex.Workbench.Models;

/// <summary>Obsolete: use SxComponentPreset from BrinoRex.Core.</summary>
[Obsolete("Use SxComponentPreset from BrinoRex.Core")]
public class ComponentPreset : SxComponentPreset { }

/// <summary>Obsolete: use SxRuntimeMode from BrinoRex.Core.</summary>
[Obsolete("Use SxRuntimeMode from BrinoRex.Core")]
public enum RuntimeMode
{
    /// <summary>Embed as a Blazor component.</summary>
    Blazor,
    /// <summary>Embed as a web component.</summary>
    WebComponent,
    Config
}
