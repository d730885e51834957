/*
 * Stand-in for the library's SxFileUpload component: an InputFile (Accept, Multiple) and the list of
 * chosen files with their sizes. Files beyond MaximumFileCount or larger than MaximumFileSize are
 * listed as refused. A disabled upload takes nothing.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxFileUpload.
/// </summary>
public partial class SxFileUpload : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <summary>The files last chosen, each with the reason it was refused (null when accepted).</summary>
    private readonly List<(IBrowserFile File, string? Refused)> _files = [];

    /// <inheritdoc />
    protected override string CssName => "sx-file-upload";

    /// <summary>The Accept that callers set: the file types offered.</summary>
    [Parameter] public string Accept { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The MaximumFileCount that callers set.</summary>
    [Parameter] public int MaximumFileCount { get; set; } = 10;
    /// <summary>The MaximumFileSize that callers set, in bytes.</summary>
    [Parameter] public long MaximumFileSize { get; set; } = 10 * 1024 * 1024;
    /// <summary>The Multiple that callers set.</summary>
    [Parameter] public bool Multiple { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }

    /// <summary>Sorts the chosen files into accepted and refused.</summary>
    private void OnChange(InputFileChangeEventArgs e)
    {
        if (Disabled) return;
        _files.Clear();
        var limit = Multiple ? MaximumFileCount : 1;
        foreach (var file in e.GetMultipleFiles(int.MaxValue))
        {
            var refused = _files.Count(f => f.Refused is null) >= limit ? "too many files"
                : file.Size > MaximumFileSize ? "too large" : null;
            _files.Add((file, refused));
        }
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, Disabled ? "sx-disabled" : null);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(4, "title", Title);
        builder.OpenComponent<InputFile>(5);
        builder.AddComponentParameter(6, "OnChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, OnChange));
        builder.AddAttribute(7, "accept", Accept);
        builder.AddAttribute(8, "multiple", Multiple);
        builder.AddAttribute(9, "disabled", Disabled);
        builder.CloseComponent();
        builder.OpenElement(10, "ul");
        builder.AddAttribute(11, "class", "sx-file-upload-list");
        foreach (var (file, refused) in _files)
        {
            builder.OpenElement(12, "li");
            builder.AddAttribute(13, "class", refused is null ? "sx-file-upload-item" : "sx-file-upload-item sx-refused");
            builder.AddContent(14, $"{file.Name} ({file.Size:N0} B){(refused is null ? "" : " – " + refused)}");
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    }
}
