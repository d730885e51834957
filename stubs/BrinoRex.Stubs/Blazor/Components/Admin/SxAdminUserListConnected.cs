/*
 * Stand-in for the library's SxAdminUserListConnected component: the current identity server's
 * users, a page at a time through the provider, with a search box (applied on Enter or change,
 * back to the first page) and Previous/Next buttons that stay within the pages there are.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using BrinoRex.Identity.Admin.Models;
using BrinoRex.Identity.Admin.Providers;

namespace BrinoRex.Blazor.Components.Admin;

/// <summary>
/// Stand-in for SxAdminUserListConnected.
/// </summary>
public class SxAdminUserListConnected : SxAdminConnectedList
{
    private PagedResult<AdminUser> _result = new();
    private string _search = "";
    private int _page;

    /// <summary>Users per page.</summary>
    [Parameter] public int PageSize { get; set; } = 20;

    /// <inheritdoc />
    protected override string CssName => "sx-admin-user-list-connected";

    /// <inheritdoc />
    protected override async Task LoadAsync(IAdminProvider provider)
    {
        _result = await provider.GetUsersAsync(new UserQuery { Search = _search, Page = _page, PageSize = PageSize });
        _page = _result.Page;
    }

    /// <inheritdoc />
    protected override void BuildList(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "input");
        builder.AddAttribute(1, "type", "search");
        builder.AddAttribute(2, "class", "sx-admin-user-list-search");
        builder.AddAttribute(3, "placeholder", "Search users...");
        builder.AddAttribute(4, "value", _search);
        builder.AddAttribute(5, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => SearchAsync(e.Value?.ToString())));
        builder.AddAttribute(6, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, e => e.Key == "Enter" ? SearchAsync(_search) : Task.CompletedTask));
        builder.AddAttribute(7, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, e => _search = e.Value?.ToString() ?? ""));
        builder.CloseElement();

        BuildTable(builder, ["Username", "Name", "Email", "Roles", "Status"], _result.Items, u => u.Id, u =>
            [u.Username, $"{u.FirstName} {u.LastName}".Trim(), u.Email, string.Join(", ", u.Roles), u.Enabled ? "Enabled" : "Disabled"]);

        var first = _result.Items.Count == 0 ? 0 : _page * _result.PageSize + 1;
        var last = _result.Items.Count == 0 ? 0 : first + _result.Items.Count - 1;
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "sx-admin-user-list-pager");
        BuildPageButton(builder, 12, "Previous", _page > 0, _page - 1);
        builder.OpenElement(13, "span");
        builder.AddAttribute(14, "class", "sx-admin-user-list-summary");
        builder.AddContent(15, $"{first}–{last} of {_result.TotalCount} users");
        builder.CloseElement();
        BuildPageButton(builder, 16, "Next", _page + 1 < _result.TotalPages, _page + 1);
        builder.CloseElement();
    }

    private void BuildPageButton(RenderTreeBuilder builder, int sequence, string text, bool enabled, int page)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "disabled", !enabled);
        if (enabled) builder.AddAttribute(3, "onclick", EventCallback.Factory.Create(this, () => { _page = page; return ReloadAsync(); }));
        builder.AddContent(4, text);
        builder.CloseElement();
        builder.CloseRegion();
    }

    private Task SearchAsync(string? text)
    {
        _search = text ?? "";
        _page = 0;
        return ReloadAsync();
    }
}
