/*
 * Serves a workbench page that shows the SxAppRouter component in a playground with a live
 * preview, tabbed usage samples and a property inspector. OnInitialized builds the inspector
 * groups and the first code snippet before the first render. The inspector reports edits through
 * HandleUpdate, which stores Id, Class, Style and Title in fields and rebuilds the snippet
 * strings. Each render reads those fields again: RenderBlazor passes them to the live SxAppRouter,
 * and BuildRenderTree hands the snippet strings to the playground. The scenario cards pair fixed
 * razor samples with short text fragments that describe each case.
 */
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Components.App;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;
using Microsoft.AspNetCore.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;
using System.Collections.Generic;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// Makes the page reachable at /components/SxAppRouter through Blazor routing.
/// </summary>
[Route("/components/SxAppRouter")]
public class SxAppRouterPage : ComponentBase
{
    /// <summary>
    /// These four fields hold the values the inspector edits; they start empty, so the preview
    /// router and the code snippet begin with none of these attributes set.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    /// <summary>
    /// Built in OnInitialized and passed to the playground on every render; HandleUpdate never
    /// rebuilds it.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// Rebuilt by UpdateSnippets after initialization and after each inspector edit, then read by
    /// BuildRenderTree on the next render.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    /// <summary>
    /// Stays "razor" because the code shown in the playground is always a Blazor tag.
    /// </summary>
    private string _codeLang = "razor";

    /// <summary>
    /// The verbatim string opens with a line break, so Trim removes it; inside the string, doubled
    /// quotes stand for single quotes.
    /// </summary>
    private readonly string _blazorBasicCode = @"
<SxAppRouter CurrentView=""@Body"" />".Trim();

    /// <summary>
    /// Sample for the state scenario: a resolver maps "/" to a page and returns null for every
    /// other path.
    /// </summary>
    private readonly string _blazorStateCode = @"
<SxAppRouter RouteResolver=""@ResolveRoute"" />

@code {
    RenderFragment? ResolveRoute(string path) => path switch
    {
        ""/"" => @<HomePage />,
        _ => null
    };
}".Trim();

    /// <summary>
    /// Sample for the advanced scenario, which adds NotFoundContent for paths the resolver returns
    /// null for.
    /// </summary>
    private readonly string _blazorAdvancedCode = @"
<SxAppRouter RouteResolver=""@ResolveRoute"" NotFoundContent=""@NotFound"" />".Trim();

    /// <summary>
    /// Used both as the HTML tab's sample code and, through UpdateSnippets, as the playground's
    /// HTML preview.
    /// </summary>
    private readonly string _htmlBasicCode = @"<!-- HTML preview not available for SxAppRouter -->";

