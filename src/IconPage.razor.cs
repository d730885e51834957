/*
 * Renders a documentation page for the icon component, made up of a header, an info banner and a
 * playground. The playground hosts a live preview, three fixed sample scenarios and a property
 * inspector. Each inspector edit arrives in HandleUpdate, which writes the matching private field
 * and then calls UpdateSnippets to rebuild the code text. The callback is bound to this component,
 * so Blazor re-renders it afterwards: BuildRenderTree passes the fresh snippet strings, and
 * RenderBlazor reads the fresh field values. OnInitialized must run first, because it builds the
 * inspector groups and the initial snippet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// The page is built directly against RenderTreeBuilder rather than from markup, and it is
/// reachable at the route in this attribute.
/// </summary>
[Route("/components/SxIcon")]
public class IconPage : ComponentBase
{
    /// <summary>
    /// These fields hold the preview's live settings. The starting values of _set, _size, _style,
    /// _animation, _rotation and _flip equal the defaults UpdateSnippets leaves out, so the first
    /// generated code carries only Name.
    /// </summary>
    private string _name = "house";
    private string _set = "fa";
    private IconStyle _style = IconStyle.Regular;
    private IconSize _size = IconSize.Size48;
    private IconAnimation _animation = IconAnimation.None;
    private IconRotation _rotation = IconRotation.Deg0;
    private IconFlip _flip = IconFlip.None;
    /// <summary>
    /// An empty string means "not set" here: UpdateSnippets omits Color, Id, Class, Style and Title
    /// whenever the matching field is null or empty.
    /// </summary>
    private string _color = "";
    private bool _disabled;
    private string _id = "";
    private string _class = "";
    /// <summary>
    /// This is kept apart from _style, which holds the IconStyle enum. It feeds the component's
    /// Style parameter and the inspector item whose Id is "styleAttr".
    /// </summary>
    private string _styleAttr = "";
    private string _title = "";

    /// <summary>
    /// This list is built once in OnInitialized. Each item's Id must match a case label in
    /// HandleUpdate; an edit to an unmatched item changes no field but still regenerates the
    /// snippets.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

    /// <summary>
    /// These are the outputs of UpdateSnippets, read on every render. _codeLang names the
    /// highlighting language for _currentCode and is never reassigned.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    private string _codeLang = "razor";

    /// <summary>
    /// These are fixed sample code strings shown beside each scenario, written as verbatim strings
    /// with doubled quotes. Trim drops the line break that follows the opening quote. They are
    /// plain text and are not generated from the render fragments below.
    /// </summary>
    private readonly string _defaultCode = @"
<SxIcon Name=""house"" />".Trim();

    private readonly string _sizeCode = @"
<SxIcon Name=""house"" Size=""IconSize.Size16"" />
<SxIcon Name=""house"" Size=""IconSize.Size24"" />
<SxIcon Name=""house"" Size=""IconSize.Size32"" />
<SxIcon Name=""house"" Size=""IconSize.Size48"" />".Trim();

    private readonly string _styleCode = @"
<SxIcon Name=""house"" IconStyle=""IconStyle.Regular"" Size=""IconSize.Size32"" />
<SxIcon Name=""house"" IconStyle=""IconStyle.Solid"" Size=""IconSize.Size32"" />
<SxIcon Name=""house"" IconStyle=""IconStyle.Light"" Size=""IconSize.Size32"" />
<SxIcon Name=""house"" IconStyle=""IconStyle.Duotone"" Size=""IconSize.Size32"" />".Trim();

    /// <summary>
    /// The sequence numbers passed to the builder are hard-coded. They must stay unique within each
    /// builder and unchanged between renders, because Blazor's diff matches frames by them; gaps
    /// between numbers are harmless.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxIcon 图标");
        builder.AddComponentParameter(2, "Description", "BrinoRex 提供离线图标引擎，集成 Font Awesome、Bootstrap Icons 与 Lucide。");
        builder.CloseComponent();

        // The first section is a tinted banner containing an info icon and a static notice.
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "Background", "var(--sx-colorNeutralBackground2)");
        builder.AddComponentParameter(6, "GutterSize", ControlSize.None);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(8);
            section.AddComponentParameter(9, "PaddingSize", ControlSize.Medium);
            section.AddAttribute(10, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenElement(11, "div");
                box.AddAttribute(12, "class", "sx-icon-info-alert");
                box.OpenComponent<SxIcon>(14);
                box.AddComponentParameter(15, "Name", "circle-info");
                box.AddComponentParameter(16, "Class", "sx-icon-info-alert-icon");
                box.CloseComponent();
                // AddMarkupContent inserts this text as markup without encoding it, and the
                // surrounding line breaks and spaces are kept.
                box.AddMarkupContent(17, "\n            当前工作台已加载本地 Pro Plus 资产，支持 Duotone、Sharp、Thin 等风格。\n        ");
                box.CloseElement();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();

        // The second section fills the remaining height and wraps the playground with no padding
        // and no safe-area inset, so the playground controls its own layout.
        builder.OpenComponent<SxSection>(19);
        builder.AddComponentParameter(20, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(21, "Fill", true);
        builder.AddAttribute(22, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(23);
            section.AddComponentParameter(24, "Fill", true);
            section.AddComponentParameter(25, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(26, "EnableSafeArea", false);
            section.AddAttribute(27, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(28);
                box.AddComponentParameter(29, "ComponentName", "SxIcon");
                // Showcase and BlazorPreview are RenderFragment properties, and each access
                // creates a new delegate. The delegate reads the fields only when the playground
                // renders it, so the preview reflects the latest edits.
                box.AddComponentParameter(30, "Showcase", RenderShowcase);
                box.AddComponentParameter(31, "BlazorPreview", RenderBlazor);
                // These are whatever strings UpdateSnippets produced most recently. HandleUpdate
                // therefore has to finish updating them before the re-render for the code panels
                // to change.
                box.AddComponentParameter(32, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(33, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(34, "CurrentCode", _currentCode);
                box.AddComponentParameter(35, "CodeLanguage", _codeLang);
                box.AddComponentParameter(36, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this as its receiver makes Blazor re-render the page
                // after HandleUpdate returns, which pushes the new fields and snippets back into
                // the playground.
                box.AddComponentParameter(37, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Each item's starting Value is taken from the field's current value. Enum options come
        // from Enum.GetNames, so every option text parses back in HandleUpdate through Enum.Parse.
        // The read-only additionalAttributes item has no case in HandleUpdate.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new SxPropertyInspector.PropertyResultGroup
            {
                // Titles and labels are display text only; edits are routed by Id alone.
                Title = "图标核心",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "name", Label = "名称 (Name)", Type = SxPropertyInspector.PropertyType.String, Value = _name },
                    new() { Id = "set", Label = "图标库 (Set)", Type = SxPropertyInspector.PropertyType.Select, Value = _set, Options = new List<string> { "fa", "bi", "lucide" } },
                    new() { Id = "size", Label = "尺寸 (Size)", Type = SxPropertyInspector.PropertyType.Select, Value = _size.ToString(), Options = System.Enum.GetNames<IconSize>().ToList() },
                    new() { Id = "style", Label = "风格 (IconStyle)", Type = SxPropertyInspector.PropertyType.Select, Value = _style.ToString(), Options = System.Enum.GetNames<IconStyle>().ToList() }
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "动态与变换",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "animation", Label = "动画 (Animation)", Type = SxPropertyInspector.PropertyType.Select, Value = _animation.ToString(), Options = System.Enum.GetNames<IconAnimation>().ToList() },
                    new() { Id = "rotation", Label = "旋转 (Rotation)", Type = SxPropertyInspector.PropertyType.Select, Value = _rotation.ToString(), Options = System.Enum.GetNames<IconRotation>().ToList() },
                    new() { Id = "flip", Label = "翻转 (Flip)", Type = SxPropertyInspector.PropertyType.Select, Value = _flip.ToString(), Options = System.Enum.GetNames<IconFlip>().ToList() },
                    new() { Id = "color", Label = "颜色 (Color)", Type = SxPropertyInspector.PropertyType.String, Value = _color },
                    new() { Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled }
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                    new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                    new() { Id = "styleAttr", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _styleAttr },
                    new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };

        // This builds the first snippet. With the starting fields it is <SxIcon Name="house" />,
        // because every other setting sits at a default that is left out.
        UpdateSnippets();
    }

    /// <summary>
    /// This method routes a single inspector edit by Id to its field and then regenerates the
    /// snippets. An unknown Id falls through the switch, so only the regeneration happens.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null Value falls back to the starting value for set and for each enum case, and to
            // empty text for the string cases, including name. Enum.Parse throws if the text is
            // not a member name of that enum, so the option lists must come from the same enum.
            case "name": _name = args.Value?.ToString() ?? ""; break;
            case "set": _set = args.Value?.ToString() ?? "fa"; break;
            case "style": _style = Enum.Parse<IconStyle>(args.Value?.ToString() ?? "Regular"); break;
            case "animation": _animation = Enum.Parse<IconAnimation>(args.Value?.ToString() ?? "None"); break;
            case "rotation": _rotation = Enum.Parse<IconRotation>(args.Value?.ToString() ?? "Deg0"); break;
            case "flip": _flip = Enum.Parse<IconFlip>(args.Value?.ToString() ?? "None"); break;
            case "size": _size = Enum.Parse<IconSize>(args.Value?.ToString() ?? "Size48"); break;
            case "color": _color = args.Value?.ToString() ?? ""; break;
            // The cast expects a boxed bool; a non-null Value of any other type throws
            // InvalidCastException.
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "styleAttr": _styleAttr = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// The live preview is a single icon inside an artboard, with every parameter taken from the
    /// fields. What renders here therefore matches the inspector's current state, including empty
    /// strings for unset Color, Id, Class, Style and Title.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(38);
        builder.AddComponentParameter(39, "ContentMode", ArtboardContentMode.Default);
        builder.AddAttribute(40, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(41, "div");
            content.AddAttribute(42, "class", "sx-icon-preview");
            content.OpenComponent<SxIcon>(44);
            content.AddComponentParameter(45, "Name", _name);
            content.AddComponentParameter(46, "Set", _set);
            content.AddComponentParameter(47, "IconStyle", _style);
            content.AddComponentParameter(48, "Animation", _animation);
            content.AddComponentParameter(49, "Rotation", _rotation);
            content.AddComponentParameter(50, "Flip", _flip);
            content.AddComponentParameter(51, "Size", _size);
            content.AddComponentParameter(52, "Color", _color);
            content.AddComponentParameter(53, "Disabled", _disabled);
            content.AddComponentParameter(54, "Id", _id);
            content.AddComponentParameter(55, "Class", _class);
            content.AddComponentParameter(56, "Style", _styleAttr);
            content.AddComponentParameter(57, "Title", _title);
            content.CloseComponent();
            content.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// The three fixed scenarios are stacked vertically. Each pairs a render fragment with its
    /// sample code string, and none of them depends on the inspector fields.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(58);
        builder.AddComponentParameter(59, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(60, "Gap", ControlSize.Large);
        builder.AddAttribute(61, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<WorkbenchScenarioGroup>(62);
            content.AddComponentParameter(63, "Title", "默认用法");
            content.AddComponentParameter(64, "Effect", RenderDefault);
            content.AddComponentParameter(65, "Code", _defaultCode);
            content.AddComponentParameter(66, "Language", "razor");
            content.CloseComponent();

            content.OpenComponent<WorkbenchScenarioGroup>(68);
            content.AddComponentParameter(69, "Title", "尺寸");
            content.AddComponentParameter(70, "Effect", RenderSize);
            content.AddComponentParameter(71, "Code", _sizeCode);
            content.AddComponentParameter(72, "Language", "razor");
            content.CloseComponent();

            content.OpenComponent<WorkbenchScenarioGroup>(74);
            content.AddComponentParameter(75, "Title", "样式");
            content.AddComponentParameter(76, "Effect", RenderStyle);
            content.AddComponentParameter(77, "Code", _styleCode);
            content.AddComponentParameter(78, "Language", "razor");
            content.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// The default scenario renders the house icon at Size32, whereas the paired _defaultCode text
    /// sets no Size.
    /// </summary>
    private RenderFragment RenderDefault => builder =>
    {
        builder.OpenComponent<SxIcon>(79);
        builder.AddComponentParameter(80, "Name", "house");
        builder.AddComponentParameter(81, "Size", IconSize.Size32);
        builder.CloseComponent();
    };

    /// <summary>
    /// The four sizes are laid side by side and middle-aligned, so icons of different heights share
    /// a centre line.
    /// </summary>
    private RenderFragment RenderSize => builder =>
    {
        builder.OpenComponent<SxStack>(82);
        builder.AddComponentParameter(83, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(84, "Gap", ControlSize.Medium);
        builder.AddComponentParameter(85, "VerticalAlignment", VerticalAlignment.Middle);
        builder.AddAttribute(86, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<SxIcon>(87);
            content.AddComponentParameter(88, "Name", "house");
            content.AddComponentParameter(89, "Size", IconSize.Size16);
            content.CloseComponent();

            content.OpenComponent<SxIcon>(91);
            content.AddComponentParameter(92, "Name", "house");
            content.AddComponentParameter(93, "Size", IconSize.Size24);
            content.CloseComponent();

            content.OpenComponent<SxIcon>(95);
            content.AddComponentParameter(96, "Name", "house");
            content.AddComponentParameter(97, "Size", IconSize.Size32);
            content.CloseComponent();

            content.OpenComponent<SxIcon>(99);
            content.AddComponentParameter(100, "Name", "house");
            content.AddComponentParameter(101, "Size", IconSize.Size48);
            content.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Name and size stay fixed here, and only IconStyle varies across the four icons, which keeps
    /// the comparison to style alone.
    /// </summary>
    private RenderFragment RenderStyle => builder =>
    {
        builder.OpenComponent<SxStack>(102);
        builder.AddComponentParameter(103, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(104, "Gap", ControlSize.Medium);
        builder.AddComponentParameter(105, "VerticalAlignment", VerticalAlignment.Middle);
        builder.AddAttribute(106, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<SxIcon>(107);
            content.AddComponentParameter(108, "Name", "house");
            content.AddComponentParameter(109, "IconStyle", IconStyle.Regular);
            content.AddComponentParameter(110, "Size", IconSize.Size32);
            content.CloseComponent();

            content.OpenComponent<SxIcon>(112);
            content.AddComponentParameter(113, "Name", "house");
            content.AddComponentParameter(114, "IconStyle", IconStyle.Solid);
            content.AddComponentParameter(115, "Size", IconSize.Size32);
            content.CloseComponent();

            content.OpenComponent<SxIcon>(117);
            content.AddComponentParameter(118, "Name", "house");
            content.AddComponentParameter(119, "IconStyle", IconStyle.Light);
            content.AddComponentParameter(120, "Size", IconSize.Size32);
            content.CloseComponent();

            content.OpenComponent<SxIcon>(122);
            content.AddComponentParameter(123, "Name", "house");
            content.AddComponentParameter(124, "IconStyle", IconStyle.Duotone);
            content.AddComponentParameter(125, "Size", IconSize.Size32);
            content.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// This method rebuilds the code text from the fields. Each attribute piece is either empty or
    /// starts with a single space, so concatenating them yields single spaces with no stray gaps
    /// before " /&gt;". A setting is left out when it holds its default: Set when empty or "fa",
    /// Size when Size48, IconStyle when Regular, Animation when None, Rotation when Deg0 and Flip
    /// when None.
    /// </summary>
    private void UpdateSnippets()
    {
        // The HTML preview is always cleared and the config preview always holds the same message;
        // only _currentCode depends on the fields.
        _htmlSnippet = "";
        _configSnippet = "No additional config preview.";

        var nameAttr = string.IsNullOrEmpty(_name) ? "" : $" Name=\"{_name}\"";
        var setAttr = string.IsNullOrEmpty(_set) || _set == "fa" ? "" : $" Set=\"{_set}\"";
        // Enum values print with their type name, as in the sample strings. For example, Size24
        // gives Size="IconSize.Size24".
        var sizeAttr = _size != IconSize.Size48 ? $" Size=\"IconSize.{_size}\"" : "";
        var styleAttr = _style != IconStyle.Regular ? $" IconStyle=\"IconStyle.{_style}\"" : "";
        var animAttr = _animation != IconAnimation.None ? $" Animation=\"IconAnimation.{_animation}\"" : "";
        var rotAttr = _rotation != IconRotation.Deg0 ? $" Rotation=\"IconRotation.{_rotation}\"" : "";
        var flipAttr = _flip != IconFlip.None ? $" Flip=\"IconFlip.{_flip}\"" : "";
        var colorAttr = string.IsNullOrEmpty(_color) ? "" : $" Color=\"{_color}\"";
        // Disabled appears only when true, and always as the literal text "true".
        var disabledAttr = _disabled ? " Disabled=\"true\"" : "";
        var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var rawStyle = string.IsNullOrEmpty(_styleAttr) ? "" : $" Style=\"{_styleAttr}\"";
        var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // Attribute order is fixed no matter which edits came first. For example, name "house",
        // set "bi", size Size24 and disabled on give <SxIcon Name="house" Set="bi"
        // Size="IconSize.Size24" Disabled="true" />.
        _currentCode = $"<SxIcon{nameAttr}{setAttr}{sizeAttr}{styleAttr}{animAttr}{rotAttr}{flipAttr}{colorAttr}{disabledAttr}{idAttr}{classAttr}{rawStyle}{titleAttr} />";
    }
}
