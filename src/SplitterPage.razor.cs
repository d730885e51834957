/*
 * Renders an interactive demo page for the splitter component: a header, then a playground that
 * gets a live preview fragment, snippet strings and a property inspector definition. OnInitialized
 * builds the inspector groups from the current field values and fills the snippets. When the
 * inspector reports a change, HandleUpdate writes the new value into the matching field and
 * refreshes the snippets. The preview fragment reads the fields each time it renders, so the next
 * render shows the splitter with the new orientation, appearance or position. Dragging the
 * splitter writes its position back into the same field, so the caption text follows the handle.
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
    [Route("/components/SxSplitter")]
    public class SplitterPage : ComponentBase
    {
        /// <summary>
        /// Split position as a percentage; 30 is both the starting value and the fallback
        /// HandleUpdate uses when the inspector sends null.
        /// </summary>
        private double _position = 30;
        /// <summary>
        /// Both enum fields start at their type's default value, and that value's name is what the
        /// inspector is seeded with.
        /// </summary>
        private StackOrientation _orientation;
        private SplitterAppearance _appearance;
        /// <summary>
        /// Filled once in OnInitialized; later updates change the backing fields, not these
        /// property items.
        /// </summary>
        private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

        private string _htmlSnippet = "";
        private string _configSnippet = "";
        private string _currentCode = "";
        private string _codeLang = "razor";

        /// <summary>
        /// Builds the page by hand with RenderTreeBuilder. Blazor diffs successive renders by the
        /// integer sequence numbers, so each call site keeps a fixed number, and changing them
        /// alters how updates are matched.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<SxPageHeader>(0);
            builder.AddComponentParameter(1, "Title", "SxSplitter 分割器");
            builder.AddComponentParameter(2, "Description", "提供两个内容面板及其中间的可拖拽手柄，支持多种视觉风格及水平/垂直模式。");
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
                    box.AddComponentParameter(14, "ComponentName", "SxSplitter");
                    // The lambda behind RenderBlazor reads the fields only when it runs, so the
                    // preview always reflects the state at render time.
                    box.AddComponentParameter(15, "BlazorPreview", RenderBlazor);
                    box.AddComponentParameter(16, "HtmlPreview", _htmlSnippet);
                    box.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                    box.AddComponentParameter(18, "CurrentCode", _currentCode);
                    box.AddComponentParameter(19, "CodeLanguage", _codeLang);
                    box.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                    // The callback targets this component, so after HandleUpdate returns Blazor
                    // re-renders the page, and that re-render is what makes the field changes
                    // visible.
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
            // Each property Id here must match a case in HandleUpdate. Enum options come from
            // Enum.GetNames, so any option the inspector sends back parses without error.
            _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
            {
                new()
                {
                    Title = "布局与风格",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new()
                        {
                            Id = "orientation", Label = "方向", Type = SxPropertyInspector.PropertyType.Enum,
                            Value = _orientation.ToString(),
                            Options = Enum.GetNames<StackOrientation>().ToList()
                        },
                        new()
                        {
                            Id = "appearance", Label = "外观", Type = SxPropertyInspector.PropertyType.Enum,
                            Value = _appearance.ToString(),
                            Options = Enum.GetNames<SplitterAppearance>().ToList()
                        }
                    }
                },
                new()
                {
                    Title = "状态配置",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new() { Id = "position", Label = "分割位置 (%)", Type = SxPropertyInspector.PropertyType.Number, Value = _position }
                    }
                }
            };
            // Fills the snippet strings before the first render reads them.
            UpdateSnippets();
        }

        /// <summary>
        /// Runs on each inspector change. An Id with no matching case changes no field, but the
        /// snippets are still refreshed.
        /// </summary>
        private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
        {
            switch (args.Id)
            {
                // A null value falls back to a fixed member name, and any string that names no
                // member makes Enum.Parse throw.
                case "orientation": _orientation = Enum.Parse<StackOrientation>(args.Value?.ToString() ?? "Horizontal"); break;
                case "appearance": _appearance = Enum.Parse<SplitterAppearance>(args.Value?.ToString() ?? "Standard"); break;
                // Accepts any convertible value: a boxed int 45 and the string "45" both become
                // 45.0. Null becomes 30 and a non-numeric string throws. No range check is made
                // here, so the number goes straight to the splitter.
                case "position": _position = Convert.ToDouble(args.Value ?? 30); break;
            }
            UpdateSnippets();
        }

        private RenderFragment RenderBlazor => builder =>
        {
            builder.OpenComponent<SxArtboard>(22);
            builder.AddComponentParameter(23, "ContentMode", ArtboardContentMode.Centered);
            builder.AddComponentParameter(24, "ChildContent", (RenderFragment)(artboard =>
            {
                artboard.OpenElement(25, "div");
                artboard.AddAttribute(26, "style", "height: 300px; border: 1px solid var(--sx-colorNeutralStroke1); width: 100%;");
                artboard.OpenComponent<SxSplitter>(27);
                artboard.AddComponentParameter(28, "Orientation", _orientation);
                artboard.AddComponentParameter(29, "Appearance", _appearance);
                artboard.AddComponentParameter(30, "Position", _position);
                // Keeps _position in step when the user drags the handle; otherwise the field and
                // the caption would keep the old value.
                artboard.AddComponentParameter(31, "PositionChanged",
                    EventCallback.Factory.Create<double>(this, (double value) => _position = value));
                artboard.AddComponentParameter(32, "Panel1", (RenderFragment)(panel =>
                {
                    panel.OpenElement(33, "div");
                    panel.AddAttribute(34, "class", "p-3");
                    panel.AddAttribute(35, "style", "background: var(--sx-colorNeutralBackground2); height: 100%;");
                    panel.OpenComponent<SxTypography>(36);
                    panel.AddComponentParameter(37, "Variant", TypographyVariant.H3);
                    panel.AddComponentParameter(38, "ChildContent", (RenderFragment)(text =>
                    {
                        text.AddMarkupContent(39, "左侧面板 (Panel 1)");
                    }));
                    panel.CloseComponent();
                    panel.AddMarkupContent(40, "\n                        ");
                    panel.OpenComponent<SxTypography>(41);
                    panel.AddComponentParameter(42, "Variant", TypographyVariant.Body2);
                    panel.AddComponentParameter(43, "ChildContent", (RenderFragment)(text =>
                    {
                        text.AddMarkupContent(44, "位置: ");
                        // Formats with one decimal, so 30 shows as 30.0 and 33.333 as 33.3.
                        text.AddContent(45, _position.ToString("F1"));
                        text.AddContent(46, "%");
                    }));
                    panel.CloseComponent();
                    panel.CloseElement();
                }));
                artboard.AddComponentParameter(47, "Panel2", (RenderFragment)(panel =>
                {
                    panel.OpenElement(48, "div");
                    panel.AddAttribute(49, "class", "p-3");
                    panel.AddAttribute(50, "style", "background: white; height: 100%;");
                    panel.OpenComponent<SxTypography>(51);
                    panel.AddComponentParameter(52, "Variant", TypographyVariant.H3);
                    panel.AddComponentParameter(53, "ChildContent", (RenderFragment)(text =>
                    {
                        text.AddMarkupContent(54, "右侧面板 (Panel 2)");
                    }));
                    panel.CloseComponent();
                    panel.AddMarkupContent(55, "\n                        ");
                    panel.OpenComponent<SxTypography>(56);
                    panel.AddComponentParameter(57, "Variant", TypographyVariant.Caption);
                    panel.AddComponentParameter(58, "ChildContent", (RenderFragment)(text =>
                    {
                        text.AddMarkupContent(59, "可以放置编辑器或内容视图。");
                    }));
                    panel.CloseComponent();
                    panel.CloseElement();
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
