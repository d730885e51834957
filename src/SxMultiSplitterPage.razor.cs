/*
 * A routed Blazor page that demonstrates a multi-panel splitter and lets the user edit its
 * settings live. Private fields hold the current settings. OnInitialized copies them into
 * property-inspector groups, and each edit comes back through HandleUpdate, which writes the
 * matching field and rebuilds the code snippets. The live preview reads the fields directly every
 * time it renders, while the snippet strings change only when UpdateSnippets runs, so any new
 * field change must be followed by that call. Two fixed showcase scenarios, each paired with a
 * matching code string, are rendered next to the editable preview.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages
{
    /// <summary>
    /// The page is built by hand in BuildRenderTree rather than from Razor markup, so every node
    /// needs its own sequence number.
    /// </summary>
    [Route("/components/SxMultiSplitter")]
    public class SxMultiSplitterPage : ComponentBase
    {
        /// <summary>
        /// Default panel sizes and minimum size. They seed both the inspector values and the first
        /// preview render.
        /// </summary>
        private string _leftSize = "220px";
        private string _rightSize = "240px";
        private string _minSize = "160px";
        /// <summary>
        /// Kept as raw text and parsed on demand by ParsePositions; the default "25, 70" parses to
        /// {25, 70}.
        /// </summary>
        private string _positions = "25, 70";
        /// <summary>
        /// Horizontal is the baseline value: UpdateSnippets leaves the Orientation attribute out of
        /// the generated code for it.
        /// </summary>
        private StackOrientation _orientation = StackOrientation.Horizontal;

        /// <summary>
        /// An empty value leaves the attribute out of the snippet, but the live preview still
        /// receives it as an empty string.
        /// </summary>
        private string _id = "";
        private string _class = "";
        private string _style = "";
        private string _title = "";

        /// <summary>
        /// Replaced entirely in OnInitialized. The same list instance is then passed to the
        /// playground on every render.
        /// </summary>
        private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

        /// <summary>
        /// These stay empty until UpdateSnippets first runs at the end of OnInitialized.
        /// </summary>
        private string _currentCode = "";
        private string _htmlSnippet = "";
        private string _configSnippet = "";
        private string _codeLang = "razor";

        /// <summary>
        /// Renders a header section and a filling section that hosts the playground. Sequence
        /// numbers are fixed per call site so the render diff can match nodes between renders; they
        /// must stay unique and unchanged across renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<SxSection>(0);
            __builder.AddAttribute(1, "Background", "var(--sx-colorNeutralBackground2)");
            __builder.AddAttribute(2, "GutterSize", ControlSize.None);
            __builder.AddAttribute(3, "ChildContent", (RenderFragment)(section =>
            {
                section.OpenComponent<SxPageBox>(4);
                section.AddAttribute(5, "PaddingSize", ControlSize.Medium);
                section.AddAttribute(6, "ChildContent", (RenderFragment)(box =>
                {
                    box.OpenComponent<SxTypography>(7);
                    box.AddAttribute(8, "Variant", TypographyVariant.Title1);
                    box.AddAttribute(9, "ChildContent", (RenderFragment)(text =>
                    {
                        text.AddMarkupContent(10, "SxMultiSplitter (多栏分割)");
                    }));
                    box.CloseComponent();
                    box.AddMarkupContent(11, "\n        ");
                    box.OpenComponent<SxTypography>(12);
                    box.AddAttribute(13, "Variant", TypographyVariant.Subtitle2);
                    box.AddAttribute(14, "ChildContent", (RenderFragment)(text =>
                    {
                        text.AddMarkupContent(15, "支持多栏区域的自定义布局组合。");
                    }));
                    box.CloseComponent();
                }));
                section.CloseComponent();
            }));
            __builder.CloseComponent();
            __builder.AddMarkupContent(16, "\n\n");
            __builder.OpenComponent<SxSection>(17);
            __builder.AddAttribute(18, "GutterSize", ControlSize.None);
            __builder.AddAttribute(19, "Fill", true);
            __builder.AddAttribute(20, "ChildContent", (RenderFragment)(section =>
            {
                section.OpenComponent<SxPageBox>(21);
                section.AddAttribute(22, "Fill", true);
                section.AddAttribute(23, "PaddingSize", ControlSize.None);
                section.AddAttribute(24, "EnableSafeArea", false);
                section.AddAttribute(25, "ChildContent", (RenderFragment)(box =>
                {
                    box.OpenComponent<SxComponentPlayground>(26);
                    box.AddAttribute(27, "ComponentName", "SxMultiSplitter");
                    // Each read of these properties builds a fresh delegate that reads the fields
                    // only when it runs, so the preview always reflects the current state.
                    box.AddAttribute(28, "Showcase", RenderShowcase);
                    box.AddAttribute(29, "BlazorPreview", RenderBlazor);
                    // Strings are passed as they stand at render time. They are current only
                    // because HandleUpdate calls UpdateSnippets before the re-render that follows
                    // the event.
                    box.AddAttribute(30, "HtmlPreview", _htmlSnippet);
                    box.AddAttribute(31, "ConfigPreview", _configSnippet);
                    box.AddAttribute(32, "CurrentCode", _currentCode);
                    box.AddAttribute(33, "CodeLanguage", _codeLang);
                    box.AddAttribute(34, "InspectorGroups", _inspectorGroups);
                    // Because the callback is bound to this component, the page re-renders after
                    // HandleUpdate returns, which pushes the new snippets and preview out.
                    box.AddAttribute(35, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                    box.CloseComponent();
                }));
                section.CloseComponent();
            }));
            __builder.CloseComponent();
        }

        /// <summary>
        /// Runs once before the first render. Each inspector value is taken from the matching
        /// field, so field defaults and inspector defaults cannot drift apart.
        /// </summary>
        protected override void OnInitialized()
        {
            _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
            {
                new()
                {
                    Title = "分割布局配置",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new()
                        {
                            // Every Id here must match a case label in HandleUpdate, or edits to
                            // that row are silently ignored.
                            Id = "orientation",
                            Label = "方向 (Orientation)",
                            Type = SxPropertyInspector.PropertyType.Select,
                            Value = _orientation.ToString(),
                            Options = System.Enum.GetNames<StackOrientation>().ToList()
                        },
                        new()
                        {
                            Id = "positions",
                            Label = "分割位置 (Positions)",
                            Type = SxPropertyInspector.PropertyType.Text,
                            Value = _positions,
                            Hint = "Comma-separated percentages."
                        },
                        new()
                        {
                            Id = "leftSize",
                            Label = "左侧尺寸 (Size)",
                            Type = SxPropertyInspector.PropertyType.Text,
                            Value = _leftSize
                        },
                        new()
                        {
                            Id = "rightSize",
                            Label = "右侧尺寸 (Size)",
                            Type = SxPropertyInspector.PropertyType.Text,
                            Value = _rightSize
                        },
                        new()
                        {
                            Id = "minSize",
                            Label = "最小尺寸 (MinSize)",
                            Type = SxPropertyInspector.PropertyType.Text,
                            Value = _minSize
                        }
                    }
                },
                new()
                {
                    Title = "基础属性 (继承)",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _id },
                        new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class },
                        new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style },
                        new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title },
                        new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                    }
                }
            };

            // Without this call the first render would show an empty code panel.
            UpdateSnippets();
        }

        /// <summary>
        /// Routes an inspector edit to its field by Id. An unknown Id, such as the read-only
        /// additionalAttributes row, changes nothing but still triggers a snippet rebuild.
        /// </summary>
        private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
        {
            switch (args.Id)
            {
                // Enum.Parse matches names case-sensitively and throws on a name it does not know.
                // A null value falls back to Horizontal.
                case "orientation":
                    _orientation = System.Enum.Parse<StackOrientation>(args.Value?.ToString() ?? "Horizontal");
                    break;
                // A null value becomes an empty string. Empty positions then produce an empty
                // array for the preview and no Positions attribute in the snippet.
                case "positions": _positions = args.Value?.ToString() ?? ""; break;
                case "leftSize": _leftSize = args.Value?.ToString() ?? ""; break;
                case "rightSize": _rightSize = args.Value?.ToString() ?? ""; break;
                case "minSize": _minSize = args.Value?.ToString() ?? ""; break;
                case "id": _id = args.Value?.ToString() ?? ""; break;
                case "class": _class = args.Value?.ToString() ?? ""; break;
                case "style": _style = args.Value?.ToString() ?? ""; break;
                case "title": _title = args.Value?.ToString() ?? ""; break;
            }

            // Runs after every case, so the code panel never lags behind the preview.
            UpdateSnippets();
        }

        /// <summary>
        /// Rebuilds the Razor code text from the fields. Each optional attribute is either an empty
        /// string or a fragment that begins with a space, so the fragments can be joined directly
        /// onto the tag name.
        /// </summary>
        private void UpdateSnippets()
        {
            var orientationAttr = _orientation == StackOrientation.Horizontal ? "" : $" Orientation=\"StackOrientation.{_orientation}\"";
            // For "25, 70" this produces ` Positions="new double[] { 25, 70 }"`. Text such as ",,"
            // passes the blank check but parses to nothing, which yields an empty initializer.
            var posAttr = string.IsNullOrWhiteSpace(_positions) ? "" : $" Positions=\"new double[] {{ {ParsePositionsForSnippet()} }}\"";
            var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
            var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
            var styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
            var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

            // Both side panels share _minSize. Size and MinSize are always written, even when
            // empty, unlike the splitter attributes above.
            _currentCode = $"<SxMultiSplitter{orientationAttr}{posAttr}{idAttr}{classAttr}{styleAttr}{titleAttr}>\n" +
                           $"    <SxMultiSplitterPanel Size=\"{_leftSize}\" MinSize=\"{_minSize}\">左侧</SxMultiSplitterPanel>\n" +
                           "    <SxMultiSplitterPanel>中间</SxMultiSplitterPanel>\n" +
                           $"    <SxMultiSplitterPanel Size=\"{_rightSize}\" MinSize=\"{_minSize}\">右侧</SxMultiSplitterPanel>\n" +
                           "</SxMultiSplitter>";

            // Both are fixed placeholder texts and do not depend on any field.
            _htmlSnippet = "<!-- HTML preview not available for SxMultiSplitter -->";
            _configSnippet = "No additional config preview.";
        }

        /// <summary>
        /// Live counterpart of _currentCode. It renders the same three panels from the same fields
        /// and also adds the demo CSS classes, which the snippet leaves out.
        /// </summary>
        private RenderFragment RenderBlazor => __builder =>
        {
            __builder.OpenElement(36, "div");
            __builder.AddAttribute(37, "class", "sx-multi-splitter-preview");
            __builder.OpenComponent<SxMultiSplitter>(39);
            __builder.AddAttribute(40, "Orientation", _orientation);
            // Parsed again on every render, so a bad entry turns into 0 immediately rather than
            // being rejected.
            __builder.AddAttribute(41, "Positions", ParsePositions());
            // Empty strings are passed through here, whereas UpdateSnippets omits them from the
            // code text.
            __builder.AddAttribute(42, "Id", _id);
            __builder.AddAttribute(43, "Class", _class);
            __builder.AddAttribute(44, "Style", _style);
            __builder.AddAttribute(45, "Title", _title);
            __builder.AddAttribute(46, "ChildContent", (RenderFragment)(panels =>
            {
                panels.OpenComponent<SxMultiSplitterPanel>(47);
                // Only the outer panels get Size and MinSize. The center panel has neither,
                // matching the generated code.
                panels.AddAttribute(48, "Size", _leftSize);
                panels.AddAttribute(49, "MinSize", _minSize);
                panels.AddAttribute(50, "Class", "sx-multi-splitter-panel-demo sx-multi-splitter-panel--left");
                panels.AddAttribute(51, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(52, "\n                    左侧\n                ")));
                panels.CloseComponent();
                panels.AddMarkupContent(53, "\n                ");
                panels.OpenComponent<SxMultiSplitterPanel>(54);
                panels.AddAttribute(55, "Class", "sx-multi-splitter-panel-demo sx-multi-splitter-panel--center");
                panels.AddAttribute(56, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(57, "\n                    中间\n                ")));
                panels.CloseComponent();
                panels.AddMarkupContent(58, "\n                ");
                panels.OpenComponent<SxMultiSplitterPanel>(59);
                panels.AddAttribute(60, "Size", _rightSize);
                panels.AddAttribute(61, "MinSize", _minSize);
                panels.AddAttribute(62, "Class", "sx-multi-splitter-panel-demo sx-multi-splitter-panel--right");
                panels.AddAttribute(63, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(64, "\n                    右侧\n                ")));
                panels.CloseComponent();
            }));
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        /// <summary>
        /// Stacks two read-only scenario groups vertically. Each group pairs a fixed render
        /// fragment with the code string that describes it.
        /// </summary>
        private RenderFragment RenderShowcase => __builder =>
        {
            __builder.OpenComponent<SxStack>(65);
            __builder.AddAttribute(66, "Orientation", StackOrientation.Vertical);
            __builder.AddAttribute(67, "Gap", ControlSize.Large);
            __builder.AddAttribute(68, "ChildContent", (RenderFragment)(groups =>
            {
                groups.OpenComponent<WorkbenchScenarioGroup>(69);
                groups.AddAttribute(70, "Title", "水平布局");
                // The Effect fragment and the Code string are maintained separately, so a change
                // to one must be copied to the other by hand.
                groups.AddAttribute(71, "Effect", RenderHorizontal);
                groups.AddAttribute(72, "Code", _horizontalCode);
                groups.AddAttribute(73, "Language", "razor");
                groups.CloseComponent();
                groups.AddMarkupContent(74, "\n            ");
                groups.OpenComponent<WorkbenchScenarioGroup>(75);
                groups.AddAttribute(76, "Title", "垂直布局");
                groups.AddAttribute(77, "Effect", RenderVertical);
                groups.AddAttribute(78, "Code", _verticalCode);
                groups.AddAttribute(79, "Language", "razor");
                groups.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// A fixed horizontal example with hard-coded sizes that do not depend on the inspector
        /// fields. Its values match _horizontalCode.
        /// </summary>
        private RenderFragment RenderHorizontal => __builder =>
        {
            __builder.OpenElement(80, "div");
            __builder.AddAttribute(81, "class", "sx-multi-splitter-preview");
            __builder.OpenComponent<SxMultiSplitter>(83);
            __builder.AddAttribute(84, "ChildContent", (RenderFragment)(panels =>
            {
                panels.OpenComponent<SxMultiSplitterPanel>(85);
                panels.AddAttribute(86, "Size", "220px");
                panels.AddAttribute(87, "Class", "sx-multi-splitter-panel-demo sx-multi-splitter-panel--left");
                panels.AddAttribute(88, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(89, "\n                    左侧\n                ")));
                panels.CloseComponent();
                panels.AddMarkupContent(90, "\n                ");
                panels.OpenComponent<SxMultiSplitterPanel>(91);
                panels.AddAttribute(92, "Class", "sx-multi-splitter-panel-demo sx-multi-splitter-panel--center");
                panels.AddAttribute(93, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(94, "\n                    中间\n                ")));
                panels.CloseComponent();
                panels.AddMarkupContent(95, "\n                ");
                panels.OpenComponent<SxMultiSplitterPanel>(96);
                panels.AddAttribute(97, "Size", "240px");
                panels.AddAttribute(98, "Class", "sx-multi-splitter-panel-demo sx-multi-splitter-panel--right");
                panels.AddAttribute(99, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(100, "\n                    右侧\n                ")));
                panels.CloseComponent();
            }));
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        /// <summary>
        /// A fixed vertical example. It reuses the left and right CSS classes for the top and
        /// bottom panels and adds a vertical modifier class to the wrapper.
        /// </summary>
        private RenderFragment RenderVertical => __builder =>
        {
            __builder.OpenElement(101, "div");
            __builder.AddAttribute(102, "class", "sx-multi-splitter-preview sx-multi-splitter-preview--vertical");
            __builder.OpenComponent<SxMultiSplitter>(104);
            // This is the only difference from the horizontal case besides the sizes and labels.
            // _verticalCode shows the same attribute.
            __builder.AddAttribute(105, "Orientation", StackOrientation.Vertical);
            __builder.AddAttribute(106, "ChildContent", (RenderFragment)(panels =>
            {
                panels.OpenComponent<SxMultiSplitterPanel>(107);
                panels.AddAttribute(108, "Size", "120px");
                panels.AddAttribute(109, "Class", "sx-multi-splitter-panel-demo sx-multi-splitter-panel--left");
                panels.AddAttribute(110, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(111, "\n                    上方\n                ")));
                panels.CloseComponent();
                panels.AddMarkupContent(112, "\n                ");
                panels.OpenComponent<SxMultiSplitterPanel>(113);
                panels.AddAttribute(114, "Class", "sx-multi-splitter-panel-demo sx-multi-splitter-panel--center");
                panels.AddAttribute(115, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(116, "\n                    中间\n                ")));
                panels.CloseComponent();
                panels.AddMarkupContent(117, "\n                ");
                panels.OpenComponent<SxMultiSplitterPanel>(118);
                panels.AddAttribute(119, "Size", "160px");
                panels.AddAttribute(120, "Class", "sx-multi-splitter-panel-demo sx-multi-splitter-panel--right");
                panels.AddAttribute(121, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(122, "\n                    下方\n                ")));
                panels.CloseComponent();
            }));
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        /// <summary>
        /// Trim removes any leading or trailing whitespace so the code panel starts at the opening
        /// tag.
        /// </summary>
        private readonly string _horizontalCode = """
<SxMultiSplitter>
    <SxMultiSplitterPanel Size="220px">左侧</SxMultiSplitterPanel>
    <SxMultiSplitterPanel>中间</SxMultiSplitterPanel>
    <SxMultiSplitterPanel Size="240px">右侧</SxMultiSplitterPanel>
</SxMultiSplitter>
""".Trim();

        /// <summary>
        /// Must stay in step with the sizes and labels in RenderVertical.
        /// </summary>
        private readonly string _verticalCode = """
<SxMultiSplitter Orientation="StackOrientation.Vertical">
    <SxMultiSplitterPanel Size="120px">上方</SxMultiSplitterPanel>
    <SxMultiSplitterPanel>中间</SxMultiSplitterPanel>
    <SxMultiSplitterPanel Size="160px">下方</SxMultiSplitterPanel>
</SxMultiSplitter>
""".Trim();

        /// <summary>
        /// Turns the positions text into numbers. Blank text gives an empty array. Otherwise the
        /// text is split on commas, entries are trimmed, and empty entries are dropped, so "25,,70"
        /// gives {25, 70}. An entry that fails to parse becomes 0 instead of being removed, so "25,
        /// abc, 70" gives {25, 0, 70}. TryParse is called without a culture argument, so it uses
        /// the current culture.
        /// </summary>
        private double[] ParsePositions()
        {
            if (string.IsNullOrWhiteSpace(_positions))
            {
                return System.Array.Empty<double>();
            }

            return _positions
                .Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries | System.StringSplitOptions.TrimEntries)
                .Select(value => double.TryParse(value, out var parsed) ? parsed : 0d)
                .ToArray();
        }

        /// <summary>
        /// Formats the parsed values for the snippet with the invariant culture, so 12.5 is always
        /// written as "12.5" whatever the current culture is. Because the values are parsed first,
        /// invalid entries appear as 0 in the code, the same as in the preview.
        /// </summary>
        private string ParsePositionsForSnippet()
        {
            var values = ParsePositions();
            // An empty result gives an empty string, which UpdateSnippets places between the
            // initializer braces.
            if (values.Length == 0)
            {
                return "";
            }

            return string.Join(", ", values.Select(v => v.ToString(System.Globalization.CultureInfo.InvariantCulture)));
        }
    }
}
