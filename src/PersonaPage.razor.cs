/*
 * Builds a gallery page for the SxPersona component by writing the render tree by hand: a page
 * header, then a playground that receives a live preview, two fixed scenarios, a generated markup
 * snippet and the inspector's property groups. OnInitialized fills the inspector groups from the
 * private fields and builds the first snippet. Each inspector edit reaches HandleUpdate, which
 * writes one field and rebuilds the snippet. Blazor then re-renders the page, so the playground
 * gets fresh snippet strings and the preview fragment reads the updated fields.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using BrinoRex.App.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxPersona")]
public class PersonaPage : ComponentBase
{
    /// <summary>
    /// The live preview and the snippet both read these persona fields. An empty string makes
    /// UpdateSnippets leave the attribute out. _imageSize stays text and is passed on without
    /// parsing.
    /// </summary>
    private string _name = "Annie Lindqvist";
    private string _image = "https://fabricweb.azureedge.net/fabric-website/assets/images/avatar/AnnieLindqvist.png";
    private string _secondaryText = "Software Engineer";
    private string _tertiaryText = "In a meeting";
    private string _imageAlt = "Persona image";
    private string _imageSize = "40";
    /// <summary>
    /// Status starts as Available, so the first snippet already has a Status attribute; only None
    /// is left out of the snippet.
    /// </summary>
    private PresenceStatus _status = PresenceStatus.Available;
    private string _color = "";
    
    /// <summary>
    /// The inherited base attributes all start empty, so none of them appear in the snippet until
    /// someone edits them.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Built once in OnInitialized. Each item's Value is a copy of the field at that moment, and
    /// HandleUpdate never writes back into these items.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// UpdateSnippets writes these outputs, and every render passes them to the playground. They
    /// stay empty only until OnInitialized runs.
    /// </summary>
    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _codeLang = "razor";

    /// <summary>
    /// The verbatim literal starts with a newline. Trim removes it, so the displayed code begins
    /// directly with the tag.
    /// </summary>
    private readonly string _basicCode = @"
<SxPersona Name=""John Doe"" SecondaryText=""Software Engineer"" Status=""PresenceStatus.Busy"" />".Trim();

    private readonly string _statusCode = @"
<SxPersona Name=""Busy"" Status=""PresenceStatus.Busy"" />
<SxPersona Name=""Away"" Status=""PresenceStatus.Away"" />".Trim();

    /// <summary>
    /// Every sequence number is a literal that is unique within this class's builder calls, so
    /// Blazor's diff can match frames between renders. Reusing or shuffling numbers changes how
    /// those updates are matched.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxPersona (人物卡片)");
        builder.AddComponentParameter(2, "Description", "展示头像与用户信息的综合组件。");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        // Each nested RenderFragment runs only when its parent component renders its ChildContent.
        // That is why the inner builders are separate lambda parameters.
        builder.AddComponentParameter(7, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(8);
            sectionBuilder.AddComponentParameter(9, "Fill", true);
            sectionBuilder.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            sectionBuilder.AddComponentParameter(11, "EnableSafeArea", false);
            sectionBuilder.AddComponentParameter(12, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxComponentPlayground>(13);
                boxBuilder.AddComponentParameter(14, "ComponentName", "SxPersona");
                boxBuilder.AddComponentParameter(15, "Showcase", RenderShowcase);
                boxBuilder.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // These three strings are read at the moment this page renders, so they reflect
                // the last UpdateSnippets call. The RenderFragment parameters above read the
                // fields later, when the playground runs them.
                boxBuilder.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                boxBuilder.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                boxBuilder.AddComponentParameter(19, "CurrentCode", _currentCode);
                boxBuilder.AddComponentParameter(20, "CodeLanguage", _codeLang);
                boxBuilder.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // The callback is created with this page as its receiver, so Blazor re-renders the
                // page after HandleUpdate returns. That re-render is what pushes the new snippets
                // and field values into the playground.
                boxBuilder.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // The Id strings here must match the cases in HandleUpdate. The Status item offers the
        // PresenceStatus names as options and holds the enum name as its value, which is the form
        // HandleUpdate parses back. AdditionalAttributes is read-only and has no handler case.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                Title = "基本信息",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "name", Label = "姓名 (Name)", Type = SxPropertyInspector.PropertyType.String, Value = _name },
                    new() { Id = "image", Label = "头像地址 (Image)", Type = SxPropertyInspector.PropertyType.String, Value = _image },
                    new() { Id = "imageAlt", Label = "图片描述 (ImageAlt)", Type = SxPropertyInspector.PropertyType.String, Value = _imageAlt },
                    new() { Id = "imageSize", Label = "头像尺寸 (ImageSize)", Type = SxPropertyInspector.PropertyType.String, Value = _imageSize },
                    new() { Id = "secondary", Label = "次级文本 (SecondaryText)", Type = SxPropertyInspector.PropertyType.String, Value = _secondaryText },
                    new() { Id = "tertiary", Label = "三级文本 (TertiaryText)", Type = SxPropertyInspector.PropertyType.String, Value = _tertiaryText },
                    new() { Id = "status", Label = "在线状态 (Status)", Type = SxPropertyInspector.PropertyType.Enum, Value = _status.ToString(), Options = Enum.GetNames<PresenceStatus>().ToList() },
                    new() { Id = "color", Label = "文本颜色 (Color)", Type = SxPropertyInspector.PropertyType.String, Value = _color }
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                    new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                    new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                    new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };
        // Builds the first snippet from the default fields before the first render, so the code
        // pane starts with real markup.
        UpdateSnippets();
    }

    /// <summary>
    /// Routes an inspector edit to one field by its Id. An unknown Id matches no case, and only the
    /// snippet rebuild runs. A null Value becomes an empty string, which then drops that attribute
    /// from the snippet.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "name": _name = args.Value?.ToString() ?? ""; break;
            case "image": _image = args.Value?.ToString() ?? ""; break;
            case "imageAlt": _imageAlt = args.Value?.ToString() ?? ""; break;
            case "imageSize": _imageSize = args.Value?.ToString() ?? ""; break;
            case "secondary": _secondaryText = args.Value?.ToString() ?? ""; break;
            case "tertiary": _tertiaryText = args.Value?.ToString() ?? ""; break;
            // A null value falls back to Available. A string that isn't a PresenceStatus name
            // makes Enum.Parse throw before the snippet is rebuilt.
            case "status": _status = Enum.Parse<PresenceStatus>(args.Value?.ToString() ?? "Available"); break;
            case "color": _color = args.Value?.ToString() ?? ""; break;
            
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // Runs after every edit, even one that changed nothing, so the snippet always matches the
        // fields.
        UpdateSnippets();
    }

    /// <summary>
    /// Each access returns a new fragment that reads the fields when it runs, so the preview always
    /// shows the current state, with Status passed as the enum value.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(23);
        __builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.Padded);
        __builder.AddComponentParameter(25, "ChildContent", (RenderFragment)(artboardBuilder =>
        {
            artboardBuilder.OpenElement(26, "div");
            artboardBuilder.AddAttribute(27, "class", "sx-persona-preview");
            // All twelve parameters are passed on every render, empty ones included. The preview
            // therefore receives "" where the snippet has no attribute at all.
            artboardBuilder.OpenComponent<SxPersona>(29);
            artboardBuilder.AddComponentParameter(30, "Name", _name);
            artboardBuilder.AddComponentParameter(31, "Image", _image);
            artboardBuilder.AddComponentParameter(32, "ImageAlt", _imageAlt);
            artboardBuilder.AddComponentParameter(33, "ImageSize", _imageSize);
            artboardBuilder.AddComponentParameter(34, "SecondaryText", _secondaryText);
            artboardBuilder.AddComponentParameter(35, "TertiaryText", _tertiaryText);
            artboardBuilder.AddComponentParameter(36, "Status", _status);
            artboardBuilder.AddComponentParameter(37, "Color", _color);
            artboardBuilder.AddComponentParameter(38, "Id", _id);
            artboardBuilder.AddComponentParameter(39, "Class", _class);
            artboardBuilder.AddComponentParameter(40, "Style", _style);
            artboardBuilder.AddComponentParameter(41, "Title", _title);
            artboardBuilder.CloseComponent();
            artboardBuilder.CloseElement();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// These two scenarios are fixed. Each one pairs a rendered effect with a code string, and
    /// neither follows the inspector state.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(42);
        __builder.AddComponentParameter(43, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(44, "Gap", ControlSize.Large);
        __builder.AddComponentParameter(45, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(46);
            stackBuilder.AddComponentParameter(47, "Title", "基础展示");
            stackBuilder.AddComponentParameter(48, "Effect", RenderBasic);
            stackBuilder.AddComponentParameter(49, "Code", _basicCode);
            stackBuilder.AddComponentParameter(50, "Language", "razor");
            stackBuilder.CloseComponent();
            // Whitespace markup between the two groups keeps the frame layout a Razor template
            // would produce.
            stackBuilder.AddMarkupContent(51, "\n            ");
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(52);
            stackBuilder.AddComponentParameter(53, "Title", "多状态展示");
            stackBuilder.AddComponentParameter(54, "Effect", RenderStatuses);
            stackBuilder.AddComponentParameter(55, "Code", _statusCode);
            stackBuilder.AddComponentParameter(56, "Language", "razor");
            stackBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Hard-coded values, independent of any field, so this effect looks the same on every render.
    /// </summary>
    private RenderFragment RenderBasic => __builder =>
    {
        __builder.OpenComponent<SxPersona>(57);
        __builder.AddComponentParameter(58, "Name", "John Doe");
        __builder.AddComponentParameter(59, "SecondaryText", "Software Engineer");
        __builder.AddComponentParameter(60, "Status", PresenceStatus.Busy);
        __builder.CloseComponent();
    };

    /// <summary>
    /// Stacks one persona per status: Available, Busy and Away, in that order.
    /// </summary>
    private RenderFragment RenderStatuses => __builder =>
    {
        __builder.OpenComponent<SxStack>(61);
        __builder.AddComponentParameter(62, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(63, "Gap", ControlSize.Medium);
        __builder.AddComponentParameter(64, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenComponent<SxPersona>(65);
            stackBuilder.AddComponentParameter(66, "Name", "Available");
            stackBuilder.AddComponentParameter(67, "Status", PresenceStatus.Available);
            stackBuilder.CloseComponent();
            stackBuilder.AddMarkupContent(68, "\n            ");
            stackBuilder.OpenComponent<SxPersona>(69);
            stackBuilder.AddComponentParameter(70, "Name", "Busy");
            stackBuilder.AddComponentParameter(71, "Status", PresenceStatus.Busy);
            stackBuilder.CloseComponent();
            stackBuilder.AddMarkupContent(72, "\n            ");
            stackBuilder.OpenComponent<SxPersona>(73);
            stackBuilder.AddComponentParameter(74, "Name", "Away");
            stackBuilder.AddComponentParameter(75, "Status", PresenceStatus.Away);
            stackBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Each attribute string is either empty or starts with a space, so joining them gives single
    /// spaces and no stray gaps. For example, with only _name "Jane" set and _status Busy, the
    /// result is &lt;SxPersona Name="Jane" Status="PresenceStatus.Busy" /&gt;.
    /// </summary>
    private void UpdateSnippets()
    {
        var nameAttr = string.IsNullOrEmpty(_name) ? "" : $" Name=\"{_name}\"";
        var imgAttr = string.IsNullOrEmpty(_image) ? "" : $" Image=\"{_image}\"";
        var imgAltAttr = string.IsNullOrEmpty(_imageAlt) ? "" : $" ImageAlt=\"{_imageAlt}\"";
        var imgSizeAttr = string.IsNullOrEmpty(_imageSize) ? "" : $" ImageSize=\"{_imageSize}\"";
        var secAttr = string.IsNullOrEmpty(_secondaryText) ? "" : $" SecondaryText=\"{_secondaryText}\"";
        var terAttr = string.IsNullOrEmpty(_tertiaryText) ? "" : $" TertiaryText=\"{_tertiaryText}\"";
        // Status is written as the enum member name after "PresenceStatus." (Away gives
        // Status="PresenceStatus.Away"). None is left out, unlike the string fields, which are
        // left out when empty.
        var statusAttr = _status != PresenceStatus.None ? $" Status=\"PresenceStatus.{_status}\"" : "";
        var colorAttr = string.IsNullOrEmpty(_color) ? "" : $" Color=\"{_color}\"";
        
        var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";
        
        // The attribute order is fixed by this template, whatever order the edits came in. Values
        // go in verbatim between double quotes.
        _currentCode = $"<SxPersona{nameAttr}{imgAttr}{imgAltAttr}{imgSizeAttr}{secAttr}{terAttr}{statusAttr}{colorAttr}{idAttr}{classAttr}{styleAttr}{titleAttr} />";
        
        // The HTML and config previews are constant strings. They are reassigned on each rebuild,
        // but their contents never change.
        _htmlSnippet = "<!-- HTML preview not available for SxPersona -->";
        _configSnippet = "No additional config preview.";
    }
}
