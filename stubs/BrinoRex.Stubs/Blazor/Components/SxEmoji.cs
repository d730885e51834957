/*
 * Stand-in for the library's SxEmoji component: the emoji of a name, as text. Names the stand-in
 * knows become their character; any other name is shown as it is.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxEmoji: an emoji by name.
/// </summary>
public class SxEmoji : SxStandIn
{
    /// <summary>The characters of the emoji names the workbench uses.</summary>
    private static readonly Dictionary<string, string> Characters = new(StringComparer.OrdinalIgnoreCase)
    {
        ["Smile"] = "\U0001F604", ["Heart"] = "\u2764\uFE0F", ["ThumbsUp"] = "\U0001F44D", ["Star"] = "\u2B50", ["Fire"] = "\U0001F525",
    };

    /// <inheritdoc />
    protected override string CssName => "sx-emoji";

    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The emoji's drawing style.</summary>
    [Parameter] public EmojiStyle EmojiStyle { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The emoji's name.</summary>
    [Parameter] public string Name { get; set; }
    /// <summary>The emoji's size.</summary>
    [Parameter] public EmojiSize Size { get; set; }
    /// <summary>Inline CSS.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>Tooltip text.</summary>
    [Parameter] public string Title { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var px = Size switch { EmojiSize.Size48 => 48, EmojiSize.Size64 => 64, _ => 32 };
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", CssClass(SxDisplayParts.Modifier(CssName, EmojiStyle)));
        builder.AddAttribute(2, "style", SxDisplayParts.Style($"font-size: {px}px", Style));
        if (!string.IsNullOrEmpty(Id)) builder.AddAttribute(3, "id", Id);
        builder.AddAttribute(10, "role", "img");
        builder.AddAttribute(11, "aria-label", Name);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(12, "title", Title);
        builder.AddContent(13, Name is not null && Characters.TryGetValue(Name, out var c) ? c : Name);
        builder.CloseElement();
    }
}
