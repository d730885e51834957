/*
 * Defines a routed Blazor page that builds its render tree by hand and hands everything to a
 * playground component: inspector groups, a live grid preview, a fixed showcase scenario and
 * generated code text. The private fields hold the current grid settings and are the only shared
 * state. OnInitialized builds the inspector groups from their starting values and fills the
 * snippets. After that, each inspector edit arrives through HandleUpdate, which writes one field
 * and then regenerates the code. The next render passes the new field values to both the preview
 * and the playground.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// Makes the page reachable at this path; the component has no other parameters.
/// </summary>
[Route("/components/SxGrid")]
public class GridPage : ComponentBase
{
    /// <summary>
    /// The starting values of these three fields are the defaults that UpdateSnippets leaves out of
    /// the code and that HandleUpdate falls back to on null, so changing one means changing all
    /// three places.
    /// </summary>
    private int _spacing = 2;
    private GridJustify _justify = GridJustify.Start;
    private GridAlignItems _align = GridAlignItems.Stretch;
    /// <summary>
    /// An empty string here means the attribute is left out of the generated code.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Replaced in OnInitialized; each item Id there must match a case in HandleUpdate or edits to
    /// it are dropped.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    private string _codeLang = "razor";
    /// <summary>
    /// These three are only written by UpdateSnippets and only read while rendering, so they show
    /// whatever the last UpdateSnippets call produced.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";

    /// <summary>
    /// In the verbatim string each doubled quote becomes one quote, and Trim removes the leading
    /// newline. The text is shown beside RenderDefault and must be kept matching it by hand.
    /// </summary>
    private readonly string _defaultCode = @"
<SxGrid Spacing=""2"">
    <SxGridItem Xs=""12"" Md=""6"">
        <div>A</div>
    </SxGridItem>
    <SxGridItem Xs=""12"" Md=""6"">
        <div>B</div>
    </SxGridItem>
</SxGrid>".Trim();

    /// <summary>
    /// Sequence numbers are fixed per source position so the diff can pair frames across renders;
    /// each nested fragment lambda starts its own numbering.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxGrid 响应式网格");
        builder.AddComponentParameter(2, "Description", "标准的 12 列响应式网格系统，支持多断点配置，用于构建自适应布局。");
        builder.CloseComponent();

        builder.AddMarkupContent(3, "\n\n");

        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(b =>
        {
            b.OpenComponent<SxPageBox>(8);
            b.AddComponentParameter(9, "Fill", true);
            b.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            b.AddComponentParameter(11, "EnableSafeArea", false);
            b.AddAttribute(12, "ChildContent", (RenderFragment)(b2 =>
            {
                b2.OpenComponent<SxComponentPlayground>(13);
                b2.AddComponentParameter(14, "ComponentName", "SxGrid");
                b2.AddComponentParameter(15, "Showcase", RenderShowcase);
                b2.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // The snippet strings and groups are read from the fields at render time, so a
                // render after HandleUpdate passes the updated values.
                b2.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                b2.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                b2.AddComponentParameter(19, "CurrentCode", _currentCode);
                b2.AddComponentParameter(20, "CodeLanguage", _codeLang);
                b2.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this as receiver makes the page handle the event
                // itself; for a ComponentBase that re-renders it after HandleUpdate returns.
                b2.AddComponentParameter(22, "OnPropertyUpdate",
                    EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                b2.CloseComponent();
            }));
            b.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render, so each inspector item's Value is taken from the fields'
    /// starting values.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                Title = "网格配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() 
                    { 
                        // These Ids are the keys HandleUpdate switches on; the combo options are
                        // the enum member names so Enum.Parse can read a chosen option back.
                        Id = "spacing", 
                        Label = "间距 (Spacing)", 
                        Type = SxPropertyInspector.PropertyType.Number, 
                        Value = _spacing 
                    },
                    new() 
                    { 
                        Id = "justify", 
                        Label = "对齐方式 (Justify)", 
                        Type = SxPropertyInspector.PropertyType.Combo,
                        Value = _justify.ToString(),
                        Options = Enum.GetNames<GridJustify>().ToList()
                    },
                    new() 
                    { 
                        Id = "align", 
                        Label = "垂直对齐 (AlignItems)", 
                        Type = SxPropertyInspector.PropertyType.Combo,
                        Value = _align.ToString(),
                        Options = Enum.GetNames<GridAlignItems>().ToList()
                    }
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() 
                    { 
                        // The AdditionalAttributes item is read-only and has no case in
                        // HandleUpdate, so an update carrying its Id changes no field and only
                        // reruns UpdateSnippets.
                        Id = "id", 
                        Label = "Id", 
                        Type = SxPropertyInspector.PropertyType.Text, 
                        Value = _id 
                    },
                    new() 
                    { 
                        Id = "class", 
                        Label = "Class", 
                        Type = SxPropertyInspector.PropertyType.Text, 
                        Value = _class 
                    },
                    new() 
                    { 
                        Id = "style", 
                        Label = "Style", 
                        Type = SxPropertyInspector.PropertyType.Text, 
                        Value = _style 
                    },
                    new() 
                    { 
                        Id = "title", 
                        Label = "Title", 
                        Type = SxPropertyInspector.PropertyType.Text, 
                        Value = _title 
                    },
                    new()
                    {
                        Id = "additionalAttributes",
                        Label = "AdditionalAttributes",
                        Type = SxPropertyInspector.PropertyType.Text,
                        Value = "Dictionary",
                        IsReadOnly = true,
                        Hint = "Inspector does not support dictionary editing."
                    }
                }
            }
        };

        // Without this call the first render would pass empty code text, because UpdateSnippets
        // otherwise runs only after an edit.
        UpdateSnippets();
    }

    /// <summary>
    /// Maps one inspector edit to one field by Id; unknown Ids fall through the switch without
    /// error.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // Null falls back to 2. Convert.ToInt32 rounds fractions to even, so 2.5 gives 2 and
            // 3.5 gives 4, and it throws FormatException on a non-numeric string.
            case "spacing": _spacing = Convert.ToInt32(args.Value ?? 2); break;
            // Enum.Parse is case-sensitive here and throws ArgumentException for a name that is
            // not a member; null falls back to the default member.
            case "justify": _justify = Enum.Parse<GridJustify>(args.Value?.ToString() ?? "Start"); break;
            case "align": _align = Enum.Parse<GridAlignItems>(args.Value?.ToString() ?? "Stretch"); break;
            // Null becomes empty, which UpdateSnippets treats as no attribute.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // Runs for every update, matched or not, so the code text always reflects the fields.
        UpdateSnippets();
    }

    /// <summary>
    /// Live preview that reads the fields each time it renders, so inspector edits show up after
    /// the page re-renders. At Lg the first three items take 4+4+4 = 12 columns. At Md they take
    /// 6+6 and then 12. The last two set only Xs, taking 6+6 = 12.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.FullBleed);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(b =>
        {
            b.OpenElement(0, "div");
            b.AddAttribute(1, "class", "sx-grid-demo");

            b.OpenComponent<SxGrid>(2);
            // Empty strings are passed as they are for Id, Class, Style and Title rather than
            // being left out as in the generated code.
            b.AddComponentParameter(3, "Spacing", _spacing);
            b.AddComponentParameter(4, "Justify", _justify);
            b.AddComponentParameter(5, "AlignItems", _align);
            b.AddComponentParameter(6, "Id", _id);
            b.AddComponentParameter(7, "Class", _class);
            b.AddComponentParameter(8, "Style", _style);
            b.AddComponentParameter(9, "Title", _title);

            b.AddAttribute(10, "ChildContent", (RenderFragment)(b2 =>
            {
                b2.OpenComponent<SxGridItem>(0);
                b2.AddComponentParameter(1, "Xs", 12);
                b2.AddComponentParameter(2, "Md", 6);
                b2.AddComponentParameter(3, "Lg", 4);
                b2.AddAttribute(4, "ChildContent", (RenderFragment)(b3 => 
                {
                    // This is the only frame in its own fragment, so its sequence number only has
                    // to stay constant, not follow on from the outer numbers.
                    b3.AddMarkupContent(10, "<div class=\"sx-grid-demo-item\">Item 1 (Lg:4)</div>");
                }));
                b2.CloseComponent();
                
                // Whitespace markup between items stands in for the line breaks a Razor template
                // would keep between tags.
                b2.AddMarkupContent(11, "\n                ");
                
                b2.OpenComponent<SxGridItem>(12);
                b2.AddComponentParameter(13, "Xs", 12);
                b2.AddComponentParameter(14, "Md", 6);
                b2.AddComponentParameter(15, "Lg", 4);
                b2.AddAttribute(16, "ChildContent", (RenderFragment)(b3 => 
                {
                    b3.AddMarkupContent(20, "<div class=\"sx-grid-demo-item\">Item 2 (Lg:4)</div>");
                }));
                b2.CloseComponent();
                
                b2.AddMarkupContent(21, "\n                ");
                
                b2.OpenComponent<SxGridItem>(22);
                b2.AddComponentParameter(23, "Xs", 12);
                b2.AddComponentParameter(24, "Md", 12);
                b2.AddComponentParameter(25, "Lg", 4);
                b2.AddAttribute(26, "ChildContent", (RenderFragment)(b3 => 
                {
                    b3.AddMarkupContent(30, "<div class=\"sx-grid-demo-item\">Item 3 (Lg:4)</div>");
                }));
                b2.CloseComponent();
                
                b2.AddMarkupContent(31, "\n                ");
                
                // Items 4 and 5 set no Md or Lg, so how wide they are at larger breakpoints is
                // left to SxGridItem.
                b2.OpenComponent<SxGridItem>(32);
                b2.AddComponentParameter(33, "Xs", 6);
                b2.AddAttribute(34, "ChildContent", (RenderFragment)(b3 => 
                {
                    b3.AddMarkupContent(40, "<div class=\"sx-grid-demo-item\">Item 4 (Xs:6)</div>");
                }));
                b2.CloseComponent();
                
                b2.AddMarkupContent(41, "\n                ");
                
                b2.OpenComponent<SxGridItem>(42);
                b2.AddComponentParameter(43, "Xs", 6);
                b2.AddAttribute(44, "ChildContent", (RenderFragment)(b3 => 
                {
                    b3.AddMarkupContent(50, "<div class=\"sx-grid-demo-item\">Item 5 (Xs:6)</div>");
                }));
                b2.CloseComponent();
            }));
            b.CloseComponent();
            b.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Builds the static scenario list, currently one group pairing RenderDefault with the
    /// _defaultCode text and razor highlighting.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(b =>
        {
            b.OpenComponent<WorkbenchScenarioGroup>(0);
            b.AddComponentParameter(1, "Title", "默认用法");
            b.AddComponentParameter(2, "Effect", RenderDefault);
            b.AddComponentParameter(3, "Code", _defaultCode);
            b.AddComponentParameter(4, "Language", "razor");
            b.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Hard-codes Spacing 2 and two Xs 12 / Md 6 items to mirror _defaultCode. It reads no fields,
    /// so inspector edits never change it.
    /// </summary>
    private RenderFragment RenderDefault => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-grid-demo");

        builder.OpenComponent<SxGrid>(2);
        builder.AddComponentParameter(3, "Spacing", 2);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(b =>
        {
            b.OpenComponent<SxGridItem>(0);
            b.AddComponentParameter(1, "Xs", 12);
            b.AddComponentParameter(2, "Md", 6);
            b.AddAttribute(3, "ChildContent", (RenderFragment)(i => 
            {
                i.AddMarkupContent(0, "<div class=\"sx-grid-demo-item\">A</div>");
            }));
            b.CloseComponent();
            
            b.AddMarkupContent(5, "\n                ");
            
            b.OpenComponent<SxGridItem>(6);
            b.AddComponentParameter(7, "Xs", 12);
            b.AddComponentParameter(8, "Md", 6);
            b.AddAttribute(9, "ChildContent", (RenderFragment)(i => 
            {
                i.AddMarkupContent(0, "<div class=\"sx-grid-demo-item\">B</div>");
            }));
            b.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    private void UpdateSnippets()
    {
        // Both previews are fixed text, reset on every call.
        _htmlSnippet = "<!-- HTML preview not available for SxGrid -->";
        _configSnippet = "No additional config preview.";
        
        // An attribute appears only when it differs from the default or is non-empty. For example,
        // spacing 4 with class "a" and all else default gives <SxGrid Spacing="4" Class="a">.
        var spacingAttr = _spacing != 2 ? $" Spacing=\"{_spacing}\"" : "";
        var justifyAttr = _justify != GridJustify.Start ? $" Justify=\"GridJustify.{_justify}\"" : "";
        var alignAttr = _align != GridAlignItems.Stretch ? $" AlignItems=\"GridAlignItems.{_align}\"" : "";
        var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var clsAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // The attribute order is fixed, and the body is always one Xs 12 item whatever the live
        // preview contains; \n line breaks and four-space indents lay out the snippet.
        _currentCode = $"<SxGrid{spacingAttr}{justifyAttr}{alignAttr}{idAttr}{clsAttr}{styAttr}{titleAttr}>\n    <SxGridItem Xs=\"12\">Item</SxGridItem>\n</SxGrid>";
    }
}
