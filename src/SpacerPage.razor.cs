/*
 * Renders the gallery page for the spacer: a header, then a playground showing a live preview,
 * fixed Razor, HTML and configuration snippets, and a single read-only inspector entry. No field
 * is changed after OnInitialized, so every render produces the same output. The preview places the
 * spacer in a horizontal stack between a left button and a run made of text plus a right button.
 * The spacer's free width lands between the two groups and pushes the text and the right button to
 * the far end.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;
using BrinoRex.App.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxSpacer")]
public class SpacerPage : ComponentBase
{
    private List<PropertyResultGroup> _inspectorGroups = new();
    
    /// <summary>
    /// Tells the playground which language CurrentCode is written in; the snippet assigned below is
    /// Razor markup.
    /// </summary>
    private string _codeLang = "razor";
    /// <summary>
    /// Plain-HTML version of the same layout: a flex-grow:1 div between two buttons takes all the
    /// leftover width of the flex row.
    /// </summary>
    private string _htmlSnippet = @"<div style=""display:flex""><button>Left</button><div style=""flex-grow:1""></div><button>Right</button></div>";
    private string _configSnippet = @"{ ""type"": ""spacer"" }";
    /// <summary>
    /// Verbatim string, so its line breaks and indentation reach the code panel exactly as typed.
    /// </summary>
    private string _currentCode = @"<SxStack Orientation=""StackOrientation.Horizontal"">
    <SxButton>左侧</SxButton>
    <SxSpacer />
    <SxButton>右侧</SxButton>
</SxStack>";

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxSpacer 弹性间距");
        __builder.AddComponentParameter(2, "Description", "一个不可见的弹性容器，通过 flex-grow 占据所有剩余空间。它在工具栏、导航栏中极其好用。");
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\n\n");
        __builder.OpenComponent<SxSection>(4);
        __builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(6, "Fill", true);
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxPageBox>(8);
            __builder2.AddComponentParameter(9, "Fill", true);
            __builder2.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            __builder2.AddComponentParameter(11, "EnableSafeArea", false);
            __builder2.AddAttribute(12, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<SxComponentPlayground>(13);
                __builder3.AddComponentParameter(14, "ComponentName", "SxSpacer");
                __builder3.AddComponentParameter(15, "BlazorPreview", RenderBlazor);
                __builder3.AddComponentParameter(16, "HtmlPreview", _htmlSnippet);
                __builder3.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                __builder3.AddComponentParameter(18, "CurrentCode", _currentCode);
                __builder3.AddComponentParameter(19, "CodeLanguage", _codeLang);
                __builder3.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                __builder3.AddComponentParameter(21, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // The single text property displays the spacer's flex rule. The ReadOnly entry in Options
        // is handed to the inspector as given; this page does nothing else with it.
        _inspectorGroups = new()
        {
            new()
            {
                Title = "配置",
                Properties = new()
                {
                    new() { Id = "spacer", Label = "弹性属性", Type = PropertyType.Text, Value = "flex-grow: 1", Options = new List<string> { "ReadOnly" } }
                }
            }
        };
    }

    /// <summary>
    /// Changes no state, so the preview and the snippets stay the same whatever the inspector
    /// reports.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
    }

    /// <summary>
    /// Uses Fit content mode, where the sortable list demo uses Filled.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(22);
        __builder.AddComponentParameter(23, "ContentMode", ArtboardContentMode.Fit);
        __builder.AddAttribute(24, "ChildContent", (RenderFragment)(__builder2 =>
        {
            // The shaded, padded, rounded box frames the row so the gap opened by the spacer can
            // be seen.
            __builder2.OpenElement(25, "div");
            __builder2.AddAttribute(26, "style", "background: var(--sx-colorNeutralBackground2); padding: 1rem; border-radius: 8px;");
            __builder2.OpenComponent<SxStack>(27);
            __builder2.AddComponentParameter(28, "Orientation", StackOrientation.Horizontal);
            __builder2.AddComponentParameter(29, "VerticalAlignment", VerticalAlignment.Center);
            __builder2.AddAttribute(30, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<SxButton>(31);
                __builder3.AddComponentParameter(32, "Appearance", ButtonAppearance.Accent);
                __builder3.AddAttribute(33, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.AddMarkupContent(34, "左侧按钮");
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(35, "\n                    ");
                // Given no parameters. As the stack's only flexible child it takes the row's free
                // width, which pushes everything after it to the right end.
                __builder3.OpenComponent<SxSpacer>(36);
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(37, "\n                    ");
                __builder3.OpenComponent<SxTypography>(38);
                __builder3.AddAttribute(39, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.AddMarkupContent(40, "我被推到了右边");
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(41, "\n                    ");
                __builder3.OpenComponent<SxButton>(42);
                __builder3.AddComponentParameter(43, "Appearance", ButtonAppearance.Secondary);
                __builder3.AddAttribute(44, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.AddMarkupContent(45, "右侧按钮");
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
    };
}
