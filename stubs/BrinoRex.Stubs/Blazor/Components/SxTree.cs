/*
 * Stand-in for the library's SxTree component: a nested list of SxTreeItemData nodes. A node with
 * children has a toggle button that flips IsExpanded and raises OnExpandedChange; clicking a
 * node's text marks it as the one selected node of the tree and raises OnSelectedChange.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxTree: shows its items as a tree that expands and selects.
/// </summary>
public partial class SxTree : SxStandIn
{
    /// <summary>
    /// One node of the tree: its text, icon, state flags, children and the caller's own data.
    /// </summary>
    public class SxTreeItemData
    {
        /// <summary>The node's identifier.</summary>
        public string? Id { get; set; }
        /// <summary>The text shown for the node.</summary>
        public string? Text { get; set; }
        /// <summary>The name of the icon shown before the text.</summary>
        public string? Icon { get; set; }
        /// <summary>Whether the node's children are shown.</summary>
        public bool IsExpanded { get; set; }
        /// <summary>Whether the node is the selected one.</summary>
        public bool IsSelected { get; set; }
        /// <summary>The child nodes.</summary>
        public List<SxTreeItemData> Children { get; set; } = [];
        /// <summary>Any object the caller keeps with the node.</summary>
        public object? Data { get; set; }
    }

    /// <inheritdoc />
    protected override string CssName => "sx-tree";

    /// <summary>Extra CSS classes of the tree.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>Icon name shown on the toggle of a collapsed node (a plain arrow where null).</summary>
    [Parameter] public string? CollapseIcon { get; set; }
    /// <summary>Icon name shown on the toggle of an expanded node (a plain arrow where null).</summary>
    [Parameter] public string? ExpandIcon { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>Normal indents each level; Flat keeps all levels at the left edge.</summary>
    [Parameter] public TreeIndentMode IndentMode { get; set; } = TreeIndentMode.Normal;
    /// <summary>The CSS width of one level's indent (1.25rem where null).</summary>
    [Parameter] public string IndentWidth { get; set; }
    /// <summary>The root nodes.</summary>
    [Parameter] public List<SxTreeItemData> Items { get; set; }
    /// <summary>Raised with a node after its toggle flipped IsExpanded.</summary>
    [Parameter] public EventCallback<SxTreeItemData> OnExpandedChange { get; set; }
    /// <summary>Raised with a node after it was clicked and became the selected one.</summary>
    [Parameter] public EventCallback<SxTreeItemData> OnSelectedChange { get; set; }
    /// <summary>Whether vertical guide lines join a node's children.</summary>
    [Parameter] public bool ShowGuideLines { get; set; }
    /// <summary>Whether short horizontal lines lead to each node.</summary>
    [Parameter] public bool ShowHorizontalLines { get; set; } = true;
    /// <summary>Inline style of the tree.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The element's title (tooltip).</summary>
    [Parameter] public string Title { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var modifiers = string.Join(" ", new[]
        {
            IndentMode == TreeIndentMode.Flat ? "sx-tree--flat" : null,
            ShowGuideLines ? "sx-tree--guide-lines" : null,
            ShowHorizontalLines ? "sx-tree--horizontal-lines" : null,
        }.Where(s => s is not null));
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, modifiers);
        builder.AddAttribute(4, "role", "tree");
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(5, "title", Title);
        RenderLevel(builder, Items ?? [], 0);
        builder.CloseElement();
    }

    /// <summary>The CSS width of one level's indent.</summary>
    private string Indent => string.IsNullOrEmpty(IndentWidth) ? "1.25rem" : IndentWidth;

    /// <summary>Whether nested levels are drawn with guide lines (which then carry the indent).</summary>
    private bool Guides => ShowGuideLines && IndentMode == TreeIndentMode.Normal;

    /// <summary>Renders one level of nodes, and below each expanded node its children.</summary>
    private void RenderLevel(RenderTreeBuilder builder, List<SxTreeItemData> items, int level)
    {
        builder.OpenElement(10, "ul");
        builder.AddAttribute(11, "class", "sx-tree-group");
        builder.AddAttribute(12, "style", "list-style: none; margin: 0; padding: 0;"
            + (Guides && level > 0
                ? $" margin-left: 0.5rem; padding-left: calc({Indent} - 0.5rem); border-left: 1px solid var(--sx-colorNeutralStroke1, #d1d1d1);"
                : ""));
        foreach (var item in items)
        {
            var hasChildren = item.Children is { Count: > 0 };
            builder.OpenElement(13, "li");
            builder.SetKey(item);
            builder.AddAttribute(14, "class", "sx-tree-item" + (item.IsSelected ? " sx-tree-item--selected" : ""));
            builder.AddAttribute(15, "role", "treeitem");
            builder.AddAttribute(16, "aria-expanded", hasChildren ? item.IsExpanded.ToString().ToLowerInvariant() : null);
            builder.AddAttribute(17, "aria-selected", item.IsSelected.ToString().ToLowerInvariant());
            builder.AddAttribute(18, "data-level", level);

            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "sx-tree-item-row");
            builder.AddAttribute(21, "style", "display: flex; align-items: center; gap: 0.25rem; cursor: pointer; "
                + (item.IsSelected ? "background: var(--sx-colorNeutralBackground1Selected, #ebf3fc); font-weight: 600; " : "")
                + (IndentMode == TreeIndentMode.Flat
                ? $"border-left: {level * 3}px solid var(--sx-colorBrandStroke1, #0f6cbd);"
                : Guides ? "" : $"padding-left: calc({level} * {Indent});"));
            if (hasChildren)
            {
                builder.OpenElement(22, "button");
                builder.AddAttribute(23, "type", "button");
                builder.AddAttribute(24, "class", "sx-tree-toggle");
                builder.AddAttribute(25, "aria-label", item.IsExpanded ? "Collapse" : "Expand");
                builder.AddAttribute(26, "onclick", EventCallback.Factory.Create(this, () => ToggleAsync(item)));
                var icon = item.IsExpanded ? ExpandIcon : CollapseIcon;
                if (icon is null) builder.AddContent(27, item.IsExpanded ? "▾" : "▸");
                else Icon(builder, icon);
                builder.CloseElement();
            }
            if (!string.IsNullOrEmpty(item.Icon))
            {
                builder.OpenElement(28, "span");
                builder.AddAttribute(29, "class", "sx-tree-icon");
                Icon(builder, item.Icon);
                builder.CloseElement();
            }
            builder.OpenElement(30, "span");
            builder.AddAttribute(31, "class", "sx-tree-text");
            builder.AddAttribute(32, "onclick", EventCallback.Factory.Create(this, () => SelectAsync(item)));
            builder.AddContent(33, item.Text);
            builder.CloseElement();
            builder.CloseElement();

            if (hasChildren && item.IsExpanded) RenderLevel(builder, item.Children, level + 1);
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>Renders the named icon.</summary>
    private static void Icon(RenderTreeBuilder builder, string name)
    {
        builder.OpenComponent<SxIcon>(40);
        builder.AddComponentParameter(41, "Name", name);
        builder.CloseComponent();
    }

    /// <summary>Flips a node's expansion and tells the caller.</summary>
    private Task ToggleAsync(SxTreeItemData item)
    {
        item.IsExpanded = !item.IsExpanded;
        return OnExpandedChange.InvokeAsync(item);
    }

    /// <summary>Makes a node the only selected one of this tree and tells the caller.</summary>
    private Task SelectAsync(SxTreeItemData item)
    {
        ClearSelection(Items ?? []);
        item.IsSelected = true;
        return OnSelectedChange.InvokeAsync(item);
    }

    /// <summary>Clears the selected flag of every node below the given ones.</summary>
    private static void ClearSelection(List<SxTreeItemData> items)
    {
        foreach (var item in items)
        {
            item.IsSelected = false;
            ClearSelection(item.Children ?? []);
        }
    }
}
