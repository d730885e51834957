/*
 * Builds an interactive demo page for SxPageBox by hand with RenderTreeBuilder: a page header,
 * then a full-height section and box that hold a component playground. OnInitialized fills the
 * inspector groups from the option fields and generates the first code snippet. Each inspector
 * edit goes to HandleUpdate, which changes one field and rebuilds the snippet. Blazor then
 * re-renders the page, and the live preview and code parameters read the new field values. Two
 * fixed showcase scenarios are rendered alongside, each paired with a hard-coded markup string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

[Microsoft.AspNetCore.Components.Route("/components/SxPageBox")]
public class PageBoxPage : ComponentBase
{
    /// <summary>
    /// These start values also seed the inspector in OnInitialized. UpdateSnippets leaves an option
    /// out whenever it equals Medium, false, true and false respectively, so the first snippet is
    /// the bare tag.
    /// </summary>
    private ControlSize _padding = ControlSize.Medium;
    private bool _constrained = false;
    private bool _safeArea = true;
    private bool _fill = false;

    // Common Attrs
    private string _id = "";
    /// <summary>
    /// An empty string here means UpdateSnippets omits the attribute. The live preview still passes
    /// the empty value to SxPageBox.
    /// </summary>
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Replaced wholesale in OnInitialized. The same list instance is then handed to the playground
    /// on every render.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = new();
    private string _codeLang = "razor";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    /// <summary>
    /// Generated Razor markup for the current options. It is rebuilt only by UpdateSnippets and
    /// read when the playground renders.
    /// </summary>
    private string _currentCode = "";

    /// <summary>
    /// Trim drops the newline that follows the opening quote of the verbatim string, so the snippet
    /// starts at the tag. This text is kept in step with RenderStandard by hand: Medium padding and
    /// nothing else.
    /// </summary>
    private readonly string _standardCode = @"
<SxPageBox PaddingSize=""ControlSize.Medium"">
    内容区域
</SxPageBox>".Trim();

    /// <summary>
    /// Mirrors RenderConstrained: Large padding with the width constraint on.
    /// </summary>
    private readonly string _constrainedCode = @"
<SxPageBox Constrained=""true"" PaddingSize=""ControlSize.Large"">
    内容区域
</SxPageBox>".Trim();

    /// <summary>
    /// Sequence numbers are constants per call site so Blazor can diff renders. Nested fragments
    /// continue the count only by convention. The outer box turns off padding and safe area so the
    /// playground fills the section.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxPageBox 页面盒子");
        __builder.AddComponentParameter(2, "Description", "用于页面内容区域的标准化布局。");
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\n\n");
        __builder.OpenComponent<SxSection>(4);
        __builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(6, "Fill", true);
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(8);
            section.AddComponentParameter(9, "Fill", true);
            section.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(11, "EnableSafeArea", false);
            section.AddAttribute(12, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(13);
                box.AddComponentParameter(14, "ComponentName", "SxPageBox");
                box.AddComponentParameter(15, "Showcase", RenderShowcase);
                box.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // The snippet fields are read at render time, so the playground sees whatever the
                // last UpdateSnippets call produced.
                box.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(19, "CurrentCode", _currentCode);
                box.AddComponentParameter(20, "CodeLanguage", _codeLang);
                box.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // The callback's receiver is this page, so Blazor re-renders the page after
                // HandleUpdate returns. That re-render is what pushes the changed fields into the
                // preview and the code view.
                box.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        _inspectorGroups = new()
        {
            new PropertyResultGroup
            {
                Title = "盒子配置",
                Properties = new()
                {
                    new PropertyItem { Id="padding", Label="边距级别 (PaddingSize)", Type=PropertyType.Enum, Value=_padding.ToString(), Options=System.Enum.GetNames(typeof(ControlSize)).ToList() },
                    new PropertyItem { Id="constrained", Label="最大宽度约束", Type=PropertyType.Bool, Value=_constrained },
                    new PropertyItem { Id="safe", Label="安全区感知", Type=PropertyType.Bool, Value=_safeArea },
                    new PropertyItem { Id="fill", Label="占满高度", Type=PropertyType.Bool, Value=_fill },
                }
            },
            new PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new()
                {
                    new PropertyItem { Id="id", Label="Id", Type=PropertyType.String, Value=_id },
                    new PropertyItem { Id="class", Label="Class", Type=PropertyType.String, Value=_class },
                    new PropertyItem { Id="style", Label="Style", Type=PropertyType.String, Value=_style },
                    new PropertyItem { Id="title", Label="Title", Type=PropertyType.String, Value=_title },
                    new PropertyItem { Id="additionalAttributes", Label="AdditionalAttributes", Type=PropertyType.String, Value="Dictionary", IsReadOnly=true, Hint="Inspector does not support dictionary editing." },
                }
            }
        };
        // Runs before the first render so the code view is never empty.
        UpdateSnippets();
    }

    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null value falls back to Medium. Any other value must be one of the names offered
            // in Options, or Enum.Parse throws.
            case "padding": _padding = Enum.Parse<ControlSize>(args.Value?.ToString() ?? "Medium"); break;
            // A null value falls back to the field's start value. A value that is not a boxed bool
            // makes the cast throw.
            case "constrained": _constrained = (bool)(args.Value ?? false); break;
            case "safe": _safeArea = (bool)(args.Value ?? true); break;
            case "fill": _fill = (bool)(args.Value ?? false); break;

            // Null becomes an empty string, which drops the attribute from the snippet.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // Runs for every id, including ids with no matching case.
        UpdateSnippets();
    }

    /// <summary>
    /// An expression-bodied property, so each access yields a new delegate. The delegate reads the
    /// fields only when invoked, so it always shows the state at render time.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(0);
        __builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Manual);
        __builder.AddAttribute(2, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenElement(3, "div");
            artboard.AddAttribute(4, "class", "sx-pagebox-preview");
            artboard.OpenComponent<SxPageBox>(5);
            artboard.AddComponentParameter(6, "PaddingSize", _padding);
            artboard.AddComponentParameter(7, "Constrained", _constrained);
            artboard.AddComponentParameter(8, "EnableSafeArea", _safeArea);
            artboard.AddComponentParameter(9, "Fill", _fill);
            artboard.AddComponentParameter(10, "Id", _id);
            artboard.AddComponentParameter(11, "Class", _class);
            artboard.AddComponentParameter(12, "Style", _style);
            artboard.AddComponentParameter(13, "Title", _title);
            artboard.AddAttribute(14, "ChildContent", (RenderFragment)(box =>
            {
                // Fixed sample content. Only the box's parameters vary with the inspector.
                box.AddMarkupContent(15, "<div class=\"sx-pagebox-content\">\n                    Boxed Content (Aligned)\n                </div>");
            }));
            artboard.CloseComponent();
            artboard.CloseElement();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Each scenario pairs an Effect fragment with the code string that describes it. Editing one
    /// without the other makes them disagree.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(4);
            stack.AddComponentParameter(5, "Title", "标准布局");
            stack.AddComponentParameter(6, "Effect", RenderStandard);
            stack.AddComponentParameter(7, "Code", _standardCode);
            stack.AddComponentParameter(8, "Language", "razor");
            stack.CloseComponent();
            stack.AddMarkupContent(9, "\n            ");
            stack.OpenComponent<WorkbenchScenarioGroup>(10);
            stack.AddComponentParameter(11, "Title", "限宽布局");
            stack.AddComponentParameter(12, "Effect", RenderConstrained);
            stack.AddComponentParameter(13, "Code", _constrainedCode);
            stack.AddComponentParameter(14, "Language", "razor");
            stack.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Fixed standard sample; the inspector state has no effect on it.
    /// </summary>
    private RenderFragment RenderStandard => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sx-pagebox-preview");
        __builder.OpenComponent<SxPageBox>(2);
        __builder.AddComponentParameter(3, "PaddingSize", ControlSize.Medium);
        __builder.AddAttribute(4, "ChildContent", (RenderFragment)(box =>
        {
            box.AddMarkupContent(5, "<div class=\"sx-pagebox-content\">标准内容区域</div>");
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Fixed constrained sample; the inspector state has no effect on it.
    /// </summary>
    private RenderFragment RenderConstrained => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sx-pagebox-preview");
        __builder.OpenComponent<SxPageBox>(2);
        __builder.AddComponentParameter(3, "PaddingSize", ControlSize.Large);
        __builder.AddComponentParameter(4, "Constrained", true);
        __builder.AddAttribute(5, "ChildContent", (RenderFragment)(box =>
        {
            box.AddMarkupContent(6, "<div class=\"sx-pagebox-content\">限宽内容区域</div>");
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    private void UpdateSnippets()
    {
        // Attributes are appended in a fixed order. Take Large padding, constrained on and Id
        // "main" with everything else at its default: the result is <SxPageBox
        // PaddingSize="ControlSize.Large" Constrained="true" Id="main">.
        var padding = _padding != ControlSize.Medium ? $" PaddingSize=\"ControlSize.{_padding}\"" : "";
        var constrained = _constrained ? " Constrained=\"true\"" : "";
        var safe = !_safeArea ? " EnableSafeArea=\"false\"" : "";
        var fill = _fill ? " Fill=\"true\"" : "";
        // A null or empty field adds nothing. Otherwise the text is inserted as-is between the
        // quotes.
        var id = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var cls = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var style = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var title = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";
        
        _currentCode = $@"<SxPageBox{padding}{constrained}{safe}{fill}{id}{cls}{style}{title}>
    内容区域
</SxPageBox>";

        // Fixed texts, because the playground expects these previews to be present even though
        // this page has nothing to show in them.
        _htmlSnippet = "<!-- HTML preview not available for SxPageBox -->";
        _configSnippet = "No additional config preview.";
    }
}
