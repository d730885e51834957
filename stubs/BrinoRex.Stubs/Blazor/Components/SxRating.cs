/*
 * Stand-in for the library's SxRating component: Max star buttons, those up to Value filled;
 * clicking a star raises ValueChanged with its number. Disabled or read-only ratings raise nothing.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxRating.
/// </summary>
public partial class SxRating : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-rating";

    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Icon that callers set: the icon name of a star.</summary>
    [Parameter] public string Icon { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Max that callers set: the number of stars.</summary>
    [Parameter] public int Max { get; set; } = 5;
    /// <summary>The ReadOnly that callers set.</summary>
    [Parameter] public bool ReadOnly { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Value that callers set: the number of filled stars.</summary>
    [Parameter] public int Value { get; set; }
    /// <summary>The ValueChanged that callers set.</summary>
    [Parameter] public EventCallback<int> ValueChanged { get; set; }

    /// <summary>Raises the clicked star's number unless the rating is disabled or read-only.</summary>
    private Task RateAsync(int score)
    {
        if (Disabled || ReadOnly) return Task.CompletedTask;
        Value = score;
        return ValueChanged.InvokeAsync(score);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, Disabled ? "sx-disabled" : null);
        builder.AddAttribute(4, "role", "radiogroup");
        builder.AddAttribute(5, "aria-valuenow", Value);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(6, "title", Title);
        for (var i = 1; i <= Max; i++)
        {
            var score = i;
            builder.OpenElement(7, "button");
            builder.AddAttribute(8, "type", "button");
            builder.AddAttribute(9, "class", score <= Value ? "sx-rating-star sx-filled" : "sx-rating-star");
            builder.AddAttribute(10, "aria-label", score.ToString());
            builder.AddAttribute(11, "disabled", Disabled);
            builder.AddAttribute(12, "onclick", EventCallback.Factory.Create(this, () => RateAsync(score)));
            if (string.IsNullOrEmpty(Icon)) builder.AddContent(13, score <= Value ? "★" : "☆");
            else
            {
                builder.OpenComponent<SxIcon>(14);
                builder.AddComponentParameter(15, "Name", Icon);
                builder.CloseComponent();
            }
            builder.CloseElement();
        }
        builder.OpenElement(16, "span");
        builder.AddAttribute(17, "class", "sx-rating-value");
        builder.AddContent(18, $"{Value}/{Max}");
        builder.CloseElement();
        builder.CloseElement();
    }
}
