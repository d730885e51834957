/*
 * Stand-in base for the library's components: renders one plain element with the component's
 * sx- class, its Class, Style and Id, the texts and fragments its callers set, and raises OnClick
 * when it is clicked. Stand-ins with their own behaviour override BuildRenderTree.
 */
using System.Reflection;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Plain rendering shared by the stand-in components.
/// </summary>
public abstract class SxStandIn : ComponentBase
{
    /// <summary>Names of text parameters shown as the element's text, in this order.</summary>
    private static readonly string[] TextNames =
        ["Title", "HeaderText", "Heading", "Header", "Label", "Text", "Content", "Message", "Description", "Name", "Value"];

    /// <summary>The sx- class name of the element, such as sx-button.</summary>
    protected abstract string CssName { get; }

    /// <summary>Reads a parameter of this component by name (any case, as Blazor matches them), or null where it has none.</summary>
    protected object? Param(string name) =>
        GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)?.GetValue(this);

    /// <summary>The element's class: the sx- name followed by the caller's Class.</summary>
    protected string CssClass(string? extra = null) =>
        string.Join(" ", new[] { CssName, extra, Param("Class") as string }.Where(s => !string.IsNullOrEmpty(s)));

    /// <summary>Adds the class, style and id attributes to the element just opened.</summary>
    protected void AddCommonAttributes(RenderTreeBuilder builder, string? extraClass = null)
    {
        builder.AddAttribute(1, "class", CssClass(extraClass));
        if (Param("Style") is string style && style.Length > 0) builder.AddAttribute(2, "style", style);
        if (Param("Id") is string id && id.Length > 0) builder.AddAttribute(3, "id", id);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var parameters = GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.IsDefined(typeof(ParameterAttribute))).ToList();
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder);
        if (Param("OnClick") is EventCallback onClick && onClick.HasDelegate)
            builder.AddAttribute(4, "onclick", onClick);
        else if (Param("OnClick") is EventCallback<MouseEventArgs> onMouseClick && onMouseClick.HasDelegate)
            builder.AddAttribute(4, "onclick", onMouseClick);
        builder.OpenRegion(5);
        foreach (var name in TextNames)
        {
            var value = Param(name);
            if (value is null || value is RenderFragment || value is System.Collections.IEnumerable and not string) continue;
            var text = value.ToString();
            if (string.IsNullOrEmpty(text)) continue;
            builder.OpenElement(0, "span");
            builder.AddAttribute(1, "class", $"{CssName}-{name.ToLowerInvariant()}");
            builder.AddContent(2, text);
            builder.CloseElement();
        }
        builder.CloseRegion();
        builder.OpenRegion(6);
        foreach (var p in parameters.Where(p => p.PropertyType == typeof(RenderFragment) && p.Name != "ChildContent"))
        {
            if (p.GetValue(this) is RenderFragment fragment)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", $"{CssName}-{p.Name.ToLowerInvariant()}");
                builder.AddContent(2, fragment);
                builder.CloseElement();
            }
        }
        builder.CloseRegion();
        if (Param("ChildContent") is RenderFragment child) builder.AddContent(7, child);
        builder.CloseElement();
    }
}
