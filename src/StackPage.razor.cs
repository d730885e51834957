/*
 * Renders an interactive demo page for the stacking layout component, built like the splitter
 * page: a header, a playground, a property inspector and snippet strings. OnInitialized seeds the
 * inspector with orientation, both alignments, gap and wrap, all taken from the fields.
 * HandleUpdate writes each change back into its field and refreshes the snippets, and the
 * re-render that follows passes the new values into the stack preview. Turning on wrap also adds
 * seven extra items so that wrapping has something to act on.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using System.Collections.Generic;
using System.Linq;
using System;

namespace BrinoRex.Workbench.Pages
{
    [Route("/components/SxStack")]
    public class StackPage : ComponentBase
    {
        private StackOrientation _orientation;
        private HorizontalAlignment _hAlign;
        /// <summary>
        /// Vertical alignment starts at Center while the other enums start at their default value.
        /// The inspector shows whatever these fields hold when OnInitialized runs.
        /// </summary>
        private VerticalAlignment _vAlign = VerticalAlignment.Center;
        /// <summary>
        /// Passed to the stack unchanged as a CSS length string.
        /// </summary>
        private string _gap = "1rem";
        private bool _wrap = false;
        /// <summary>
        /// Filled once in OnInitialized; updates change the fields, not these items.
        /// </summary>
        private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

        private string _htmlSnippet = "";
        private string _configSnippet = "";
        private string _currentCode = "";
        private string _codeLang = "razor";

        /// <summary>
        /// Sequence numbers are fixed per call site because Blazor diffs renders by them.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<SxPageHeader>(0);
            builder.AddComponentParameter(1, "Title", "SxStack (堆叠布局)");
            builder.AddComponentParameter(2, "Description", "最常用的布局基础组件，用于在一维方向（水平或垂直）上排列元素，支持间距、对齐和换行配置。");
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\n\n");
            builder.OpenComponent<SxSection>(4);
            builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
            builder.AddComponentParameter(6, "Fill", true);
            builder.AddComponentParameter(7, "ChildContent", (RenderFragment)(section =>
            {
                section.OpenComponent<SxPageBox>(8);
                section.AddComponentParameter(9, "Fill", true);
                section.AddComponentParameter(10, "PaddingSize", ControlSize.None);
                section.AddComponentParameter(11, "EnableSafeArea", false);
                section.AddComponentParameter(12, "ChildContent", (RenderFragment)(box =>
                {
                    box.OpenComponent<SxComponentPlayground>(13);
                    box.AddComponentParameter(14, "ComponentName", "SxStack");
                    box.AddComponentParameter(15, "BlazorPreview", RenderBlazor);
                    box.AddComponentParameter(16, "HtmlPreview", _htmlSnippet);
                    box.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                    box.AddComponentParameter(18, "CurrentCode", _currentCode);
                    box.AddComponentParameter(19, "CodeLanguage", _codeLang);
                    box.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                    // Because the callback targets this component, Blazor re-renders the page
                    // after each handled update.
                    box.AddComponentParameter(21, "OnPropertyUpdate",
                        EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                    box.CloseComponent();
                }));
                section.CloseComponent();
            }));
            builder.CloseComponent();
        }

        protected override void OnInitialized()
        {
            // Ids must match the cases in HandleUpdate. HandleUpdate expects gap as text and wrap
            // as a boxed bool.
            _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
            {
                new()
                {
                    Title = "布局配置",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new() { Id="orientation", Label="方向", Type=SxPropertyInspector.PropertyType.Enum, Value=_orientation.ToString(), Options=Enum.GetNames<StackOrientation>().ToList() },
                        new() { Id="hAlign", Label="水平对齐", Type=SxPropertyInspector.PropertyType.Enum, Value=_hAlign.ToString(), Options=Enum.GetNames<HorizontalAlignment>().ToList() },
                        new() { Id="vAlign", Label="垂直对齐", Type=SxPropertyInspector.PropertyType.Enum, Value=_vAlign.ToString(), Options=Enum.GetNames<VerticalAlignment>().ToList() }
                    }
                },
                new()
                {
                    Title = "样式配置",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new() { Id="gap", Label="间距 (Gap)", Type=SxPropertyInspector.PropertyType.String, Value=_gap },
                        new() { Id="wrap", Label="允许换行", Type=SxPropertyInspector.PropertyType.Boolean, Value=_wrap }
                    }
                }
            };
            // Sets the snippet text before the first render reads it.
            UpdateSnippets();
        }

        /// <summary>
        /// Unknown Ids fall through the switch without changing state, but the snippets are still
        /// refreshed.
        /// </summary>
        private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
        {
            switch (args.Id)
            {
                case "orientation": _orientation = Enum.Parse<StackOrientation>(args.Value?.ToString() ?? "Horizontal"); break;
                // Null falls back to a fixed name, and a string that names no member makes
                // Enum.Parse throw.
                case "hAlign": _hAlign = Enum.Parse<HorizontalAlignment>(args.Value?.ToString() ?? "Start"); break;
                case "vAlign": _vAlign = Enum.Parse<VerticalAlignment>(args.Value?.ToString() ?? "Center"); break;
                // Only null is replaced with "1rem"; an empty string is stored as it is.
                case "gap": _gap = args.Value?.ToString() ?? "1rem"; break;
                // This is an unboxing cast, so the value must be a boxed bool: a string such as
                // "true" throws InvalidCastException, while null becomes false.
                case "wrap": _wrap = (bool)(args.Value ?? false); break;
            }
            UpdateSnippets();
        }

        /// <summary>
        /// Evaluated at render time, so the fields it reads are always the current ones.
        /// </summary>
        private RenderFragment RenderBlazor => builder =>
        {
            builder.OpenComponent<SxArtboard>(22);
            builder.AddComponentParameter(23, "ContentMode", ArtboardContentMode.Centered);
            builder.AddComponentParameter(24, "ChildContent", (RenderFragment)(artboard =>
            {
                artboard.OpenElement(25, "div");
                // The wrapper is a flex container that gives the stack a full-width area at least
                // 200px tall to align within.
                artboard.AddAttribute(26, "style", "background: var(--sx-colorNeutralBackground3); padding: 1rem; border-radius: 8px; width: 100%; min-height: 200px; display: flex;");
                artboard.OpenComponent<SxStack>(27);
                artboard.AddComponentParameter(28, "Orientation", _orientation);
                artboard.AddComponentParameter(29, "HorizontalAlignment", _hAlign);
                artboard.AddComponentParameter(30, "VerticalAlignment", _vAlign);
                artboard.AddComponentParameter(31, "GapValue", _gap);
                artboard.AddComponentParameter(32, "Wrap", _wrap);
                artboard.AddComponentParameter(33, "Style", "width: 100%;");
                artboard.AddComponentParameter(34, "ChildContent", (RenderFragment)(stack =>
                {
                    stack.AddMarkupContent(35, "<div style=\"padding: 1rem; background: var(--sx-colorBrandBackground1); color: white; border-radius: 4px;\">Item 1</div>\n                ");
                    stack.AddMarkupContent(36, "<div style=\"padding: 1.5rem; background: var(--sx-colorPaletteGreenBackground3); color: white; border-radius: 4px;\">Item 2 (Taller)</div>\n                ");
                    stack.AddMarkupContent(37, "<div style=\"padding: 1rem; background: var(--sx-colorPaletteBerryBackground3); color: white; border-radius: 4px;\">Item 3</div>");
                    // With wrap off the stack holds three items. With wrap on, the loop adds items
                    // 4 through 10, ten items in all.
                    if (_wrap)
                    {
                        // The same sequence numbers repeat on every pass and the items have no
                        // keys, so renders match them by position.
                        for (int index = 4; index <= 10; index++)
                        {
                            int item = index;
                            stack.OpenElement(38, "div");
                            stack.AddAttribute(39, "style", "padding: 1rem; background: var(--sx-colorNeutralBackground5); color: white; border-radius: 4px;");
                            stack.AddContent(40, "Item ");
                            // Writes the number itself, so the labels run "Item 4" through "Item
                            // 10".
                            stack.AddContent(41, item);
                            stack.CloseElement();
                        }
                    }
                }));
                artboard.CloseComponent();
                artboard.CloseElement();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Called after initialization and after every update, but the text it writes does not
        /// depend on the chosen values.
        /// </summary>
        private void UpdateSnippets()
        {
            _htmlSnippet = $"<!-- Snippet loading... -->";
            _currentCode = $"<!-- Code loading... -->";
        }
    }
}
