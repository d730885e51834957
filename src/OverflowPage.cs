/*
 * Builds a demo page for the SxOverflow component: a page header, then a playground that holds two
 * fixed scenarios, a live preview, the inspector and code text. Private fields hold the items, the
 * overflow toggle and four base attributes. The inspector reports each edit through HandleUpdate,
 * which writes the matching field and then calls UpdateSnippets so the code text follows. The
 * preview and showcase fragments read the fields each time they run, so the next render shows the
 * new values. OnInitialized must run before the first render, because it fills the inspector
 * groups and the code strings.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using System.Collections.Generic;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxOverflow")]
public class OverflowPage : ComponentBase
{
    /// <summary>
    /// The sequence numbers given to the builder are fixed for each call site, so the renderer can
    /// match frames between renders; reusing or reordering them would make it compare the wrong
    /// frames.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxOverflow (溢出处理)");
        __builder.AddComponentParameter(2, "Description", "用于处理容器内内容溢出展示。");
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\n\n");

        __builder.OpenComponent<SxSection>(4);
        __builder.AddComponentParameter(5, "GutterSize", (ControlSize)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<ControlSize>(ControlSize.Xs));
        __builder.AddComponentParameter(6, "Fill", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<SxPageBox>(8);
            __builder2.AddComponentParameter(9, "Fill", true);
            __builder2.AddComponentParameter(10, "PaddingSize", ControlSize.Xs);
            __builder2.AddComponentParameter(11, "EnableSafeArea", false);
            __builder2.AddAttribute(12, "ChildContent", (RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<SxComponentPlayground>(13);
                __builder3.AddComponentParameter(14, "ComponentName", "SxOverflow");
                // Showcase and BlazorPreview are passed as fragments, not as rendered output, so
                // each one reads the current fields whenever the playground renders it.
                __builder3.AddComponentParameter(15, "Showcase", RenderShowcase);
                __builder3.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // These strings are read at render time; HandleUpdate sets them before the
                // re-render that follows the callback.
                __builder3.AddComponentParameter(17, "HtmlPreview", (string)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_htmlSnippet));
                __builder3.AddComponentParameter(18, "ConfigPreview", (string)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_configSnippet));
                __builder3.AddComponentParameter(19, "CurrentCode", (string)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_currentCode));
                __builder3.AddComponentParameter(20, "CodeLanguage", (string)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_codeLang));
                __builder3.AddComponentParameter(21, "InspectorGroups", (global::System.Collections.Generic.List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup>)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup>>(_inspectorGroups));
                // Create binds HandleUpdate with this page as receiver, so ComponentBase
                // re-renders the page after each inspector update.
                __builder3.AddComponentParameter(22, "OnPropertyUpdate", (global::Microsoft.AspNetCore.Components.EventCallback<global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate)));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    #region State
    /// <summary>
    /// The inspector's "items" property starts with a reference to this same list object; an
    /// "items" update replaces the field rather than editing the list.
    /// </summary>
    private List<string> _items = new() { "按钮 A", "按钮 B", "按钮 C", "按钮 D", "按钮 E" };
    private bool _showOverflow = true;
    /// <summary>
    /// An empty string means the attribute is left out of the generated code, yet the preview still
    /// receives it as an empty string.
    /// </summary>
    private string _id = "", _class = "", _style = "", _title = "";

    /// <summary>
    /// Stays empty until OnInitialized fills it with two groups.
    /// </summary>
    private List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    /// <summary>
    /// No code path changes this language tag for the code panel.
    /// </summary>
    private string _codeLang = "razor";
    #endregion

    protected override void OnInitialized()
    {
        // Each Value takes the field as it is now; the strings and the bool are copied, so later
        // edits through HandleUpdate change the fields but not these entries.
        _inspectorGroups = new()
        {
            new() {
                Title = "溢出配置",
                Properties = new() {
                    new() { Id="items", Label="Items", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.List, Value=_items },
                    new() { Id="showOverflow", Label="显示溢出 (OverflowTemplate)", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value=_showOverflow },
                }
            },
            new() {
                Title = "基础属性 (继承)",
                Properties = new() {
                    new() { Id="id", Label="Id", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value=_id },
                    new() { Id="class", Label="Class", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value=_class },
                    new() { Id="style", Label="Style", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value=_style },
                    new() { Id="title", Label="Title", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value=_title },
                    new() { Id="additionalAttributes", Label="AdditionalAttributes", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value="Dictionary", IsReadOnly=true, Hint="Inspector does not support dictionary editing." },
                }
            }
        };
        // Without this call the code panel would show an empty string until the first edit.
        UpdateSnippets();
    }

    private void HandleUpdate(BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs args)
    {
        // The ids must match those declared in OnInitialized. An unmatched id, such as the
        // read-only "additionalAttributes", changes no field, but the snippets are still rebuilt.
        switch (args.Id)
        {
            // A null value gives an empty list; a non-null value must be a List<string>, as the
            // cast requires.
            case "items": _items = (List<string>)(args.Value ?? new List<string>()); break;
            // Null falls back to true, the same as the field's starting value.
            case "showOverflow": _showOverflow = (bool)(args.Value ?? true); break;
            // Null becomes "", which UpdateSnippets treats as no attribute.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// Each access builds a new fragment that captures this page, so the fields are read when the
    /// fragment runs, not when it is created.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(23);
        __builder.AddComponentParameter(24, "ContentMode", (ArtboardContentMode)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<ArtboardContentMode>(ArtboardContentMode.CenterNoScroll));
        __builder.AddAttribute(25, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.OpenElement(26, "div");
            __builder2.AddAttribute(27, "class", "sx-overflow-preview");
            __builder2.AddAttribute(28, "b-dxwc0053ak");

            // This instance gets every setting from the page state: items, item template, the
            // optional overflow template and the four base attributes.
            __builder2.OpenComponent<Blazor.Components.SxOverflow<string>>(29);
            __builder2.AddAttribute(30, "Items", (IEnumerable<string>)_items);
            __builder2.AddAttribute(31, "ItemTemplate", GetItemTemplate());
            // GetOverflowTemplate is called on every render, so turning _showOverflow off passes
            // null here on the next render.
            __builder2.AddAttribute(32, "OverflowTemplate", GetOverflowTemplate());
            __builder2.AddAttribute(33, "Id", _id);
            __builder2.AddAttribute(34, "Class", _class);
            __builder2.AddAttribute(35, "Style", _style);
            __builder2.AddAttribute(36, "Title", _title);
            __builder2.CloseComponent();

            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Maps each item to an outline SxButton labelled with the item text; all three SxOverflow
    /// instances on the page share it.
    /// </summary>
    private RenderFragment<string> GetItemTemplate() => item => (__builder) =>
    {
        __builder.OpenComponent<SxButton>(37);
        __builder.AddComponentParameter(38, "Appearance", ButtonAppearance.Outline);
        __builder.AddAttribute(39, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.AddContent(40, item);
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Two fixed scenarios, each pairing a rendered effect with the code text shown beside it.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(41);
        __builder.AddComponentParameter(42, "Orientation", (StackOrientation)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<StackOrientation>(StackOrientation.Vertical));
        __builder.AddComponentParameter(43, "Gap", (ControlSize)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<ControlSize>(ControlSize.Xl));
        __builder.AddAttribute(44, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<Workbench.Components.WorkbenchScenarioGroup>(45);
            __builder2.AddComponentParameter(46, "Title", "按钮溢出");
            __builder2.AddComponentParameter(47, "Effect", RenderButtons);
            __builder2.AddComponentParameter(48, "Code", (string)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_buttonsCode));
            __builder2.AddComponentParameter(49, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(50, "\n            ");
            __builder2.OpenComponent<Workbench.Components.WorkbenchScenarioGroup>(51);
            __builder2.AddComponentParameter(52, "Title", "自定义溢出入口");
            __builder2.AddComponentParameter(53, "Effect", RenderCustomOverflow);
            __builder2.AddComponentParameter(54, "Code", (string)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_customCode));
            __builder2.AddComponentParameter(55, "Language", "razor");
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Passes only Items and ItemTemplate, with no overflow template, but it shares _items, so an
    /// "items" edit in the inspector also changes this scenario.
    /// </summary>
    private RenderFragment RenderButtons => __builder =>
    {
        __builder.OpenComponent<SxOverflow<string>>(56);
        __builder.AddAttribute(57, "Items", (IEnumerable<string>)_items);
        __builder.AddAttribute(58, "ItemTemplate", GetItemTemplate());
        __builder.CloseComponent();
    };

    /// <summary>
    /// Uses the same items and always passes the custom overflow template, whatever _showOverflow
    /// holds.
    /// </summary>
    private RenderFragment RenderCustomOverflow => __builder =>
    {
        __builder.OpenComponent<SxOverflow<string>>(59);
        __builder.AddAttribute(60, "Items", (IEnumerable<string>)_items);
        __builder.AddAttribute(61, "ItemTemplate", GetItemTemplate());
        __builder.AddAttribute(62, "OverflowTemplate", GetCustomOverflowTemplate());
        __builder.CloseComponent();
    };

    /// <summary>
    /// Always renders a transparent button with an ellipsis icon and a fixed label; unlike
    /// GetOverflowTemplate it does not depend on _showOverflow.
    /// </summary>
    private RenderFragment<IEnumerable<string>> GetCustomOverflowTemplate() => items => (__builder) =>
    {
        __builder.OpenComponent<SxButton>(63);
        __builder.AddComponentParameter(64, "Appearance", ButtonAppearance.Transparent);
        __builder.AddComponentParameter(65, "IconStart", "ellipsis");
        __builder.AddAttribute(66, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.AddMarkupContent(67, "更多");
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Returns a template only while _showOverflow is true; when it is false the result is null,
    /// and the preview's OverflowTemplate parameter is set to null.
    /// </summary>
    private RenderFragment<IEnumerable<string>> GetOverflowTemplate() => _showOverflow ? (items => (__builder) =>
    {
        __builder.OpenComponent<SxButton>(68);
        __builder.AddComponentParameter(69, "Appearance", ButtonAppearance.Transparent);
        __builder.AddComponentParameter(70, "IconStart", "ellipsis");
        __builder.AddAttribute(71, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.AddMarkupContent(72, "更多");
        }));
        __builder.CloseComponent();
    }) : null;

    /// <summary>
    /// Each attribute part is either empty or a leading space plus Name="value", so the parts join
    /// with no extra spaces.
    /// </summary>
    private void UpdateSnippets()
    {
        var idMarkup = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classMarkup = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleMarkup = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleMarkup = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // Example: with _id "a" and the other three empty, the result is <SxOverflow
        // Items="@items" ItemTemplate="item => @<SxButton>@item</SxButton>" Id="a" />.
        _currentCode = $"<SxOverflow Items=\"@items\" ItemTemplate=\"item => @<SxButton>@item</SxButton>\"{idMarkup}{classMarkup}{styleMarkup}{titleMarkup} />";
        // These two strings are fixed and do not depend on any field.
        _htmlSnippet = "<!-- HTML preview not available for SxOverflow -->";
        _configSnippet = $"No additional config preview.";
    }

    /// <summary>
    /// The doubled quotes become single quotes in the verbatim string, and Trim removes the leading
    /// newline so the text starts at the tag; the inspector never changes this text.
    /// </summary>
    private readonly string _buttonsCode = @"
<SxOverflow Items=""@_items"" ItemTemplate=""item => @<SxButton>@item</SxButton>"" />".Trim();

    /// <summary>
    /// Built the same way as _buttonsCode; this fixed text does not follow inspector edits.
    /// </summary>
    private readonly string _customCode = @"
<SxOverflow Items=""@_items"" ItemTemplate=""item => @<SxButton>@item</SxButton>"">
    <OverflowTemplate>
        @<SxButton IconStart=""ellipsis"">更多</SxButton>
    </OverflowTemplate>
</SxOverflow>".Trim();
}
