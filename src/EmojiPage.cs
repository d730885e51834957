/*
 * A workbench page lets a developer try the emoji component with different settings. It keeps the
 * current settings in private fields. OnInitialized builds the property panel's groups from those
 * fields and then runs UpdateSnippets. Each panel edit reaches HandleUpdate, which changes one
 * field and rebuilds the snippet text. On the next render, RenderBlazor draws a live emoji from
 * the same fields. RenderShowcase and RenderDefault show a fixed default example that ignores the
 * fields.
 */
#pragma warning disable 1591

namespace BrinoRex.Workbench.Pages
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.Json;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.JSInterop;
    using BrinoRex.Blazor.Components;
    using BrinoRex.Blazor.Components.Context;
    using BrinoRex.Demos;
    using BrinoRex.Demos.Overlay;
    using BrinoRex.Demos.Theme;
    using BrinoRex.Workbench;
    using BrinoRex.Workbench.Components;
    using BrinoRex.Workbench.Layout;
    using BrinoRex.Workbench.Pages;
    using BrinoRex.Workbench.Pages.Generated;
    using BrinoRex.Workbench.Pages.InternalTests;
    using BrinoRex.Workbench.Pages.UITests;
    using BrinoRex.App.Components;
    using BrinoRex.App.Layout;
    using BrinoRex.App.Models;
    using BrinoRex.App.Pages;
    using BrinoRex.App.Services;
    using BrinoRex.Showcase;
    using BrinoRex.Identity.Account;

    /// <summary>
    /// Served at the /components/SxEmoji route; the class has no parameters, so every setting the
    /// page uses lives in its own fields.
    /// </summary>
    [global::Microsoft.AspNetCore.Components.RouteAttribute("/components/SxEmoji")]
    public class EmojiPage : global::Microsoft.AspNetCore.Components.ComponentBase
    {
        #pragma warning disable 1998
        /// <summary>
        /// Renders a header, then a filled section and page box that hold one playground component;
        /// all per-setting output comes from the fields passed to that playground.
        /// </summary>
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // The integer arguments are renderer sequence numbers; they must stay unique and
            // unchanged within this class so that re-renders are diffed against the right frames.
            __builder.OpenComponent<BrinoRex.Blazor.Components.SxPageHeader>(0);
            __builder.AddComponentParameter(1, "Title", "SxEmoji 表情符号");
            __builder.AddComponentParameter(2, "Description", "用于展示 Fluent 风格表情符号，支持样式与尺寸。");
            __builder.CloseComponent();
            __builder.AddMarkupContent(3, "\n\n");
            __builder.OpenComponent<BrinoRex.Blazor.Components.SxSection>(4);
            __builder.AddComponentParameter(5, "GutterSize", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<BrinoRex.Blazor.Components.ControlSize>(BrinoRex.Blazor.Components.ControlSize.Medium));
            __builder.AddComponentParameter(6, "Fill", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
            __builder.AddAttribute(7, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<BrinoRex.Blazor.Components.SxPageBox>(8);
                __builder2.AddComponentParameter(9, "Fill", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
                __builder2.AddComponentParameter(10, "PaddingSize", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<BrinoRex.Blazor.Components.ControlSize>(BrinoRex.Blazor.Components.ControlSize.Medium));
                __builder2.AddComponentParameter(11, "EnableSafeArea", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(false));
                __builder2.AddAttribute(12, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<BrinoRex.App.Components.SxComponentPlayground>(13);
                    __builder3.AddComponentParameter(14, "ComponentName", "SxEmoji");
                    // Passes the fragment delegates themselves, so the playground decides when and
                    // where to render the showcase and the live preview.
                    __builder3.AddComponentParameter(15, "Showcase", this.RenderShowcase);
                    __builder3.AddComponentParameter(16, "BlazorPreview", this.RenderBlazor);
                    // After UpdateSnippets has run, _htmlSnippet is always empty and
                    // _configSnippet always holds the same fixed sentence; only CurrentCode
                    // changes with the settings.
                    __builder3.AddComponentParameter(17, "HtmlPreview", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(this._htmlSnippet));
                    __builder3.AddComponentParameter(18, "ConfigPreview", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(this._configSnippet));
                    __builder3.AddComponentParameter(19, "CurrentCode", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(this._currentCode));
                    __builder3.AddComponentParameter(20, "CodeLanguage", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(this._codeLang));
                    __builder3.AddComponentParameter(21, "InspectorGroups", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup>>(this._inspectorGroups));
                    // The callback is created with this page as receiver, so after HandleUpdate
                    // returns, the page re-renders and the playground receives the new
                    // _currentCode and preview.
                    __builder3.AddComponentParameter(22, "OnPropertyUpdate", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>(this, this.HandleUpdate)));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
        }
        #pragma warning restore 1998
#nullable restore
       
    /// <summary>
    /// Starting settings are Name "Smile" and Size32; _styleEnum starts at the enum's default
    /// value. Empty strings mean "not set" and are left out of the generated markup.
    /// </summary>
    private string _name = "Smile"; private EmojiSize _size = EmojiSize.Size32; private EmojiStyle _styleEnum; private string _id = ""; private string _class = ""; private string _style = ""; private string _title = "";
    private List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    private string _htmlSnippet = ""; private string _configSnippet = ""; private string _currentCode = ""; private string _codeLang = "razor";
    protected override void OnInitialized()
    {
        // Each property Id must match a case label in HandleUpdate, or edits to it are ignored.
        // The Value entries are copied once here and are not refreshed when the fields change.
        // Select options come from Enum.GetNames, so the choices offered are exactly the member
        // names that Enum.Parse accepts later.
        _inspectorGroups = new() { 
            new() { Title = "内容配置", Properties = new() { 
                new() { Id="name", Label="名称 (Name)", Type=SxPropertyInspector.PropertyType.String, Value=_name },
                new() { Id="size", Label="尺寸 (Size)", Type=SxPropertyInspector.PropertyType.Select, Value=_size.ToString(), Options = System.Enum.GetNames<BrinoRex.Blazor.Components.EmojiSize>().ToList() },
                new() { Id="styleEnum", Label="风格 (EmojiStyle)", Type=SxPropertyInspector.PropertyType.Select, Value=_styleEnum.ToString(), Options = System.Enum.GetNames<BrinoRex.Blazor.Components.EmojiStyle>().ToList() }
            } },
            new() { Title = "基础属性 (继承)", Properties = new() { 
                new() { Id="id", Label="Id", Type=SxPropertyInspector.PropertyType.String, Value=_id },
                new() { Id="class", Label="Class", Type=SxPropertyInspector.PropertyType.String, Value=_class },
                new() { Id="style", Label="Style", Type=SxPropertyInspector.PropertyType.String, Value=_style },
                new() { Id="title", Label="Title", Type=SxPropertyInspector.PropertyType.String, Value=_title },
                new() { Id="additionalAttributes", Label="AdditionalAttributes", Type=SxPropertyInspector.PropertyType.String, Value="Dictionary", IsReadOnly=true, Hint="Inspector does not support dictionary editing." }
            } }
        };
        // Fills _currentCode before the first render, so the code panel is never blank.
        UpdateSnippets();
    }

    /// <summary>
    /// Applies one edit from the property panel, chosen by args.Id, then rebuilds the snippets in
    /// every case.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // Ids with no case, such as the read-only "additionalAttributes", leave every field
        // unchanged, but the snippets are still rebuilt.
        switch (args.Id)
        {
            // A null value becomes an empty string, which UpdateSnippets treats as an absent
            // attribute and drops from the markup.
            case "name": _name = args.Value?.ToString() ?? ""; break;
            // A null value falls back to "Size32". Any string that is not an EmojiSize member name
            // makes Enum.Parse throw, and the field then keeps its old value.
            case "size": _size = Enum.Parse<BrinoRex.Blazor.Components.EmojiSize>(args.Value?.ToString() ?? "Size32"); break;
            // A null value falls back to "Color", parsed the same way as size.
            case "styleEnum": _styleEnum = Enum.Parse<BrinoRex.Blazor.Components.EmojiStyle>(args.Value?.ToString() ?? "Color"); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // _currentCode is rebuilt only here and in OnInitialized, so the shown markup only updates
        // when a field is changed through this method.
        UpdateSnippets();
    }

    /// <summary>
    /// Reads the fields each time the fragment renders, so the live emoji always uses the latest
    /// settings; empty strings are passed through as they are.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<BrinoRex.Blazor.Components.SxArtboard>(23);
        __builder.AddComponentParameter(24, "ContentMode", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<BrinoRex.Blazor.Components.ArtboardContentMode>(ArtboardContentMode.Start));
        __builder.AddAttribute(25, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenElement(26, "div");
            __builder2.AddAttribute(27, "class", "sx-emoji-demo");
            __builder2.AddAttribute(28, "b-5648drtgxu");
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxEmoji>(29);
            __builder2.AddComponentParameter(30, "Name", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(_name));
            __builder2.AddComponentParameter(31, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<BrinoRex.Blazor.Components.EmojiSize>(_size));
            __builder2.AddComponentParameter(32, "EmojiStyle", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<BrinoRex.Blazor.Components.EmojiStyle>(_styleEnum));
            __builder2.AddComponentParameter(33, "Id", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(_id));
            __builder2.AddComponentParameter(34, "Class", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(_class));
            __builder2.AddComponentParameter(35, "Style", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(_style));
            __builder2.AddComponentParameter(36, "Title", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(_title));
            __builder2.CloseComponent();
            __builder2.CloseElement();
        }
        ));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Holds one scenario group in a vertical stack; its Effect and Code pair the fixed default
    /// example with its source text.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<BrinoRex.Blazor.Components.SxStack>(37);
        __builder.AddComponentParameter(38, "Orientation", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<BrinoRex.Blazor.Components.StackOrientation>(StackOrientation.Vertical));
        __builder.AddComponentParameter(39, "Gap", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<BrinoRex.Blazor.Components.ControlSize>(ControlSize.Large));
        __builder.AddAttribute(40, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(41);
            __builder2.AddComponentParameter(42, "Title", "默认用法");
            __builder2.AddComponentParameter(43, "Effect", RenderDefault);
            __builder2.AddComponentParameter(44, "Code", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(_defaultCode));
            __builder2.AddComponentParameter(45, "Language", "razor");
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Draws a fixed "Smile" emoji with a bold text caption; it does not read any page field, so
    /// panel edits never change it.
    /// </summary>
    private RenderFragment RenderDefault => __builder =>
    {
        __builder.OpenElement(46, "div");
        __builder.AddAttribute(47, "class", "sx-emoji-showcase");
        __builder.AddAttribute(48, "b-5648drtgxu");
        __builder.OpenComponent<BrinoRex.Blazor.Components.SxEmoji>(49);
        __builder.AddComponentParameter(50, "Name", "Smile");
        __builder.CloseComponent();
        __builder.AddMarkupContent(51, "\n            ");
        __builder.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(52);
        __builder.AddComponentParameter(53, "Variant", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<BrinoRex.Blazor.Components.TypographyVariant>(TypographyVariant.Body1Strong));
        __builder.AddAttribute(54, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.AddContent(55, "Smile");
        }
        ));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// The verbatim literal begins with a line break; Trim removes it, leaving the single line
    /// &lt;SxEmoji Name="Smile" /&gt;, which matches what RenderDefault draws.
    /// </summary>
    private readonly string _defaultCode = @"
<SxEmoji Name=""Smile"" />".Trim();

    /// <summary>
    /// Builds the markup shown in the code panel. Size and EmojiStyle are always written, because
    /// enums are never empty. The string attributes are written only when they are non-empty, and
    /// their values go in exactly as typed.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = "";
        _configSnippet = "No additional config preview.";
        var nameAttr = string.IsNullOrEmpty(_name) ? "" : $" Name=\"{_name}\"";
        var sizeAttr = $" Size=\"EmojiSize.{_size}\"";
        var styleAttr = $" EmojiStyle=\"EmojiStyle.{_styleEnum}\"";
        var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleHtmlAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";
        // Example: with Name "Smile", Size32, style Color and Class "big", with the rest empty,
        // the result is <SxEmoji Name="Smile" Size="EmojiSize.Size32" EmojiStyle="EmojiStyle.Color"
        // Class="big" />. If Name is cleared, the Name attribute disappears but Size and EmojiStyle
        // remain.
        _currentCode = $"<SxEmoji{nameAttr}{sizeAttr}{styleAttr}{idAttr}{classAttr}{styleHtmlAttr}{titleAttr} />";
    }
#nullable disable
    }
}
#pragma warning restore 1591
