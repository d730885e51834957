/*
 * Stand-in for the library's SxEmoji component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxEmoji.
/// </summary>
public partial class SxEmoji : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-emoji";

    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The EmojiStyle that callers set.</summary>
    [Parameter] public EmojiStyle EmojiStyle { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Name that callers set.</summary>
    [Parameter] public string Name { get; set; }
    /// <summary>The Size that callers set.</summary>
    [Parameter] public EmojiSize Size { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
}
