/*
 * Builds the page at the route: a header with the title and description, then a section holding a
 * box that wraps the component playground. The playground gets the showcase and live-preview
 * fragments, the three snippet strings, the code language, the inspector groups, and a callback
 * into HandleUpdate. Values flow one way into the playground on each render. Inspector edits come
 * back through HandleUpdate, which rewrites the fields these parameters read, so the next render
 * passes the new values.
 */
namespace BrinoRex.Workbench.Pages
{
    [global::Microsoft.AspNetCore.Components.RouteAttribute("/components/SxHorizontalScroll")]
    public partial class HorizontalScrollPage : global::Microsoft.AspNetCore.Components.ComponentBase
    {
        #pragma warning disable 1998
        /// <summary>
        /// The integer passed to each builder call is a sequence number that the renderer uses to
        /// match frames between renders, so each call site must keep the same number; they count up
        /// from 0 here, and the code-behind fragments carry on from 23.
        /// </summary>
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<BrinoRex.Blazor.Components.SxPageHeader>(0);
            __builder.AddComponentParameter(1, "Title", (object)("SxHorizontalScroll 横向滚动"));
            __builder.AddComponentParameter(2, "Description", (object)("用于横向展示溢出内容，提供翻页按钮与触摸滑动。"));
            __builder.CloseComponent();
            __builder.AddMarkupContent(3, "\n\n");
            __builder.OpenComponent<BrinoRex.Blazor.Components.SxSection>(4);
            // TypeCheck only fixes the argument's static type to the parameter's type; the value
            // itself passes through as given.
            __builder.AddComponentParameter(5, "GutterSize", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<BrinoRex.Blazor.Components.ControlSize>(BrinoRex.Blazor.Components.ControlSize.None));
            __builder.AddComponentParameter(6, "Fill", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
            __builder.AddAttribute(7, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<BrinoRex.Blazor.Components.SxPageBox>(8);
                __builder2.AddComponentParameter(9, "Fill", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
                __builder2.AddComponentParameter(10, "PaddingSize", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<BrinoRex.Blazor.Components.ControlSize>(BrinoRex.Blazor.Components.ControlSize.None));
                __builder2.AddComponentParameter(11, "EnableSafeArea", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(false));
                __builder2.AddAttribute(12, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<BrinoRex.App.Components.SxComponentPlayground>(13);
                    __builder3.AddComponentParameter(14, "ComponentName", (object)("SxHorizontalScroll"));
                    // Both properties return a new fragment on every read, and those fragments
                    // read the page fields when they run, so the preview reflects whatever
                    // HandleUpdate last stored.
                    __builder3.AddComponentParameter(15, "Showcase", (object)(this.RenderShowcase));
                    __builder3.AddComponentParameter(16, "BlazorPreview", (object)(this.RenderBlazor));
                    // These strings are plain fields read at render time; UpdateSnippets must have
                    // run before a render for them to match the current settings, which
                    // OnInitialized and HandleUpdate guarantee.
                    __builder3.AddComponentParameter(17, "HtmlPreview", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(this._htmlSnippet));
                    __builder3.AddComponentParameter(18, "ConfigPreview", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(this._configSnippet));
                    __builder3.AddComponentParameter(19, "CurrentCode", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(this._currentCode));
                    __builder3.AddComponentParameter(20, "CodeLanguage", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(this._codeLang));
                    __builder3.AddComponentParameter(21, "InspectorGroups", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup>>(this._inspectorGroups));
                    // Because the callback is created with this page as receiver, the page
                    // re-renders after HandleUpdate returns, so HandleUpdate needs no explicit
                    // re-render call.
                    __builder3.AddComponentParameter(22, "OnPropertyUpdate", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>(this, this.HandleUpdate)));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
