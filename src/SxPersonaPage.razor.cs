/*
 * Renders a workbench page for the SxPersona component: a title header, then a playground that
 * shows fixed sample scenarios next to a live preview driven by editable fields. OnInitialized
 * seeds the property inspector from the private fields and builds the first code snippet. Each
 * inspector edit arrives in HandleUpdate, which writes one field and rebuilds the snippets. The
 * update callback is bound to this component, so Blazor re-renders it afterwards: BuildRenderTree
 * passes the new snippet strings, and RenderBlazor reads the new field values. The fields are the
 * shared state between the inspector, the live preview and the generated markup.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using System.Collections.Generic;
using System.Linq;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxPersona")]
public class SxPersonaPage : ComponentBase
{
    /// <summary>
    /// Editable state for the live preview. Each field is read by RenderBlazor and UpdateSnippets
    /// and written by HandleUpdate. An empty string means UpdateSnippets leaves the matching
    /// attribute out of the generated code.
    /// </summary>
    private string _name = "Annie Lindqvist";
    private string _image = "https://fabricweb.azureedge.net/fabric-website/assets/images/avatar/AnnieLindqvist.png";
    private string _secondaryText = "Software Engineer";
    private string _tertiaryText = "In a meeting";
    private string _imageAlt = "Persona image";
    /// <summary>
    /// Held as text rather than a number because the inspector edits it as a Text property, and
    /// this string is what gets handed to SxPersona.
    /// </summary>
    private string _imageSize = "40";
    private string _color = "";
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    /// <summary>
    /// Unlike an empty string field, the status always reaches the preview. Only the generated
    /// snippet drops it, and only when it is Offline.
    /// </summary>
    private PresenceStatus _status = PresenceStatus.Available;

    /// <summary>
    /// Filled in OnInitialized. The item Values are copied from the fields once there, and
    /// HandleUpdate changes only the fields, not these items.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    
    /// <summary>
    /// Outputs of UpdateSnippets, handed to the playground on each render. They stay empty until
    /// OnInitialized runs it.
    /// </summary>
    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    /// <summary>
    /// Language tag sent with _currentCode. Nothing in this class changes it.
    /// </summary>
    private string _codeLang = "razor";

    /// <summary>
    /// The verbatim literal starts with a line break, so Trim is what makes the snippet begin at
    /// the opening tag. Inner line breaks, as in _statusCode, are kept.
    /// </summary>
    private readonly string _basicCode = @"
<SxPersona Name=""John Doe"" SecondaryText=""Software Engineer"" Status=""PresenceStatus.Busy"" />".Trim();

    private readonly string _statusCode = @"
<SxPersona Name=""Busy"" Status=""PresenceStatus.Busy"" />
<SxPersona Name=""Away"" Status=""PresenceStatus.Away"" />".Trim();

    /// <summary>
    /// The tree is built by hand, so sequence numbers restart at 0 inside each nested
    /// RenderFragment lambda. They only need to be fixed and increasing within one builder so the
    /// diff can match frames between renders. The second section continues at 4 after the first
    /// used 0 to 3.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxSection>(0);
        builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(header =>
        {
            header.OpenComponent<SxPageBox>(0);
            header.AddComponentParameter(1, "PaddingSize", ControlSize.Small);
            header.AddAttribute(2, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxTypography>(0);
                box.AddComponentParameter(1, "Variant", TypographyVariant.Title1);
                box.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(0, "SxPersona (人物卡片)")));
                box.CloseComponent();

                box.OpenComponent<SxTypography>(3);
                box.AddComponentParameter(4, "Variant", TypographyVariant.Subtitle2);
                box.AddAttribute(5, "ChildContent", (RenderFragment)(text => text.AddContent(0, "展示头像与用户信息的综合组件。")));
                box.CloseComponent();
            }));
            header.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "Fill", true);
            section.AddComponentParameter(2, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(3, "EnableSafeArea", false);
            section.AddAttribute(4, "ChildContent", (RenderFragment)(box =>
            {
                // Everything the playground shows comes in through these parameters. The three
                // strings are the field values at this render, so a change made by HandleUpdate
                // reaches the playground on the following render.
                box.OpenComponent<SxComponentPlayground>(0);
                box.AddComponentParameter(1, "ComponentName", "SxPersona");
                // RenderShowcase and RenderBlazor are properties, so each render hands over new
                // delegates. Those delegates read the fields when the playground invokes them.
                box.AddComponentParameter(2, "Showcase", RenderShowcase);
                box.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(5, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(6, "CurrentCode", _currentCode);
                box.AddComponentParameter(7, "CodeLanguage", _codeLang);
                box.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this as receiver makes Blazor re-render this page
                // after HandleUpdate returns. That re-render is what pushes the rebuilt snippet
                // and preview out.
                box.AddComponentParameter(9, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render, so the inspector groups and _currentCode are ready when
    /// BuildRenderTree first reads them.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                // Each property Id must match a case label in HandleUpdate, and an Id with no
                // case, such as additionalAttributes, changes nothing. The status item offers
                // every PresenceStatus name from Enum.GetNames, so any choice made there parses
                // back in HandleUpdate.
                Title = "基本信息",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "name", Label = "姓名 (Name)", Type = SxPropertyInspector.PropertyType.Text, Value = _name },
                    new() { Id = "image", Label = "头像地址 (Image)", Type = SxPropertyInspector.PropertyType.Text, Value = _image },
                    new() { Id = "imageAlt", Label = "图片描述 (ImageAlt)", Type = SxPropertyInspector.PropertyType.Text, Value = _imageAlt },
                    new() { Id = "imageSize", Label = "头像尺寸 (ImageSize)", Type = SxPropertyInspector.PropertyType.Text, Value = _imageSize },
                    new() { Id = "secondary", Label = "次级文本 (SecondaryText)", Type = SxPropertyInspector.PropertyType.Text, Value = _secondaryText },
                    new() { Id = "tertiary", Label = "三级文本 (TertiaryText)", Type = SxPropertyInspector.PropertyType.Text, Value = _tertiaryText },
                    new() { Id = "status", Label = "在线状态 (Status)", Type = SxPropertyInspector.PropertyType.Dropdown, Value = _status.ToString(), Options = Enum.GetNames<PresenceStatus>().ToList() },
                    new() { Id = "color", Label = "文本颜色 (Color)", Type = SxPropertyInspector.PropertyType.Text, Value = _color }
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _id },
                    new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class },
                    new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style },
                    new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };

        // Without this call the code pane would show an empty string until the first edit.
        UpdateSnippets();
    }

    /// <summary>
    /// Maps one inspector edit onto one field, then regenerates the snippets whatever the Id was. A
    /// null Value becomes an empty string, which UpdateSnippets treats as leaving that attribute
    /// out.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch(args.Id)
        {
            case "name": _name = args.Value?.ToString() ?? ""; break;
            case "image": _image = args.Value?.ToString() ?? ""; break;
            case "imageAlt": _imageAlt = args.Value?.ToString() ?? ""; break;
            case "imageSize": _imageSize = args.Value?.ToString() ?? ""; break;
            case "secondary": _secondaryText = args.Value?.ToString() ?? ""; break;
            case "tertiary": _tertiaryText = args.Value?.ToString() ?? ""; break;
            // A null value falls back to Available. A string that is not a PresenceStatus name
            // makes Enum.Parse throw ArgumentException, and this overload matches names
            // case-sensitively.
            case "status": _status = Enum.Parse<PresenceStatus>(args.Value?.ToString() ?? "Available"); break;
            case "color": _color = args.Value?.ToString() ?? ""; break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// Live preview that wraps one SxPersona in a div with the preview class. It passes all twelve
    /// edited fields, empty ones included, so the preview reflects the current state even where the
    /// snippet omits an attribute.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sx-persona-preview");
        __builder.OpenComponent<SxPersona>(2);
        __builder.AddComponentParameter(3, "Name", _name);
        __builder.AddComponentParameter(4, "Image", _image);
        __builder.AddComponentParameter(5, "ImageAlt", _imageAlt);
        __builder.AddComponentParameter(6, "ImageSize", _imageSize);
        __builder.AddComponentParameter(7, "SecondaryText", _secondaryText);
        __builder.AddComponentParameter(8, "TertiaryText", _tertiaryText);
        __builder.AddComponentParameter(9, "Status", _status);
        __builder.AddComponentParameter(10, "Color", _color);
        __builder.AddComponentParameter(11, "Id", _id);
        __builder.AddComponentParameter(12, "Class", _class);
        __builder.AddComponentParameter(13, "Style", _style);
        __builder.AddComponentParameter(14, "Title", _title);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Fixed examples that ignore the editable fields: two scenario groups, each pairing a rendered
    /// effect with the code string shown beside it.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Medium);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(0);
            stack.AddComponentParameter(1, "Title", "基础展示");
            stack.AddComponentParameter(2, "Effect", RenderBasic);
            stack.AddComponentParameter(3, "Code", _basicCode);
            stack.AddComponentParameter(4, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(5);
            stack.AddComponentParameter(6, "Title", "多状态展示");
            stack.AddComponentParameter(7, "Effect", RenderStatuses);
            stack.AddComponentParameter(8, "Code", _statusCode);
            stack.AddComponentParameter(9, "Language", "razor");
            stack.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Matches _basicCode, with the same name, secondary text and Busy status.
    /// </summary>
    private RenderFragment RenderBasic => __builder =>
    {
        __builder.OpenComponent<SxPersona>(0);
        __builder.AddComponentParameter(1, "Name", "John Doe");
        __builder.AddComponentParameter(2, "SecondaryText", "Software Engineer");
        __builder.AddComponentParameter(3, "Status", PresenceStatus.Busy);
        __builder.CloseComponent();
    };

    /// <summary>
    /// Stacks three personas, one for each of Available, Busy and Away.
    /// </summary>
    private RenderFragment RenderStatuses => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.XSmall);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxPersona>(0);
            stack.AddComponentParameter(1, "Name", "Available");
            stack.AddComponentParameter(2, "Status", PresenceStatus.Available);
            stack.CloseComponent();

            stack.OpenComponent<SxPersona>(3);
            stack.AddComponentParameter(4, "Name", "Busy");
            stack.AddComponentParameter(5, "Status", PresenceStatus.Busy);
            stack.CloseComponent();

            stack.OpenComponent<SxPersona>(6);
            stack.AddComponentParameter(7, "Name", "Away");
            stack.AddComponentParameter(8, "Status", PresenceStatus.Away);
            stack.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Rebuilds the code pane text from the fields. Each attribute piece is either empty or starts
    /// with a space, so joining them gives single spaces between attributes. For example, with only
    /// Name "Jo" and Status Busy set, the result is &lt;SxPersona Name="Jo"
    /// Status="PresenceStatus.Busy" /&gt;; with every string empty and Offline, it is &lt;SxPersona
    /// /&gt;.
    /// </summary>
    private void UpdateSnippets()
    {
        var nameStr = string.IsNullOrEmpty(_name) ? "" : $" Name=\"{_name}\"";
        var imgStr = string.IsNullOrEmpty(_image) ? "" : $" Image=\"{_image}\"";
        var imgAltStr = string.IsNullOrEmpty(_imageAlt) ? "" : $" ImageAlt=\"{_imageAlt}\"";
        var imgSizeStr = string.IsNullOrEmpty(_imageSize) ? "" : $" ImageSize=\"{_imageSize}\"";
        var secStr = string.IsNullOrEmpty(_secondaryText) ? "" : $" SecondaryText=\"{_secondaryText}\"";
        var terStr = string.IsNullOrEmpty(_tertiaryText) ? "" : $" TertiaryText=\"{_tertiaryText}\"";
        // Status is the one attribute tested against a value rather than for emptiness. Offline is
        // left out, and any other value is written with its enum name, so Away gives
        // Status="PresenceStatus.Away".
        var stsStr = _status != PresenceStatus.Offline ? $" Status=\"PresenceStatus.{_status}\"" : "";
        var colStr = string.IsNullOrEmpty(_color) ? "" : $" Color=\"{_color}\"";
        var idStr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classStr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleStr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleStr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // Attribute order is fixed by this template and does not depend on the order in which
        // edits arrived.
        _currentCode = $"<SxPersona{nameStr}{imgStr}{imgAltStr}{imgSizeStr}{secStr}{terStr}{stsStr}{colStr}{idStr}{classStr}{styleStr}{titleStr} />";
        // These two are constant text, set here along with _currentCode.
        _htmlSnippet = "<!-- HTML preview not available for SxPersona -->";
        _configSnippet = "No additional config preview.";
    }
}
