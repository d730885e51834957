/*
 * Renders a page that explains the app-wide error boundary and offers two buttons that
 * deliberately cause failures, so the boundary's recovery screen can be checked by hand. The C#
 * button passes a new exception straight to the injected SxErrorService. The JS button schedules a
 * browser-side throw through JS interop, and that throw fires about 100 ms later, outside any .NET
 * call stack. The render tree is built by hand: header, then section, then page box, then a card
 * with the simulator and a usage snippet. The helper methods are handed over as RenderFragments,
 * so they run only when the child components that receive them render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Services;
using System;
using System.Threading.Tasks;

namespace BrinoRex.Workbench.Pages
{
    [Route("/services/errors")]
    public class ErrorPage : ComponentBase
    {
        /// <summary>
        /// Both services are injected by the framework before the first render and are used only
        /// from the button handlers.
        /// </summary>
        [Inject] private IJSRuntime JS { get; set; }
        [Inject] private SxErrorService ErrorService { get; set; }

        /// <summary>
        /// The Razor usage sample shown in the snippet; the "..." is literal display text and is
        /// never rendered as markup.
        /// </summary>
        private string _code = "<SxErrorBoundary>\n    <Router ... />\n</SxErrorBoundary>";

        /// <summary>
        /// Sequence numbers must stay the same for each call site on every render, because Blazor's
        /// diff matches frames by them; changing them makes the diff treat components as new and
        /// recreate them.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<SxPageHeader>(0);
            builder.AddComponentParameter(1, "Title", "SxErrorBoundary 错误边界");
            builder.AddComponentParameter(2, "Description", "应用级基础设施，捕获 C# 和 JavaScript 运行时崩溃并提供恢复界面。");
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\n\n");
            builder.OpenComponent<SxSection>(4);
            builder.AddComponentParameter(5, "GutterSize", ControlSize.Large);
            builder.AddComponentParameter(6, "Fill", true);
            builder.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
            {
                section.OpenComponent<SxPageBox>(8);
                section.AddComponentParameter(9, "Fill", true);
                section.AddAttribute(10, "ChildContent", (RenderFragment)RenderPageBoxContent);
                section.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Values 13–33 are used inside RenderSimulator, so this method picks up at 34. Each
        /// fragment runs with its own builder, so the numbers only need to be stable within that
        /// fragment.
        /// </summary>
        private void RenderPageBoxContent(RenderTreeBuilder box)
        {
            box.OpenComponent<SxCard>(11);
            box.AddAttribute(12, "ChildContent", (RenderFragment)RenderSimulator);
            box.CloseComponent();
            box.AddMarkupContent(34, "\n\n");
            box.OpenElement(35, "div");
            box.AddAttribute(36, "class", "mt-4");
            box.OpenComponent<SxTypography>(37);
            box.AddComponentParameter(38, "Variant", TypographyVariant.H4);
            box.AddComponentParameter(39, "Class", "mb-2");
            box.AddAttribute(40, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(41, "使用说明")));
            box.CloseComponent();
            box.AddMarkupContent(42, "\n    ");
            box.OpenComponent<SxCodeSnippet>(43);
            box.AddComponentParameter(44, "Language", "razor");
            box.AddComponentParameter(45, "Code", _code);
            box.CloseComponent();
            box.CloseElement();
        }

        /// <summary>
        /// Builds the centered card with the two simulator buttons, the primary button for C# and
        /// the secondary button for JS.
        /// </summary>
        private void RenderSimulator(RenderTreeBuilder card)
        {
            card.OpenElement(13, "div");
            card.AddAttribute(14, "class", "p-4 text-center");
            card.OpenComponent<SxTypography>(15);
            card.AddComponentParameter(16, "Variant", TypographyVariant.H5);
            card.AddComponentParameter(17, "Class", "mb-3");
            card.AddAttribute(18, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(19, "错误模拟器")));
            card.CloseComponent();
            card.AddMarkupContent(20, "\n        ");
            card.OpenElement(21, "div");
            card.AddAttribute(22, "class", "d-flex gap-2 justify-content-center");
            card.OpenComponent<SxButton>(23);
            card.AddComponentParameter(24, "Appearance", ButtonAppearance.Primary);
            // Creating the callback with this as receiver makes the page re-render after the
            // handler; a parameterless method is accepted even though the event carries
            // MouseEventArgs.
            card.AddComponentParameter(25, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, TriggerCSharpError));
            card.AddAttribute(26, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(27, "模拟 C# 异常")));
            card.CloseComponent();
            card.AddMarkupContent(28, "\n            ");
            card.OpenComponent<SxButton>(29);
            card.AddComponentParameter(30, "Appearance", ButtonAppearance.Secondary);
            card.AddComponentParameter(31, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, TriggerJsError));
            card.AddAttribute(32, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(33, "模拟 JS 崩溃")));
            card.CloseComponent();
            card.CloseElement();
            card.CloseElement();
        }

        /// <summary>
        /// The exception is constructed and handed over, never thrown, so it has no stack trace;
        /// how it is shown is left to SxErrorService.
        /// </summary>
        private void TriggerCSharpError()
        {
            ErrorService.HandleError(new Exception("手动触发的 C# 异常"));
        }

        /// <summary>
        /// Calls window.eval with code that only schedules the throw, so InvokeVoidAsync completes
        /// normally. The error then arrives as an uncaught browser error about 100 ms later, rather
        /// than as a JSException in this method.
        /// </summary>
        private async Task TriggerJsError()
        {
            // 执行一段会报错的 JS 代码
            await JS.InvokeVoidAsync("eval", "setTimeout(() => { throw new Error('模拟的异步 JS 崩溃'); }, 100)");
        }
    }
}
