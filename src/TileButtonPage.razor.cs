/*
 * Renders a routed workbench page for the tile button, building its render tree by hand in C#. A
 * header sits above a playground that gets three things from this class: a live preview fragment,
 * a showcase fragment and a generated markup string. The preview and the markup both come from the
 * private fields in the State block. The inspector reports each edit to HandleUpdate, which writes
 * one field and then calls UpdateSnippets, so the next render shows the changed tile with matching
 * code. The showcase groups are fixed: each pairs a hard-coded fragment with a hard-coded code
 * string, and none of them reads the state fields.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// Registers the page with the router at this path, so navigating there creates a TileButtonPage
/// and runs OnInitialized before the first BuildRenderTree.
/// </summary>
[Microsoft.AspNetCore.Components.Route("/components/SxTileButton")]
public class TileButtonPage : ComponentBase
{
    // ── State ──────────────────────────────────────────────────
    private TileButtonSize _size = TileButtonSize.Medium;
    /// <summary>
    /// Defaults for the enum options. UpdateSnippets leaves an attribute out of the generated code
    /// while its field equals Medium, Circle, Subtle or Neutral. HandleUpdate falls back to those
    /// same member names when the inspector sends null. Changing a default here therefore has to be
    /// mirrored in both places, or the preview, the snippet and the null fallback stop agreeing.
    /// </summary>
    private TileButtonShape _shape = TileButtonShape.Circle;
    private TileButtonVariant _variant = TileButtonVariant.Subtle;
    private TileButtonAppearance _appearance = TileButtonAppearance.Neutral;
    /// <summary>
    /// Icon and Label are always sent to the preview and always written into the snippet, even when
    /// empty. These initial values are what both show before any edit.
    /// </summary>
    private string _icon = "star";
    private string _label = "Label";
    /// <summary>
    /// The inspector offers only 1 and 2, but HandleUpdate stores any integer that parses. A value
    /// of 1 counts as the default and is left out of the snippet.
    /// </summary>
    private int _labelLines = 1;
    /// <summary>
    /// Both flags reach the preview on every render. The snippet adds Disabled="true" or
    /// Loading="true" only while the flag is set, so both can appear at once.
    /// </summary>
    private bool _disabled = false;
    private bool _loading = false;
    /// <summary>
    /// For this field and the four string options below it, empty means unset. RenderBlazor and
    /// UpdateSnippets both test with IsNullOrWhiteSpace, so a value made only of spaces is also
    /// dropped from the preview parameters and from the code.
    /// </summary>
    private string _href = "";
    private string _ariaLabel = "";
    private string _iconContainerStyle = "";
    private string _iconStyle = "";
    private string _labelStyle = "";

    /// <summary>
    /// Inspector model, built once in OnInitialized and handed to the playground as this same list
    /// object. Each item's Value records its field at build time. HandleUpdate changes the fields
    /// only and never writes back into these items.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// Language tag sent along with _currentCode. The showcase groups pass their own literal
    /// "razor" instead of reading this field.
    /// </summary>
    private string _codeLang = "razor";

    // ── Layout ─────────────────────────────────────────────────

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Page frame: a header, then a section holding a page box holding the playground. The
        // integers are Blazor sequence numbers, which the renderer uses to match frames between
        // one render and the next, so each call keeps a fixed literal rather than a computed one.
        builder.OpenComponent<SxPageHeader>(0);
        // Title and Description are plain strings. The description's embedded newline and
        // indentation are passed through unchanged.
        builder.AddComponentParameter(1, "Title", "SxTileButton (磁贴按钮)");
        builder.AddComponentParameter(2, "Description", "上方大图标 + 下方小标签的磁贴式按钮，适用于发现页、启动器等网格布局场景。\n            支持多种形状、大小、语义颜色、填充模式，以及单行/双行标签。");
        builder.CloseComponent();
        // Whitespace between header and section, emitted as a markup frame so it lands in the
        // output exactly as written.
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        // The section has no gutter and fills its container, so the only spacing around the
        // playground comes from the layers inside.
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        // ChildContent is a RenderFragment delegate. It runs when SxSection renders its content,
        // writing through b2 into the same render tree.
        builder.AddAttribute(7, "ChildContent", new RenderFragment(b2 =>
        {
            b2.OpenComponent<SxPageBox>(8);
            // The page box also fills, with no padding and no safe-area inset, so the playground
            // gets the whole content area.
            b2.AddComponentParameter(9, "Fill", true);
            b2.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            b2.AddComponentParameter(11, "EnableSafeArea", false);
            b2.AddAttribute(12, "ChildContent", new RenderFragment(b3 =>
            {
                // The playground gets everything it shows from this class. Showcase and
                // BlazorPreview are read from properties that build a new lambda on each access.
                // The lambdas read the fields only when they execute, so every re-render picks up
                // the latest state.
                b3.OpenComponent<SxComponentPlayground>(13);
                b3.AddComponentParameter(14, "ComponentName", "SxTileButton");
                b3.AddComponentParameter(15, "Showcase", RenderShowcase);
                b3.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // _currentCode is passed as a string value, so it must already be current when
                // this line runs. HandleUpdate calls UpdateSnippets before the render that follows
                // an edit, which keeps this true.
                b3.AddComponentParameter(17, "CurrentCode", _currentCode);
                b3.AddComponentParameter(18, "CodeLanguage", _codeLang);
                b3.AddComponentParameter(19, "InspectorGroups", _inspectorGroups);
                // The callback is created with this page as receiver. Once HandleUpdate returns,
                // Blazor re-renders the page, which resends the new snippet and reruns
                // RenderBlazor with the changed field.
                b3.AddComponentParameter(20, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                b3.CloseComponent();
            }));
            b2.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render. It builds the inspector groups from the current field
    /// values, then generates the first snippet from those same values.
    /// </summary>
    protected override void OnInitialized()
    {
        // Every editable Id below has a matching case in HandleUpdate. onClick has none: it is
        // marked read-only, and if an update with that Id did arrive, the switch would ignore it.
        // Enum selects take their options from Enum.GetNames, so every choice is an exact member
        // name that Enum.Parse accepts. Value comes from ToString on the current member, which
        // yields the same name: _size Medium gives "Medium", so the select starts on the field's
        // value.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new SxPropertyInspector.PropertyResultGroup
            {
                // Titles and labels are display text only; HandleUpdate switches on each item's
                // Id. LabelLines is offered as the strings "1" and "2", which HandleUpdate parses
                // back with int.TryParse. The two Boolean items carry a bool in Value, which
                // HandleUpdate casts straight back to bool.
                Title = "外观配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "icon", Label = "图标 (Icon)", Type = SxPropertyInspector.PropertyType.Text, Value = _icon },
                    new() { Id = "label", Label = "标签 (Label)", Type = SxPropertyInspector.PropertyType.Text, Value = _label },
                    new() { Id = "size", Label = "大小 (Size)", Type = SxPropertyInspector.PropertyType.Select, Value = _size.ToString(), Options = Enum.GetNames<TileButtonSize>().ToList() },
                    new() { Id = "shape", Label = "形状 (Shape)", Type = SxPropertyInspector.PropertyType.Select, Value = _shape.ToString(), Options = Enum.GetNames<TileButtonShape>().ToList() },
                    new() { Id = "variant", Label = "填充模式 (Variant)", Type = SxPropertyInspector.PropertyType.Select, Value = _variant.ToString(), Options = Enum.GetNames<TileButtonVariant>().ToList() },
                    new() { Id = "appearance", Label = "语义颜色 (Appearance)", Type = SxPropertyInspector.PropertyType.Select, Value = _appearance.ToString(), Options = Enum.GetNames<TileButtonAppearance>().ToList() },
                    new() { Id = "labelLines", Label = "标签行数 (LabelLines)", Type = SxPropertyInspector.PropertyType.Select, Value = _labelLines.ToString(), Options = new List<string>{"1","2"} },
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "状态",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled },
                    new() { Id = "loading", Label = "加载中 (Loading)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _loading },
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "链接与无障碍",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "href", Label = "导航链接 (Href)", Type = SxPropertyInspector.PropertyType.Text, Value = _href },
                    new() { Id = "ariaLabel", Label = "无障碍标签 (AriaLabel)", Type = SxPropertyInspector.PropertyType.Text, Value = _ariaLabel },
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "自定义样式",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "iconContainerStyle", Label = "图标容器样式 (IconContainerStyle)", Type = SxPropertyInspector.PropertyType.Text, Value = _iconContainerStyle },
                    new() { Id = "iconStyle", Label = "图标样式 (IconStyle)", Type = SxPropertyInspector.PropertyType.Text, Value = _iconStyle },
                    new() { Id = "labelStyle", Label = "标签样式 (LabelStyle)", Type = SxPropertyInspector.PropertyType.Text, Value = _labelStyle },
                    new() { Id = "onClick", Label = "OnClick (Event)", Type = SxPropertyInspector.PropertyType.Text, Value = "EventCallback", IsReadOnly = true, Hint = "Event callbacks are not editable in inspector." }
                }
            }
        };
        // Runs after every field holds its initial value. Without this call the first render would
        // show _currentCode's starting empty string instead of the default tile markup.
        UpdateSnippets();
    }

    /// <summary>
    /// Applies one inspector edit to its backing field, then regenerates the snippet. A null Value
    /// falls back: text fields to the empty string, enums to their default member names, labelLines
    /// to 1 and the flags to false. Enum.Parse is case-sensitive and throws for a name outside the
    /// enum. The bool casts throw unless Value is a boxed bool. These cases therefore rely on the
    /// inspector sending back the option strings and bools set up in OnInitialized.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // An Id with no case, such as onClick, changes no field. UpdateSnippets still runs, but it
        // produces the same text as before.
        switch (args.Id)
        {
            case "icon": _icon = args.Value?.ToString() ?? ""; break;
            case "label": _label = args.Value?.ToString() ?? ""; break;
            // Example: Value "Large" sets _size to TileButtonSize.Large. A null Value parses
            // "Medium" and so restores the default.
            case "size": _size = Enum.Parse<TileButtonSize>(args.Value?.ToString() ?? "Medium"); break;
            case "shape": _shape = Enum.Parse<TileButtonShape>(args.Value?.ToString() ?? "Circle"); break;
            case "variant": _variant = Enum.Parse<TileButtonVariant>(args.Value?.ToString() ?? "Subtle"); break;
            case "appearance": _appearance = Enum.Parse<TileButtonAppearance>(args.Value?.ToString() ?? "Neutral"); break;
            // TryParse covers both failure and null. "2" gives 2, while null, "" or "two" give 1.
            // Any other integer string, such as "3", is stored as parsed and sent to the preview
            // and the snippet.
            case "labelLines": _labelLines = int.TryParse(args.Value?.ToString(), out var ll) ? ll : 1; break;
            // A null Value becomes false before the cast, so only a non-bool object can make this
            // line throw.
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "loading": _loading = (bool)(args.Value ?? false); break;
            // Text edits are stored exactly as typed. Blank or space-only values are only treated
            // as unset later, when the preview and the snippet test them.
            case "href": _href = args.Value?.ToString() ?? ""; break;
            case "ariaLabel": _ariaLabel = args.Value?.ToString() ?? ""; break;
            case "iconContainerStyle": _iconContainerStyle = args.Value?.ToString() ?? ""; break;
            case "iconStyle": _iconStyle = args.Value?.ToString() ?? ""; break;
            case "labelStyle": _labelStyle = args.Value?.ToString() ?? ""; break;
        }
        // Runs after the field write so the snippet reflects it. The page re-render that the
        // callback triggers then shows the new code and the new preview together.
        UpdateSnippets();
    }

    /// <summary>
    /// Live preview: one tile centred on an artboard, built from the state fields each time the
    /// fragment runs. The nine core parameters are always passed. The five optional strings are
    /// passed only when they contain non-space text; otherwise the tile receives no value for them
    /// at all, rather than an empty string.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddAttribute(1, "ContentMode", ArtboardContentMode.Centered);
        builder.AddAttribute(2, "ChildContent", new RenderFragment(b2 =>
        {
            b2.OpenComponent<SxTileButton>(3);
            b2.AddAttribute(4, "Icon", _icon);
            b2.AddAttribute(5, "Label", _label);
            b2.AddAttribute(6, "Size", _size);
            b2.AddAttribute(7, "Shape", _shape);
            b2.AddAttribute(8, "Variant", _variant);
            b2.AddAttribute(9, "Appearance", _appearance);
            b2.AddAttribute(10, "LabelLines", _labelLines);
            b2.AddAttribute(11, "Disabled", _disabled);
            b2.AddAttribute(12, "Loading", _loading);
            // These tests are the same as the ones in UpdateSnippets, so a parameter reaches the
            // preview exactly when it appears in the generated code. Example: an _href of two
            // spaces is skipped by both, while "/docs" is passed by both.
            if (!string.IsNullOrWhiteSpace(_href)) b2.AddAttribute(13, "Href", _href);
            if (!string.IsNullOrWhiteSpace(_ariaLabel)) b2.AddAttribute(14, "AriaLabel", _ariaLabel);
            if (!string.IsNullOrWhiteSpace(_iconContainerStyle)) b2.AddAttribute(15, "IconContainerStyle", _iconContainerStyle);
            if (!string.IsNullOrWhiteSpace(_iconStyle)) b2.AddAttribute(16, "IconStyle", _iconStyle);
            if (!string.IsNullOrWhiteSpace(_labelStyle)) b2.AddAttribute(17, "LabelStyle", _labelStyle);
            b2.CloseComponent();
        }));
        builder.CloseComponent();
    };

    // ── Showcase RenderFragments ─────────────────────────────

    private RenderFragment RenderShowcase => builder =>
    {
        // Showcase: a vertical stack of seven scenario groups, each given a title, an Effect
        // fragment defined below, a fixed code string and the language tag. None of these reads
        // the state fields, so inspector edits leave the showcase unchanged.
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.ExtraLarge);
        builder.AddAttribute(3, "ChildContent", new RenderFragment(b2 =>
        {
            // Group 1: Basic Usage
            b2.OpenComponent<WorkbenchScenarioGroup>(0);
            // Every group takes the same four parameters. Code is the example source string, and
            // Effect is the fragment rendered as its result.
            b2.AddComponentParameter(1, "Title", "基础用法");
            // Reading the Effect property yields a new fragment delegate. Its body runs only when
            // the scenario group renders it, not here.
            b2.AddComponentParameter(2, "Effect", RenderBasicEffect);
            b2.AddComponentParameter(3, "Code", _basicCode);
            b2.AddComponentParameter(4, "Language", "razor");
            b2.CloseComponent();
            // Whitespace between groups, emitted as a markup frame just like the separator between
            // header and section.
            b2.AddMarkupContent(5, "\n            ");

            // Group 2: Size
            b2.OpenComponent<WorkbenchScenarioGroup>(0);
            b2.AddComponentParameter(1, "Title", "大小 (Size)");
            b2.AddComponentParameter(2, "Effect", RenderSizeEffect);
            b2.AddComponentParameter(3, "Code", _sizeCode);
            b2.AddComponentParameter(4, "Language", "razor");
            b2.CloseComponent();
            b2.AddMarkupContent(5, "\n            ");

            // Group 3: Shape
            b2.OpenComponent<WorkbenchScenarioGroup>(0);
            b2.AddComponentParameter(1, "Title", "形状 (Shape)");
            b2.AddComponentParameter(2, "Effect", RenderShapeEffect);
            b2.AddComponentParameter(3, "Code", _shapeCode);
            b2.AddComponentParameter(4, "Language", "razor");
            b2.CloseComponent();
            b2.AddMarkupContent(5, "\n            ");

            // Group 4: Appearance
            b2.OpenComponent<WorkbenchScenarioGroup>(0);
            b2.AddComponentParameter(1, "Title", "语义颜色 (Appearance)");
            b2.AddComponentParameter(2, "Effect", RenderAppearanceEffect);
            b2.AddComponentParameter(3, "Code", _appearanceCode);
            b2.AddComponentParameter(4, "Language", "razor");
            b2.CloseComponent();
            b2.AddMarkupContent(5, "\n            ");

            // Group 5: Variant
            b2.OpenComponent<WorkbenchScenarioGroup>(0);
            b2.AddComponentParameter(1, "Title", "填充模式 (Variant)");
            b2.AddComponentParameter(2, "Effect", RenderVariantEffect);
            b2.AddComponentParameter(3, "Code", _variantCode);
            b2.AddComponentParameter(4, "Language", "razor");
            b2.CloseComponent();
            b2.AddMarkupContent(5, "\n            ");

            // Group 6: LabelLines & States
            b2.OpenComponent<WorkbenchScenarioGroup>(0);
            b2.AddComponentParameter(1, "Title", "标签行数 & 状态");
            b2.AddComponentParameter(2, "Effect", RenderStateEffect);
            b2.AddComponentParameter(3, "Code", _stateCode);
            b2.AddComponentParameter(4, "Language", "razor");
            b2.CloseComponent();
            b2.AddMarkupContent(5, "\n            ");

            // Group 7: Custom Styles & Navigation
            b2.OpenComponent<WorkbenchScenarioGroup>(0);
            b2.AddComponentParameter(1, "Title", "自定义样式 & 导航");
            b2.AddComponentParameter(2, "Effect", RenderCustomEffect);
            b2.AddComponentParameter(3, "Code", _customCode);
            b2.AddComponentParameter(4, "Language", "razor");
            b2.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Six tiles with only Icon and Label set, so every other parameter keeps the component's own
    /// default. Wrap lets the row continue onto further lines when it runs out of width.
    /// </summary>
    private RenderFragment RenderBasicEffect => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(2, "Wrap", true);
        builder.AddComponentParameter(3, "Gap", ControlSize.Medium);
        builder.AddAttribute(4, "ChildContent", new RenderFragment(b2 =>
        {
            b2.OpenComponent<SxTileButton>(0);
            b2.AddComponentParameter(1, "Icon", "house");
            b2.AddComponentParameter(2, "Label", "Home");
            b2.CloseComponent();
            // Whitespace between sibling tiles. It only separates elements in the output and
            // carries no content.
            b2.AddMarkupContent(2, "\n            ");
            b2.OpenComponent<SxTileButton>(0);
            b2.AddComponentParameter(1, "Icon", "gear");
            b2.AddComponentParameter(2, "Label", "Settings");
            b2.CloseComponent();
            b2.AddMarkupContent(4, "\n            ");
            b2.OpenComponent<SxTileButton>(0);
            b2.AddComponentParameter(1, "Icon", "boxes-stacked");
            b2.AddComponentParameter(2, "Label", "Components");
            b2.CloseComponent();
            b2.AddMarkupContent(6, "\n            ");
            b2.OpenComponent<SxTileButton>(0);
            b2.AddComponentParameter(1, "Icon", "flask");
            b2.AddComponentParameter(2, "Label", "Lab");
            b2.CloseComponent();
            b2.AddMarkupContent(8, "\n            ");
            b2.OpenComponent<SxTileButton>(0);
            b2.AddComponentParameter(1, "Icon", "circle-info");
            b2.AddComponentParameter(2, "Label", "About");
            b2.CloseComponent();
            b2.AddMarkupContent(10, "\n            ");
            b2.OpenComponent<SxTileButton>(0);
            b2.AddComponentParameter(1, "Icon", "stethoscope");
            b2.AddComponentParameter(2, "Label", "Diagnostics");
            b2.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Three tiles that differ only in Size. This is the one horizontal row that sets
    /// VerticalAlignment to Center, and the one whose tiles differ in size, so the tiles line up on
    /// a common centre rather than along one edge.
    /// </summary>
    private RenderFragment RenderSizeEffect => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(2, "Wrap", true);
        builder.AddComponentParameter(3, "Gap", ControlSize.Large);
        builder.AddComponentParameter(4, "VerticalAlignment", VerticalAlignment.Center);
        builder.AddAttribute(5, "ChildContent", new RenderFragment(b2 =>
        {
            b2.OpenComponent<SxTileButton>(0);
            b2.AddComponentParameter(1, "Icon", "star");
            b2.AddComponentParameter(2, "Label", "Small");
            b2.AddComponentParameter(3, "Size", TileButtonSize.Small);
            b2.CloseComponent();
            b2.AddMarkupContent(4, "\n            ");
            b2.OpenComponent<SxTileButton>(0);
            b2.AddComponentParameter(1, "Icon", "star");
            b2.AddComponentParameter(2, "Label", "Medium");
            b2.AddComponentParameter(3, "Size", TileButtonSize.Medium);
            b2.CloseComponent();
            b2.AddMarkupContent(6, "\n            ");
            b2.OpenComponent<SxTileButton>(0);
            b2.AddComponentParameter(1, "Icon", "star");
            b2.AddComponentParameter(2, "Label", "Large");
            b2.AddComponentParameter(3, "Size", TileButtonSize.Large);
            b2.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Three tiles that differ only in Shape. Circle is also the page default, so the first tile
    /// matches the initial preview shape.
    /// </summary>
    private RenderFragment RenderShapeEffect => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(2, "Wrap", true);
        builder.AddComponentParameter(3, "Gap", ControlSize.Medium);
        builder.AddAttribute(4, "ChildContent", new RenderFragment(b2 =>
        {
            b2.OpenComponent<SxTileButton>(0);
            b2.AddComponentParameter(1, "Icon", "star");
            b2.AddComponentParameter(2, "Label", "Circle");
            b2.AddComponentParameter(3, "Shape", TileButtonShape.Circle);
            b2.CloseComponent();
            b2.AddMarkupContent(2, "\n            ");
            b2.OpenComponent<SxTileButton>(0);
            b2.AddComponentParameter(1, "Icon", "star");
            b2.AddComponentParameter(2, "Label", "Rounded");
            b2.AddComponentParameter(3, "Shape", TileButtonShape.Rounded);
            b2.CloseComponent();
            b2.AddMarkupContent(4, "\n            ");
            b2.OpenComponent<SxTileButton>(0);
            b2.AddComponentParameter(1, "Icon", "star");
            b2.AddComponentParameter(2, "Label", "Square");
            b2.AddComponentParameter(3, "Shape", TileButtonShape.Square);
            b2.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// One tile per semantic colour, each with its own icon. Variant is never set here, so every
    /// tile shows the default fill mode with its colour.
    /// </summary>
    private RenderFragment RenderAppearanceEffect => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(2, "Wrap", true);
        builder.AddComponentParameter(3, "Gap", ControlSize.Medium);
        builder.AddAttribute(4, "ChildContent", new RenderFragment(b2 =>
        {
            b2.OpenComponent<SxTileButton>(0);
            b2.AddComponentParameter(1, "Icon", "circle");
            b2.AddComponentParameter(2, "Label", "Neutral");
            b2.AddComponentParameter(3, "Appearance", TileButtonAppearance.Neutral);
            b2.CloseComponent();
            b2.AddMarkupContent(2, "\n            ");
            b2.OpenComponent<SxTileButton>(0);
            b2.AddComponentParameter(1, "Icon", "heart");
            b2.AddComponentParameter(2, "Label", "Brand");
            b2.AddComponentParameter(3, "Appearance", TileButtonAppearance.Brand);
            b2.CloseComponent();
            b2.AddMarkupContent(4, "\n            ");
            b2.OpenComponent<SxTileButton>(0);
            b2.AddComponentParameter(1, "Icon", "circle-check");
            b2.AddComponentParameter(2, "Label", "Success");
            b2.AddComponentParameter(3, "Appearance", TileButtonAppearance.Success);
            b2.CloseComponent();
            b2.AddMarkupContent(6, "\n            ");
            b2.OpenComponent<SxTileButton>(0);
            b2.AddComponentParameter(1, "Icon", "triangle-exclamation");
            b2.AddComponentParameter(2, "Label", "Warning");
            b2.AddComponentParameter(3, "Appearance", TileButtonAppearance.Warning);
            b2.CloseComponent();
            b2.AddMarkupContent(8, "\n            ");
            b2.OpenComponent<SxTileButton>(0);
            b2.AddComponentParameter(1, "Icon", "circle-xmark");
            b2.AddComponentParameter(2, "Label", "Danger");
            b2.AddComponentParameter(3, "Appearance", TileButtonAppearance.Danger);
            b2.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Three captioned rows, each showing the four fill modes Subtle, Filled, Outline and Ghost.
    /// The Neutral row sets no Appearance and relies on the component default. The Brand and Danger
    /// rows add an explicit Appearance to every tile.
    /// </summary>
    private RenderFragment RenderVariantEffect => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddAttribute(3, "ChildContent", new RenderFragment(b2 =>
        {
            // Neutral variants
            b2.OpenComponent<SxTypography>(0);
            b2.AddComponentParameter(1, "Variant", TypographyVariant.Caption1Strong);
            b2.AddAttribute(2, "ChildContent", new RenderFragment(b3 =>
            {
                // AddContent writes plain text, which the renderer encodes. The captions in
                // RenderStateEffect and RenderCustomEffect use AddMarkupContent instead, which
                // inserts the string as raw markup.
                b3.AddContent(3, "Neutral");
            }));
            b2.CloseComponent();
            b2.AddMarkupContent(4, "\n            ");
            b2.OpenComponent<SxStack>(0);
            b2.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
            b2.AddComponentParameter(2, "Wrap", true);
            b2.AddComponentParameter(3, "Gap", ControlSize.Medium);
            b2.AddAttribute(4, "ChildContent", new RenderFragment(b3 =>
            {
                b3.OpenComponent<SxTileButton>(0);
                b3.AddComponentParameter(1, "Icon", "star");
                b3.AddComponentParameter(2, "Label", "Subtle");
                b3.AddComponentParameter(3, "Variant", TileButtonVariant.Subtle);
                b3.CloseComponent();
                b3.AddMarkupContent(2, "\n                ");
                b3.OpenComponent<SxTileButton>(0);
                b3.AddComponentParameter(1, "Icon", "star");
                b3.AddComponentParameter(2, "Label", "Filled");
                b3.AddComponentParameter(3, "Variant", TileButtonVariant.Filled);
                b3.CloseComponent();
                b3.AddMarkupContent(4, "\n                ");
                b3.OpenComponent<SxTileButton>(0);
                b3.AddComponentParameter(1, "Icon", "star");
                b3.AddComponentParameter(2, "Label", "Outline");
                b3.AddComponentParameter(3, "Variant", TileButtonVariant.Outline);
                b3.CloseComponent();
                b3.AddMarkupContent(6, "\n                ");
                b3.OpenComponent<SxTileButton>(0);
                b3.AddComponentParameter(1, "Icon", "star");
                b3.AddComponentParameter(2, "Label", "Ghost");
                b3.AddComponentParameter(3, "Variant", TileButtonVariant.Ghost);
                b3.CloseComponent();
            }));
            b2.CloseComponent();

            // From here the caption-then-row pattern repeats for Brand, with a heart icon in place
            // of the star.
            b2.AddMarkupContent(5, "\n            ");
            b2.OpenComponent<SxTypography>(0);
            b2.AddComponentParameter(1, "Variant", TypographyVariant.Caption1Strong);
            b2.AddAttribute(2, "ChildContent", new RenderFragment(b3 =>
            {
                b3.AddContent(3, "Brand");
            }));
            b2.CloseComponent();
            b2.AddMarkupContent(7, "\n            ");
            b2.OpenComponent<SxStack>(0);
            b2.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
            b2.AddComponentParameter(2, "Wrap", true);
            b2.AddComponentParameter(3, "Gap", ControlSize.Medium);
            b2.AddAttribute(4, "ChildContent", new RenderFragment(b3 =>
            {
                // Each Brand tile passes Variant and Appearance together, so the row shows how
                // every fill mode combines with the brand colour.
                b3.OpenComponent<SxTileButton>(0);
                b3.AddComponentParameter(1, "Icon", "heart");
                b3.AddComponentParameter(2, "Label", "Subtle");
                b3.AddComponentParameter(3, "Variant", TileButtonVariant.Subtle);
                b3.AddComponentParameter(4, "Appearance", TileButtonAppearance.Brand);
                b3.CloseComponent();
                b3.AddMarkupContent(2, "\n                ");
                b3.OpenComponent<SxTileButton>(0);
                b3.AddComponentParameter(1, "Icon", "heart");
                b3.AddComponentParameter(2, "Label", "Filled");
                b3.AddComponentParameter(3, "Variant", TileButtonVariant.Filled);
                b3.AddComponentParameter(4, "Appearance", TileButtonAppearance.Brand);
                b3.CloseComponent();
                b3.AddMarkupContent(4, "\n                ");
                b3.OpenComponent<SxTileButton>(0);
                b3.AddComponentParameter(1, "Icon", "heart");
                b3.AddComponentParameter(2, "Label", "Outline");
                b3.AddComponentParameter(3, "Variant", TileButtonVariant.Outline);
                b3.AddComponentParameter(4, "Appearance", TileButtonAppearance.Brand);
                b3.CloseComponent();
                b3.AddMarkupContent(6, "\n                ");
                b3.OpenComponent<SxTileButton>(0);
                b3.AddComponentParameter(1, "Icon", "heart");
                b3.AddComponentParameter(2, "Label", "Ghost");
                b3.AddComponentParameter(3, "Variant", TileButtonVariant.Ghost);
                b3.AddComponentParameter(4, "Appearance", TileButtonAppearance.Brand);
                b3.CloseComponent();
            }));
            b2.CloseComponent();
            b2.AddMarkupContent(9, "\n            ");
            // Last caption and row: the same four fill modes with a trash icon and Appearance
            // Danger.
            b2.OpenComponent<SxTypography>(0);
            b2.AddComponentParameter(1, "Variant", TypographyVariant.Caption1Strong);
            b2.AddAttribute(2, "ChildContent", new RenderFragment(b3 =>
            {
                b3.AddContent(3, "Danger");
            }));
            b2.CloseComponent();
            b2.AddMarkupContent(11, "\n            ");
            b2.OpenComponent<SxStack>(0);
            b2.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
            b2.AddComponentParameter(2, "Wrap", true);
            b2.AddComponentParameter(3, "Gap", ControlSize.Medium);
            b2.AddAttribute(4, "ChildContent", new RenderFragment(b3 =>
            {
                b3.OpenComponent<SxTileButton>(0);
                b3.AddComponentParameter(1, "Icon", "trash");
                b3.AddComponentParameter(2, "Label", "Subtle");
                b3.AddComponentParameter(3, "Variant", TileButtonVariant.Subtle);
                b3.AddComponentParameter(4, "Appearance", TileButtonAppearance.Danger);
                b3.CloseComponent();
                b3.AddMarkupContent(2, "\n                ");
                b3.OpenComponent<SxTileButton>(0);
                b3.AddComponentParameter(1, "Icon", "trash");
                b3.AddComponentParameter(2, "Label", "Filled");
                b3.AddComponentParameter(3, "Variant", TileButtonVariant.Filled);
                b3.AddComponentParameter(4, "Appearance", TileButtonAppearance.Danger);
                b3.CloseComponent();
                b3.AddMarkupContent(4, "\n                ");
                b3.OpenComponent<SxTileButton>(0);
                b3.AddComponentParameter(1, "Icon", "trash");
                b3.AddComponentParameter(2, "Label", "Outline");
                b3.AddComponentParameter(3, "Variant", TileButtonVariant.Outline);
                b3.AddComponentParameter(4, "Appearance", TileButtonAppearance.Danger);
                b3.CloseComponent();
                b3.AddMarkupContent(6, "\n                ");
                b3.OpenComponent<SxTileButton>(0);
                b3.AddComponentParameter(1, "Icon", "trash");
                b3.AddComponentParameter(2, "Label", "Ghost");
                b3.AddComponentParameter(3, "Variant", TileButtonVariant.Ghost);
                b3.AddComponentParameter(4, "Appearance", TileButtonAppearance.Danger);
                b3.CloseComponent();
            }));
            b2.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Two captioned rows. The first pairs identical labels at LabelLines 1 and 2, so the two line
    /// limits can be compared on the same text. The second row shows a plain tile beside a Disabled
    /// one and a Loading one.
    /// </summary>
    private RenderFragment RenderStateEffect => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddAttribute(3, "ChildContent", new RenderFragment(b2 =>
        {
            b2.OpenComponent<SxTypography>(0);
            b2.AddComponentParameter(1, "Variant", TypographyVariant.Caption1Strong);
            b2.AddAttribute(2, "ChildContent", new RenderFragment(b3 =>
            {
                // AddMarkupContent inserts its string as markup without encoding. This caption
                // contains no tags, so it displays as written.
                b3.AddMarkupContent(3, "标签行数: 1 (单行截断) vs 2 (双行截断)");
            }));
            b2.CloseComponent();
            b2.AddMarkupContent(4, "\n            ");
            b2.OpenComponent<SxStack>(0);
            b2.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
            b2.AddComponentParameter(2, "Wrap", true);
            b2.AddComponentParameter(3, "Gap", ControlSize.Medium);
            b2.AddAttribute(4, "ChildContent", new RenderFragment(b3 =>
            {
                b3.OpenComponent<SxTileButton>(0);
                b3.AddComponentParameter(1, "Icon", "boxes-stacked");
                b3.AddComponentParameter(2, "Label", "Very Long Name");
                // LabelLines is passed as an int, the same type the preview receives from
                // _labelLines.
                b3.AddComponentParameter(3, "LabelLines", 1);
                b3.CloseComponent();
                b3.AddMarkupContent(2, "\n                ");
                b3.OpenComponent<SxTileButton>(0);
                b3.AddComponentParameter(1, "Icon", "boxes-stacked");
                b3.AddComponentParameter(2, "Label", "Very Long Name");
                b3.AddComponentParameter(3, "LabelLines", 2);
                b3.CloseComponent();
                b3.AddMarkupContent(4, "\n                ");
                b3.OpenComponent<SxTileButton>(0);
                b3.AddComponentParameter(1, "Icon", "chart-line");
                b3.AddComponentParameter(2, "Label", "Analytics Dashboard");
                b3.AddComponentParameter(3, "LabelLines", 1);
                b3.CloseComponent();
                b3.AddMarkupContent(6, "\n                ");
                b3.OpenComponent<SxTileButton>(0);
                b3.AddComponentParameter(1, "Icon", "chart-line");
                b3.AddComponentParameter(2, "Label", "Analytics Dashboard");
                b3.AddComponentParameter(3, "LabelLines", 2);
                b3.CloseComponent();
            }));
            b2.CloseComponent();
            b2.AddMarkupContent(5, "\n            ");
            b2.OpenComponent<SxTypography>(0);
            b2.AddComponentParameter(1, "Variant", TypographyVariant.Caption1Strong);
            b2.AddAttribute(2, "ChildContent", new RenderFragment(b3 =>
            {
                b3.AddMarkupContent(3, "状态: Normal / Disabled / Loading");
            }));
            b2.CloseComponent();
            b2.AddMarkupContent(7, "\n            ");
            b2.OpenComponent<SxStack>(0);
            b2.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
            b2.AddComponentParameter(2, "Wrap", true);
            b2.AddComponentParameter(3, "Gap", ControlSize.Medium);
            b2.AddAttribute(4, "ChildContent", new RenderFragment(b3 =>
            {
                b3.OpenComponent<SxTileButton>(0);
                b3.AddComponentParameter(1, "Icon", "check");
                b3.AddComponentParameter(2, "Label", "Normal");
                b3.CloseComponent();
                b3.AddMarkupContent(2, "\n                ");
                b3.OpenComponent<SxTileButton>(0);
                b3.AddComponentParameter(1, "Icon", "ban");
                b3.AddComponentParameter(2, "Label", "Disabled");
                // Each state tile sets just one flag. Disabled and Loading together can only be
                // seen through the inspector preview.
                b3.AddComponentParameter(3, "Disabled", true);
                b3.CloseComponent();
                b3.AddMarkupContent(4, "\n                ");
                b3.OpenComponent<SxTileButton>(0);
                b3.AddComponentParameter(1, "Icon", "spinner");
                b3.AddComponentParameter(2, "Label", "Loading");
                b3.AddComponentParameter(3, "Loading", true);
                b3.CloseComponent();
            }));
            b2.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Two captioned rows: tiles whose icon container or label is restyled with inline CSS passed
    /// as string parameters, then tiles given Href values.
    /// </summary>
    private RenderFragment RenderCustomEffect => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddAttribute(3, "ChildContent", new RenderFragment(b2 =>
        {
            b2.OpenComponent<SxTypography>(0);
            b2.AddComponentParameter(1, "Variant", TypographyVariant.Caption1Strong);
            b2.AddAttribute(2, "ChildContent", new RenderFragment(b3 =>
            {
                b3.AddMarkupContent(3, "IconContainerStyle / LabelStyle 自定义");
            }));
            b2.CloseComponent();
            b2.AddMarkupContent(4, "\n            ");
            b2.OpenComponent<SxStack>(0);
            b2.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
            b2.AddComponentParameter(2, "Wrap", true);
            b2.AddComponentParameter(3, "Gap", ControlSize.Medium);
            b2.AddAttribute(4, "ChildContent", new RenderFragment(b3 =>
            {
                b3.OpenComponent<SxTileButton>(0);
                b3.AddComponentParameter(1, "Icon", "palette");
                b3.AddComponentParameter(2, "Label", "Custom Icon");
                // The style is a CSS declaration list handed over as a plain string. Nothing on
                // this page parses or checks it.
                b3.AddComponentParameter(3, "IconContainerStyle", "background: linear-gradient(135deg, #667eea, #764ba2); border-color: transparent; color: #fff;");
                b3.CloseComponent();
                b3.AddMarkupContent(2, "\n                ");
                b3.OpenComponent<SxTileButton>(0);
                b3.AddComponentParameter(1, "Icon", "fire");
                b3.AddComponentParameter(2, "Label", "Bold Label");
                // var() references resolve in the browser against CSS custom properties of those
                // names at render time; this page does not define them.
                b3.AddComponentParameter(3, "LabelStyle", "color: var(--sx-colorBrandForeground1); font-weight: 600;");
                b3.CloseComponent();
                b3.AddMarkupContent(4, "\n                ");
                b3.OpenComponent<SxTileButton>(0);
                b3.AddComponentParameter(1, "Icon", "leaf");
                b3.AddComponentParameter(2, "Label", "Green Label");
                b3.AddComponentParameter(3, "LabelStyle", "color: var(--sx-colorStatusSuccessForeground1);");
                b3.CloseComponent();
            }));
            b2.CloseComponent();
            b2.AddMarkupContent(5, "\n            ");
            b2.OpenComponent<SxTypography>(0);
            b2.AddComponentParameter(1, "Variant", TypographyVariant.Caption1Strong);
            b2.AddAttribute(2, "ChildContent", new RenderFragment(b3 =>
            {
                b3.AddMarkupContent(3, "导航 (Href)");
            }));
            b2.CloseComponent();
            b2.AddMarkupContent(7, "\n            ");
            b2.OpenComponent<SxStack>(0);
            b2.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
            b2.AddComponentParameter(2, "Wrap", true);
            b2.AddComponentParameter(3, "Gap", ControlSize.Medium);
            b2.AddAttribute(4, "ChildContent", new RenderFragment(b3 =>
            {
                b3.OpenComponent<SxTileButton>(0);
                b3.AddComponentParameter(1, "Icon", "house");
                b3.AddComponentParameter(2, "Label", "Go Home");
                // Both Href values are site-relative paths: "/" and "/settings".
                b3.AddComponentParameter(3, "Href", "/");
                b3.CloseComponent();
                b3.AddMarkupContent(2, "\n                ");
                b3.OpenComponent<SxTileButton>(0);
                b3.AddComponentParameter(1, "Icon", "gear");
                b3.AddComponentParameter(2, "Label", "Settings");
                b3.AddComponentParameter(3, "Href", "/settings");
                b3.CloseComponent();
            }));
            b2.CloseComponent();
        }));
        builder.CloseComponent();
    };

    // ── Snippets ─────────────────────────────────────────────

    private string _currentCode = "";

    /// <summary>
    /// Builds markup for the current state into _currentCode. Icon and Label are always written.
    /// Each enum or LabelLines attribute is added only when it differs from the page default, each
    /// flag only when true, and each of the five strings only when not blank, mirroring what
    /// RenderBlazor passes. The attributes are joined with a newline plus fourteen spaces, the
    /// width of "&lt;SxTileButton ", so each later attribute lines up under the first.
    /// </summary>
    private void UpdateSnippets()
    {
        var attrs = new List<string>();
        // With the initial state the result is two lines: <SxTileButton Icon="star", then
        // Label="Label" /> aligned beneath the Icon attribute.
        attrs.Add($"Icon=\"{_icon}\"");
        attrs.Add($"Label=\"{_label}\"");
        // Enum values are written with their type prefix, for example Size="TileButtonSize.Large",
        // the same form the showcase strings use.
        if (_size != TileButtonSize.Medium) attrs.Add($"Size=\"TileButtonSize.{_size}\"");
        if (_shape != TileButtonShape.Circle) attrs.Add($"Shape=\"TileButtonShape.{_shape}\"");
        if (_variant != TileButtonVariant.Subtle) attrs.Add($"Variant=\"TileButtonVariant.{_variant}\"");
        if (_appearance != TileButtonAppearance.Neutral) attrs.Add($"Appearance=\"TileButtonAppearance.{_appearance}\"");
        // Example: _labelLines 2 adds LabelLines="2", while 1 adds nothing.
        if (_labelLines != 1) attrs.Add($"LabelLines=\"{_labelLines}\"");
        // Attribute order is fixed by the order of these lines, not by the order in which
        // properties were edited.
        if (_disabled) attrs.Add("Disabled=\"true\"");
        if (_loading) attrs.Add("Loading=\"true\"");
        // Values go between the quotes exactly as stored, including any leading or trailing spaces
        // around non-blank text.
        if (!string.IsNullOrWhiteSpace(_href)) attrs.Add($"Href=\"{_href}\"");
        if (!string.IsNullOrWhiteSpace(_ariaLabel)) attrs.Add($"AriaLabel=\"{_ariaLabel}\"");
        if (!string.IsNullOrWhiteSpace(_iconContainerStyle)) attrs.Add($"IconContainerStyle=\"{_iconContainerStyle}\"");
        if (!string.IsNullOrWhiteSpace(_iconStyle)) attrs.Add($"IconStyle=\"{_iconStyle}\"");
        if (!string.IsNullOrWhiteSpace(_labelStyle)) attrs.Add($"LabelStyle=\"{_labelStyle}\"");

        // Example: Size Large and Disabled on, everything else at its default, gives four
        // attributes (Icon, Label, Size="TileButtonSize.Large" and Disabled="true"), each after
        // the first on its own indented line, then />.
        _currentCode = $"<SxTileButton {string.Join("\n              ", attrs)} />";
    }

    /// <summary>
    /// Fixed example sources for the showcase groups. In these verbatim strings a doubled quote
    /// stands for a single quote in the text. Trim drops the newline after the opening @", so each
    /// snippet starts directly with its first tag. As readonly instance fields, they are built once
    /// per page instance.
    /// </summary>
    private readonly string _basicCode = @"
<SxTileButton Icon=""house"" Label=""Home"" />
<SxTileButton Icon=""gear"" Label=""Settings"" />
<SxTileButton Icon=""boxes-stacked"" Label=""Components"" />
<SxTileButton Icon=""flask"" Label=""Lab"" />".Trim();

    /// <summary>
    /// Lists all three sizes explicitly, Medium included, unlike UpdateSnippets, which leaves the
    /// default size out.
    /// </summary>
    private readonly string _sizeCode = @"
<SxTileButton Icon=""star"" Label=""Small"" Size=""TileButtonSize.Small"" />
<SxTileButton Icon=""star"" Label=""Medium"" Size=""TileButtonSize.Medium"" />
<SxTileButton Icon=""star"" Label=""Large"" Size=""TileButtonSize.Large"" />".Trim();

    /// <summary>
    /// Names Circle explicitly as well, even though it is the default shape.
    /// </summary>
    private readonly string _shapeCode = @"
<SxTileButton Icon=""star"" Label=""Circle"" Shape=""TileButtonShape.Circle"" />
<SxTileButton Icon=""star"" Label=""Rounded"" Shape=""TileButtonShape.Rounded"" />
<SxTileButton Icon=""star"" Label=""Square"" Shape=""TileButtonShape.Square"" />".Trim();

    /// <summary>
    /// One line per semantic colour, in the same order as the tiles in RenderAppearanceEffect.
    /// </summary>
    private readonly string _appearanceCode = @"
<SxTileButton Icon=""circle"" Label=""Neutral"" Appearance=""TileButtonAppearance.Neutral"" />
<SxTileButton Icon=""heart"" Label=""Brand"" Appearance=""TileButtonAppearance.Brand"" />
<SxTileButton Icon=""circle-check"" Label=""Success"" Appearance=""TileButtonAppearance.Success"" />
<SxTileButton Icon=""triangle-exclamation"" Label=""Warning"" Appearance=""TileButtonAppearance.Warning"" />
<SxTileButton Icon=""circle-xmark"" Label=""Danger"" Appearance=""TileButtonAppearance.Danger"" />".Trim();

    /// <summary>
    /// The @* *@ markers are Razor comments inside the displayed snippet. They label its sections
    /// for the reader and are not comments in this class.
    /// </summary>
    private readonly string _variantCode = @"
@* Neutral *@
<SxTileButton Icon=""star"" Label=""Subtle"" Variant=""TileButtonVariant.Subtle"" />
<SxTileButton Icon=""star"" Label=""Filled"" Variant=""TileButtonVariant.Filled"" />
<SxTileButton Icon=""star"" Label=""Outline"" Variant=""TileButtonVariant.Outline"" />
<SxTileButton Icon=""star"" Label=""Ghost"" Variant=""TileButtonVariant.Ghost"" />

@* Brand *@
<SxTileButton Icon=""heart"" Label=""Subtle"" Variant=""TileButtonVariant.Subtle"" Appearance=""TileButtonAppearance.Brand"" />
<SxTileButton Icon=""heart"" Label=""Filled"" Variant=""TileButtonVariant.Filled"" Appearance=""TileButtonAppearance.Brand"" />".Trim();

    /// <summary>
    /// Split into two commented sections, matching the two captioned rows that RenderStateEffect
    /// draws.
    /// </summary>
    private readonly string _stateCode = @"
@* 标签行数 *@
<SxTileButton Icon=""boxes-stacked"" Label=""Very Long Name"" LabelLines=""1"" />
<SxTileButton Icon=""boxes-stacked"" Label=""Very Long Name"" LabelLines=""2"" />

@* 状态 *@
<SxTileButton Icon=""check"" Label=""Normal"" />
<SxTileButton Icon=""ban"" Label=""Disabled"" Disabled=""true"" />
<SxTileButton Icon=""spinner"" Label=""Loading"" Loading=""true"" />".Trim();

    /// <summary>
    /// Each long style attribute sits on its own indented line. The break falls inside the tag, so
    /// each tile is still a single self-closing element.
    /// </summary>
    private readonly string _customCode = @"
@* 自定义样式 *@
<SxTileButton Icon=""palette"" Label=""Custom Icon""
              IconContainerStyle=""background: linear-gradient(135deg, #667eea, #764ba2); border-color: transparent; color: #fff;"" />
<SxTileButton Icon=""fire"" Label=""Bold Label""
              LabelStyle=""color: var(--sx-colorBrandForeground1); font-weight: 600;"" />

@* 导航 *@
<SxTileButton Icon=""house"" Label=""Go Home"" Href=""/"" />".Trim();
}