    /// <summary>
    /// Builds two sections: a header with the title and a one-line description, then a filling
    /// section holding the playground. The sequence numbers are fixed literals, one per code
    /// position, so the renderer can match old and new output when diffing.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxSection>(0);
        __builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        __builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        __builder.AddAttribute(3, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((ctx) =>
        {
            ctx.OpenComponent<SxPageBox>(4);
            ctx.AddComponentParameter(5, "PaddingSize", ControlSize.Small);
            ctx.AddAttribute(6, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((ctx) =>
            {
                ctx.OpenComponent<SxTypography>(7);
                ctx.AddComponentParameter(8, "Variant", TypographyVariant.H2);
                ctx.AddAttribute(9, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((ctx) =>
{
ctx.AddMarkupContent(10, "SxAppRouter 应用路由");
}));
                ctx.CloseComponent();
                // Whitespace between the two typography components is kept as a text node, which
                // preserves the spacing between the heading and its description.
                ctx.AddMarkupContent(11, "\n        ");
                ctx.OpenComponent<SxTypography>(12);
                ctx.AddComponentParameter(13, "Variant", TypographyVariant.Body2);
                ctx.AddAttribute(14, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((ctx) =>
{
ctx.AddMarkupContent(15, "支持堆栈式导航与页面状态保留的路由容器。");
}));
                ctx.CloseComponent();
            }));
            ctx.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.AddMarkupContent(16, "\n\n");
        __builder.OpenComponent<SxSection>(17);
        __builder.AddComponentParameter(18, "GutterSize", ControlSize.None);
        // Fill set on both this section and its page box lets the playground take the remaining
        // height below the header.
        __builder.AddComponentParameter(19, "Fill", true);
        __builder.AddAttribute(20, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((ctx) =>
        {
            ctx.OpenComponent<SxPageBox>(21);
            ctx.AddComponentParameter(22, "Fill", true);
            ctx.AddComponentParameter(23, "PaddingSize", ControlSize.None);
            ctx.AddComponentParameter(24, "EnableSafeArea", false);
            ctx.AddAttribute(25, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((ctx) =>
            {
                ctx.OpenComponent<SxComponentPlayground>(26);
                ctx.AddComponentParameter(27, "ComponentName", "SxAppRouter");
                // Each render wraps the showcase and the live preview in new delegates, so the
                // playground always runs them against the current field values.
                ctx.AddComponentParameter(28, "Showcase", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => { RenderShowcase(__builder3); }));
                ctx.AddComponentParameter(29, "BlazorPreview", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => { RenderBlazor(__builder3); }));
                // These string parameters carry whatever UpdateSnippets last produced. Because
                // OnInitialized runs first, they are already set on the first render.
                ctx.AddComponentParameter(30, "HtmlPreview", _htmlSnippet);
                ctx.AddComponentParameter(31, "ConfigPreview", _configSnippet);
                ctx.AddComponentParameter(32, "CurrentCode", _currentCode);
                ctx.AddComponentParameter(33, "CodeLanguage", _codeLang);
                ctx.AddComponentParameter(34, "InspectorGroups", _inspectorGroups);
                // The callback is created with this page as its receiver, so after HandleUpdate
                // returns, ComponentBase re-renders the page and the new snippet and attributes
                // reach the playground.
                ctx.AddComponentParameter(35, "OnPropertyUpdate", EventCallback.Factory.Create<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                ctx.CloseComponent();
            }));
            ctx.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render, so the inspector and the snippets are ready when
    /// BuildRenderTree first reads them.
    /// </summary>
    protected override void OnInitialized()
    {
        // Each item takes the field value at this moment, which is an empty string. Later edits
        // change the fields, not these items.
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new List<PropertyItem>
                {
                    new PropertyItem { Id = "id", Label = "Id", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _id },
                    new PropertyItem { Id = "class", Label = "Class", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _class },
                    new PropertyItem { Id = "style", Label = "Style", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _style },
                    new PropertyItem { Id = "title", Label = "Title", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _title },
                    new PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };
        // Without this call _currentCode would stay empty on the first render, and the playground
        // would show no code until the first edit.
        UpdateSnippets();
    }

    /// <summary>
    /// Maps an inspector edit onto one field by its id, then rebuilds the snippets. For example, an
    /// update with Id "style" and Value "color:red" sets _style to "color:red".
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        // Ids that match no case, such as "additionalAttributes", fall through without a change,
        // but the snippets are still rebuilt.
        switch (args.Id)
        {
            case "id":
                // A null value becomes an empty string, which UpdateSnippets treats as unset and
                // leaves out of the code. A non-string value is stored as its ToString text.
                _id = args.Value?.ToString() ?? "";
                break;
            case "class":
                _class = args.Value?.ToString() ?? "";
                break;
            case "style":
                _style = args.Value?.ToString() ?? "";
                break;
            case "title":
                _title = args.Value?.ToString() ?? "";
                break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// Live preview: a wrapper div around a real SxAppRouter, given fixed current and not-found
    /// views plus the four edited attributes as they stand when the fragment runs.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenElement(36, "div");
        __builder.AddAttribute(37, "class", "sx-app-router-preview");
        __builder.AddAttribute(38, "b-wsde2ui6ld");
        __builder.OpenComponent<SxAppRouter>(39);
        // Both views are passed at once. GetCurrentView and GetNotFoundView build new fragments on
        // each call, so the router receives new delegate instances on every render.
        __builder.AddComponentParameter(40, "CurrentView", GetCurrentView());
        __builder.AddComponentParameter(41, "NotFoundContent", GetNotFoundView());
        // Empty strings are passed as they are, while UpdateSnippets omits empty values from the
        // code text, so the preview and the shown code can differ in whether an attribute is
        // present.
        __builder.AddComponentParameter(42, "Id", _id);
        __builder.AddComponentParameter(43, "Class", _class);
        __builder.AddComponentParameter(44, "Style", _style);
        __builder.AddComponentParameter(45, "Title", _title);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Builds two tabs. The Blazor tab stacks three scenario groups, each pairing a descriptive
    /// effect fragment with its fixed razor sample. The HTML tab has one group with the placeholder
    /// comment.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(46);
        __builder.AddComponentParameter(47, "Orientation", BrinoRex.Blazor.Components.StackOrientation.Vertical);
        __builder.AddComponentParameter(48, "Gap", ControlSize.Large);
        __builder.AddAttribute(49, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<SxTabs>(50);
            __builder2.AddComponentParameter(51, "Appearance", TabsAppearance.Subtle);
            __builder2.AddAttribute(52, "ChildContent", (RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<SxTabPanel>(53);
                __builder3.AddComponentParameter(54, "Id", "blazor-group");
                __builder3.AddComponentParameter(55, "Label", "Blazor");
                __builder3.AddComponentParameter(56, "ContentPadding", "var(--sx-spacing-md) 0");
                __builder3.AddAttribute(57, "ChildContent", (RenderFragment)((__builder4) =>
                {
                    __builder4.OpenComponent<SxStack>(58);
                    __builder4.AddComponentParameter(59, "Orientation", BrinoRex.Blazor.Components.StackOrientation.Vertical);
                    __builder4.AddComponentParameter(60, "Gap", ControlSize.Medium);
                    __builder4.AddComponentParameter(61, "HorizontalAlignment", HorizontalAlignment.Stretch);
                    __builder4.AddAttribute(62, "ChildContent", (RenderFragment)((__builder5) =>
                    {
                        // Each group gets its Effect fragment and a fixed code string, so these
                        // cards do not change when the inspector edits the fields.
                        __builder5.OpenComponent<WorkbenchScenarioGroup>(63);
                        __builder5.AddComponentParameter(64, "Title", "基础使用场景");
                        __builder5.AddComponentParameter(65, "Effect", RenderBlazorBasicEffect);
                        __builder5.AddComponentParameter(66, "Code", _blazorBasicCode);
                        __builder5.AddComponentParameter(67, "Language", "razor");
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(68, "\n                        ");
                        __builder5.OpenComponent<WorkbenchScenarioGroup>(69);
                        __builder5.AddComponentParameter(70, "Title", "状态与异常场景");
                        __builder5.AddComponentParameter(71, "Effect", RenderBlazorStateEffect);
                        __builder5.AddComponentParameter(72, "Code", _blazorStateCode);
                        __builder5.AddComponentParameter(73, "Language", "razor");
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(74, "\n                        ");
                        __builder5.OpenComponent<WorkbenchScenarioGroup>(75);
                        __builder5.AddComponentParameter(76, "Title", "组合与高级场景");
                        __builder5.AddComponentParameter(77, "Effect", RenderBlazorAdvancedEffect);
                        __builder5.AddComponentParameter(78, "Code", _blazorAdvancedCode);
                        __builder5.AddComponentParameter(79, "Language", "razor");
                        __builder5.CloseComponent();
                    }));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(80, "\n                ");
                // The HTML tab holds a single scenario, because only a placeholder exists for this
                // component in HTML.
                __builder3.OpenComponent<SxTabPanel>(81);
                __builder3.AddComponentParameter(82, "Id", "html-group");
                __builder3.AddComponentParameter(83, "Label", "HTML");
                __builder3.AddComponentParameter(84, "ContentPadding", "var(--sx-spacing-md) 0");
                __builder3.AddAttribute(85, "ChildContent", (RenderFragment)((__builder4) =>
                {
                    __builder4.OpenComponent<SxStack>(86);
                    __builder4.AddComponentParameter(87, "Orientation", BrinoRex.Blazor.Components.StackOrientation.Vertical);
                    __builder4.AddComponentParameter(88, "Gap", ControlSize.Medium);
                    __builder4.AddComponentParameter(89, "HorizontalAlignment", HorizontalAlignment.Stretch);
                    __builder4.AddAttribute(90, "ChildContent", (RenderFragment)((__builder5) =>
                    {
                        __builder5.OpenComponent<WorkbenchScenarioGroup>(91);
                        __builder5.AddComponentParameter(92, "Title", "基础使用场景");
                        __builder5.AddComponentParameter(93, "Effect", RenderHtmlBasicEffect);
                        __builder5.AddComponentParameter(94, "Code", _htmlBasicCode);
                        __builder5.AddComponentParameter(95, "Language", "html");
                        __builder5.CloseComponent();
                    }));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// The effect fragments render a short text card in place of a working router and describe how
    /// the matching sample behaves.
    /// </summary>
    private RenderFragment RenderBlazorBasicEffect => __builder =>
    {
        __builder.OpenElement(96, "div");
        __builder.AddAttribute(97, "class", "sx-app-router-card");
        __builder.AddAttribute(98, "b-wsde2ui6ld");
        __builder.OpenComponent<SxTypography>(99);
        __builder.AddComponentParameter(100, "Variant", TypographyVariant.Body2);
        __builder.AddAttribute(101, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.AddMarkupContent(102, "当前页面以 CurrentView 方式呈现。");
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// The text says RouteResolver resolves paths and caches views, describing the state sample
    /// above.
    /// </summary>
    private RenderFragment RenderBlazorStateEffect => __builder =>
    {
        __builder.OpenElement(103, "div");
        __builder.AddAttribute(104, "class", "sx-app-router-card");
        __builder.AddAttribute(105, "b-wsde2ui6ld");
        __builder.OpenComponent<SxTypography>(106);
        __builder.AddComponentParameter(107, "Variant", TypographyVariant.Body2);
        __builder.AddAttribute(108, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.AddMarkupContent(109, "通过 RouteResolver 解析路径并缓存视图。");
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// The text says NotFoundContent is shown when RouteResolver returns null, matching the
    /// advanced sample's parameters.
    /// </summary>
    private RenderFragment RenderBlazorAdvancedEffect => __builder =>
    {
        __builder.OpenElement(110, "div");
        __builder.AddAttribute(111, "class", "sx-app-router-card");
        __builder.AddAttribute(112, "b-wsde2ui6ld");
        __builder.OpenComponent<SxTypography>(113);
        __builder.AddComponentParameter(114, "Variant", TypographyVariant.Body2);
        __builder.AddAttribute(115, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.AddMarkupContent(116, "RouteResolver 返回 null 时显示 NotFoundContent。");
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Unlike the other effect fragments, this one has no card div around its text.
    /// </summary>
    private RenderFragment RenderHtmlBasicEffect => __builder =>
    {
        __builder.OpenComponent<SxTypography>(117);
        __builder.AddComponentParameter(118, "Variant", TypographyVariant.Body2);
        __builder.AddAttribute(119, "ChildContent", (RenderFragment)((__builder2) =>
        {
            // AddContent writes the text as an encoded text node, while the other fragments insert
            // their strings as markup through AddMarkupContent.
            __builder2.AddContent(120, "HTML preview is not available for SxAppRouter.");
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Supplies the CurrentView content that RenderBlazor passes to the preview router.
    /// </summary>
    private RenderFragment GetCurrentView() => __builder =>
    {
        __builder.OpenElement(121, "div");
        __builder.AddAttribute(122, "class", "sx-app-router-card");
        __builder.AddAttribute(123, "b-wsde2ui6ld");
        __builder.OpenComponent<SxTypography>(124);
        __builder.AddComponentParameter(125, "Variant", TypographyVariant.Body2);
        __builder.AddAttribute(126, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.AddMarkupContent(127, "当前视图内容");
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Supplies the NotFoundContent that RenderBlazor passes to the preview router alongside the
    /// current view.
    /// </summary>
    private RenderFragment GetNotFoundView() => __builder =>
    {
        __builder.OpenElement(128, "div");
        __builder.AddAttribute(129, "class", "sx-app-router-card");
        __builder.AddAttribute(130, "b-wsde2ui6ld");
        __builder.OpenComponent<SxTypography>(131);
        __builder.AddComponentParameter(132, "Variant", TypographyVariant.Body2);
        __builder.AddAttribute(133, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.AddMarkupContent(134, "路由未命中");
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Rebuilds the HTML, config and code strings that BuildRenderTree passes to the playground. It
    /// is called after initialization and after every inspector edit.
    /// </summary>
    private void UpdateSnippets()
    {
        // The HTML and config previews are fixed texts that do not depend on the edited fields.
        _htmlSnippet = _htmlBasicCode;
        _configSnippet = "No additional config preview.";
        
        // Each attribute is written only when its field is non-empty, with a leading space, so
        // unset values leave no trace in the tag.
        string idAttr = !string.IsNullOrEmpty(_id) ? " Id=\"" + _id + "\"" : "";
        string classAttr = !string.IsNullOrEmpty(_class) ? " Class=\"" + _class + "\"" : "";
        string styleAttr = !string.IsNullOrEmpty(_style) ? " Style=\"" + _style + "\"" : "";
        string titleAttr = !string.IsNullOrEmpty(_title) ? " Title=\"" + _title + "\"" : "";
        
        // Attributes always appear in the order Id, Class, Style, Title. For example, with _id
        // "main", _style "color:red" and the others empty, the result is <SxAppRouter
        // CurrentView="@Body" Id="main" Style="color:red" />.
        _currentCode = $"<SxAppRouter CurrentView=\"@Body\"{idAttr}{classAttr}{styleAttr}{titleAttr} />";
    }
}
