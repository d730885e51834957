/*
 * Builds a documentation page with a live playground for SxCodeSnippet. A set of private fields
 * holds the current parameter values. OnInitialized copies them into two inspector groups, and
 * RenderBlazor reads them on every render to draw the preview. When the inspector reports an edit,
 * HandleUpdate writes the value into the matching field and calls UpdateSnippets, which rebuilds
 * the markup passed as CurrentCode. The inspector item Ids must equal the case labels in
 * HandleUpdate, or edits are silently dropped. A fixed showcase of three scenarios renders beside
 * the playground and ignores the edited state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using System.Collections.Generic;

namespace BrinoRex.Workbench.Pages
{
    /// <summary>
    /// The route makes the page reachable at this path, and all visible output comes from the
    /// BuildRenderTree override below.
    /// </summary>
    [Route("/components/SxCodeSnippet")]
    public class CodeSnippetPage : ComponentBase
    {
        /// <summary>
        /// Live parameter values for the previewed snippet. Each one seeds its inspector item once,
        /// feeds RenderBlazor on every render and is turned into markup by UpdateSnippets, so
        /// changing a default here changes all three together.
        /// </summary>
        private string _code = "Console.WriteLine(\"Hello BrinoRex\");";
        private string _language = "csharp";
        private bool _showLineNumbers;
        /// <summary>
        /// Starts as true; UpdateSnippets writes the Scrollable attribute in both states, so this
        /// default is always visible in the generated markup.
        /// </summary>
        private bool _scrollable = true;
        private string _minHeight = "8rem";
        private string _maxHeight = "16rem";
        private bool _disabled;
        /// <summary>
        /// An empty string here means UpdateSnippets leaves the matching attribute out of the
        /// generated markup.
        /// </summary>
        private string _id = "";
        private string _class = "";
        private string _style = "";
        private string _title = "";

        /// <summary>
        /// Starts as an empty list so it is never null; OnInitialized replaces it with the real
        /// groups before the first render.
        /// </summary>
        private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
        /// <summary>
        /// Outputs of UpdateSnippets, passed to the playground on each render, so they must be
        /// refreshed before the render that follows an edit.
        /// </summary>
        private string _htmlSnippet = "";
        private string _configSnippet = "";
        private string _currentCode = "";
        /// <summary>
        /// Nothing in this class reassigns this, so the playground is always told that the
        /// generated code is razor.
        /// </summary>
        private string _codeLang = "razor";

        /// <summary>
        /// Display text for the scenario groups. It mirrors RenderDefault, but editing it does not
        /// change what renders, so each string has to be kept in step with its fragment by hand;
        /// Trim removes edge whitespace from the raw literal.
        /// </summary>
        private readonly string _defaultCode = """
<SxCodeSnippet Language="csharp" Code="Console.WriteLine(\"Hello\");" />
""".Trim();

        private readonly string _languageCode = """
<SxCodeSnippet Language="razor" Code="@page \"/home\"" />
<SxCodeSnippet Language="css" Code=".my-class { color: red; }" />
""".Trim();

        private readonly string _lineNumbersCode = """
<SxCodeSnippet Language="csharp" ShowLineNumbers="true" Scrollable="true"
               Code="Console.WriteLine(\"Hello\");" />
""".Trim();

        /// <summary>
        /// Code shown by the razor sample in RenderLanguage.
        /// </summary>
        private readonly string _razorSample = "@page \"/home\"";

        /// <summary>
        /// Renders a page header, then a section, then a page box, then the playground. Sequence
        /// numbers must stay unique and fixed at each call site because the diff matches frames by
        /// them; the fragments below continue the numbering from 23. The playground receives the
        /// field values as they are at render time, so it sees the snippets rebuilt by the latest
        /// HandleUpdate.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<SxPageHeader>(0);
            __builder.AddComponentParameter(1, "Title", "SxCodeSnippet 代码片段");
            __builder.AddComponentParameter(2, "Description", "用于展示并高亮代码内容，支持复制、滚动与行号显示。");
            __builder.CloseComponent();
            // Whitespace between the header and the section.
            __builder.AddMarkupContent(3, "\n\n");
            __builder.OpenComponent<SxSection>(4);
            __builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
            __builder.AddComponentParameter(6, "Fill", true);
            __builder.AddAttribute(7, "ChildContent", (RenderFragment)((__builder2) =>
            {
                __builder2.OpenComponent<SxPageBox>(8);
                __builder2.AddComponentParameter(9, "Fill", true);
                __builder2.AddComponentParameter(10, "PaddingSize", ControlSize.None);
                __builder2.AddComponentParameter(11, "EnableSafeArea", false);
                __builder2.AddAttribute(12, "ChildContent", (RenderFragment)((__builder3) =>
                {
                    __builder3.OpenComponent<SxComponentPlayground>(13);
                    __builder3.AddComponentParameter(14, "ComponentName", "SxCodeSnippet");
                    // Reading RenderShowcase and RenderBlazor creates a new delegate each time,
                    // and each delegate reads the fields only when the playground invokes it.
                    __builder3.AddComponentParameter(15, "Showcase", RenderShowcase);
                    __builder3.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                    __builder3.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                    __builder3.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                    __builder3.AddComponentParameter(19, "CurrentCode", _currentCode);
                    __builder3.AddComponentParameter(20, "CodeLanguage", _codeLang);
                    __builder3.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                    // Because the callback targets this component, ComponentBase re-renders it
                    // after HandleUpdate returns, which is why HandleUpdate never calls
                    // StateHasChanged itself.
                    __builder3.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        }

        /// <summary>
        /// Runs once before the first render. The inspector is built from the fields' current
        /// values so it opens in agreement with the preview, and UpdateSnippets runs last so
        /// CurrentCode is filled on the first render instead of being empty.
        /// </summary>
        protected override void OnInitialized()
        {
            _inspectorGroups = new()
            {
                new SxPropertyInspector.PropertyResultGroup
                {
                    // Groups the snippet-specific parameters; each item Id is the key HandleUpdate
                    // switches on.
                    Title = "内容配置",
                    Properties = new()
                    {
                        new SxPropertyInspector.PropertyItem { Id = "code", Label = "代码内容 (Code)", Type = SxPropertyInspector.PropertyType.MultilineText, Value = _code },
                        new SxPropertyInspector.PropertyItem { Id = "language", Label = "语言 (Language)", Type = SxPropertyInspector.PropertyType.Text, Value = _language },
                        new SxPropertyInspector.PropertyItem { Id = "showLineNumbers", Label = "行号 (ShowLineNumbers)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showLineNumbers },
                        new SxPropertyInspector.PropertyItem { Id = "scrollable", Label = "可滚动 (Scrollable)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _scrollable },
                        new SxPropertyInspector.PropertyItem { Id = "minHeight", Label = "最小高度 (MinHeight)", Type = SxPropertyInspector.PropertyType.Text, Value = _minHeight },
                        new SxPropertyInspector.PropertyItem { Id = "maxHeight", Label = "最大高度 (MaxHeight)", Type = SxPropertyInspector.PropertyType.Text, Value = _maxHeight },
                        new SxPropertyInspector.PropertyItem { Id = "disabled", Label = "禁用复制 (Disabled)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled }
                    }
                },
                new SxPropertyInspector.PropertyResultGroup
                {
                    Title = "基础属性 (继承)",
                    Properties = new()
                    {
                        new SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _id },
                        new SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class },
                        new SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style },
                        new SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title },
                        new SxPropertyInspector.PropertyItem { Id = "tabIndex", Label = "TabIndex", Type = SxPropertyInspector.PropertyType.Text, Value = "Not implemented", IsReadOnly = true },
                        new SxPropertyInspector.PropertyItem { Id = "accessKey", Label = "AccessKey", Type = SxPropertyInspector.PropertyType.Text, Value = "Not implemented", IsReadOnly = true },
                        new SxPropertyInspector.PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                    }
                }
            };

            // Fills CurrentCode and the preview strings from the initial field values.
            UpdateSnippets();
        }

        /// <summary>
        /// Maps an inspector item Id to its field. Text values go through ToString, and null
        /// becomes an empty string, which drops that attribute from the markup; for example,
        /// clearing minHeight gives "" and MinHeight disappears. Boolean items treat null as false
        /// and otherwise expect a boxed bool. An Id with no case leaves the state unchanged, but
        /// the snippets are still rebuilt.
        /// </summary>
        private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
        {
            switch (args.Id)
            {
                case "code":            _code = args.Value?.ToString() ?? ""; break;
                case "language":        _language = args.Value?.ToString() ?? ""; break;
                case "showLineNumbers": _showLineNumbers = (bool)(args.Value ?? false); break;
                case "scrollable":      _scrollable = (bool)(args.Value ?? false); break;
                case "minHeight":       _minHeight = args.Value?.ToString() ?? ""; break;
                case "maxHeight":       _maxHeight = args.Value?.ToString() ?? ""; break;
                case "disabled":        _disabled = (bool)(args.Value ?? false); break;
                case "id":              _id = args.Value?.ToString() ?? ""; break;
                case "class":           _class = args.Value?.ToString() ?? ""; break;
                case "style":           _style = args.Value?.ToString() ?? ""; break;
                case "title":           _title = args.Value?.ToString() ?? ""; break;
            }
            // Runs after every edit so that the re-render triggered by the callback shows markup
            // that matches the new state.
            UpdateSnippets();
        }

        /// <summary>
        /// Wraps the configured snippet in a stretched artboard and a demo div, passing every field
        /// as a parameter, including empty strings, on each render.
        /// </summary>
        private RenderFragment RenderBlazor => (__builder) =>
        {
            __builder.OpenComponent<SxArtboard>(23);
            __builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.Stretch);
            __builder.AddAttribute(25, "ChildContent", (RenderFragment)((__builder2) =>
            {
                __builder2.OpenElement(26, "div");
                __builder2.AddAttribute(27, "class", "sx-code-snippet-demo");
                __builder2.AddAttribute(28, "b-heegvi1l3z");
                __builder2.OpenComponent<SxCodeSnippet>(29);
                __builder2.AddComponentParameter(30, "Code", _code);
                __builder2.AddComponentParameter(31, "Language", _language);
                __builder2.AddComponentParameter(32, "ShowLineNumbers", _showLineNumbers);
                __builder2.AddComponentParameter(33, "Scrollable", _scrollable);
                __builder2.AddComponentParameter(34, "MinHeight", _minHeight);
                __builder2.AddComponentParameter(35, "MaxHeight", _maxHeight);
                __builder2.AddComponentParameter(36, "Disabled", _disabled);
                __builder2.AddComponentParameter(37, "Id", _id);
                __builder2.AddComponentParameter(38, "Class", _class);
                __builder2.AddComponentParameter(39, "Style", _style);
                __builder2.AddComponentParameter(40, "Title", _title);
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Stacks three scenario groups vertically. Each pairs a rendered Effect with its markup
        /// text, and the markup is labelled razor.
        /// </summary>
        private RenderFragment RenderShowcase => (__builder) =>
        {
            __builder.OpenComponent<SxStack>(41);
            __builder.AddComponentParameter(42, "Orientation", StackOrientation.Vertical);
            __builder.AddComponentParameter(43, "Gap", ControlSize.Medium);
            __builder.AddAttribute(44, "ChildContent", (RenderFragment)((__builder2) =>
            {
                __builder2.OpenComponent<WorkbenchScenarioGroup>(45);
                __builder2.AddComponentParameter(46, "Title", "默认用法");
                __builder2.AddComponentParameter(47, "Effect", RenderDefault);
                __builder2.AddComponentParameter(48, "Code", _defaultCode);
                __builder2.AddComponentParameter(49, "Language", "razor");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(50, "\n            ");
                __builder2.OpenComponent<WorkbenchScenarioGroup>(51);
                __builder2.AddComponentParameter(52, "Title", "语言");
                __builder2.AddComponentParameter(53, "Effect", RenderLanguage);
                __builder2.AddComponentParameter(54, "Code", _languageCode);
                __builder2.AddComponentParameter(55, "Language", "razor");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(56, "\n            ");
                __builder2.OpenComponent<WorkbenchScenarioGroup>(57);
                __builder2.AddComponentParameter(58, "Title", "行号");
                __builder2.AddComponentParameter(59, "Effect", RenderLineNumbers);
                __builder2.AddComponentParameter(60, "Code", _lineNumbersCode);
                __builder2.AddComponentParameter(61, "Language", "razor");
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Plain usage with only Language and Code, matching _defaultCode.
        /// </summary>
        private RenderFragment RenderDefault => (__builder) =>
        {
            __builder.OpenComponent<SxCodeSnippet>(62);
            __builder.AddComponentParameter(63, "Language", "csharp");
            __builder.AddComponentParameter(64, "Code", "Console.WriteLine(\"Hello\");");
            __builder.CloseComponent();
        };

        /// <summary>
        /// Two snippets in different languages, stacked with a small gap, matching _languageCode.
        /// </summary>
        private RenderFragment RenderLanguage => (__builder) =>
        {
            __builder.OpenComponent<SxStack>(65);
            __builder.AddComponentParameter(66, "Orientation", StackOrientation.Vertical);
            __builder.AddComponentParameter(67, "Gap", ControlSize.Small);
            __builder.AddAttribute(68, "ChildContent", (RenderFragment)((__builder2) =>
            {
                __builder2.OpenComponent<SxCodeSnippet>(69);
                __builder2.AddComponentParameter(70, "Language", "razor");
                __builder2.AddComponentParameter(71, "Code", _razorSample);
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(72, "\n            ");
                __builder2.OpenComponent<SxCodeSnippet>(73);
                __builder2.AddComponentParameter(74, "Language", "css");
                __builder2.AddComponentParameter(75, "Code", ".my-class { color: red; }");
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Line numbers and scrolling both switched on, matching _lineNumbersCode.
        /// </summary>
        private RenderFragment RenderLineNumbers => (__builder) =>
        {
            __builder.OpenComponent<SxCodeSnippet>(76);
            __builder.AddComponentParameter(77, "Language", "csharp");
            __builder.AddComponentParameter(78, "ShowLineNumbers", true);
            __builder.AddComponentParameter(79, "Scrollable", true);
            __builder.AddComponentParameter(80, "Code", "Console.WriteLine(\"Hello\");");
            __builder.CloseComponent();
        };

        /// <summary>
        /// Rebuilds the preview strings and the markup for the current fields. Each attribute
        /// becomes either a fragment with a leading space or an empty string, and they are joined
        /// in a fixed order. With the defaults, the markup has Code and Language, then
        /// Scrollable="true" MinHeight="8rem" MaxHeight="16rem", and ends with " /&gt;"; the other
        /// attributes are left out.
        /// </summary>
        private void UpdateSnippets()
        {
            // Both previews are reset on every call, so they never hold values from an earlier
            // state.
            _htmlSnippet = "";
            _configSnippet = """
No additional config preview.
""";

            // String parameters are written only when non-empty, so clearing a value in the
            // inspector removes the attribute.
            var codeAttr = string.IsNullOrEmpty(_code) ? "" : $" Code=\"{_code.Replace("\"", "&quot;")}\"";
            var langAttr = string.IsNullOrEmpty(_language) ? "" : $" Language=\"{_language}\"";
            // ShowLineNumbers and Disabled appear only when true.
            var lineAttr = _showLineNumbers ? " ShowLineNumbers=\"true\"" : "";
            // Scrollable is written in both states because its default is true, so leaving it out
            // when false would not describe a non-scrolling snippet.
            var scrollAttr = _scrollable ? " Scrollable=\"true\"" : " Scrollable=\"false\"";
            var minHAttr = string.IsNullOrEmpty(_minHeight) ? "" : $" MinHeight=\"{_minHeight}\"";
            var maxHAttr = string.IsNullOrEmpty(_maxHeight) ? "" : $" MaxHeight=\"{_maxHeight}\"";
            var disAttr = _disabled ? " Disabled=\"true\"" : "";
            var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
            var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
            var styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
            var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

            // The attribute order here is fixed and does not depend on which inspector item was
            // edited last.
            _currentCode = $"<SxCodeSnippet{codeAttr}{langAttr}{lineAttr}{scrollAttr}{minHAttr}{maxHAttr}{disAttr}{idAttr}{classAttr}{styleAttr}{titleAttr} />";
        }
    }
}
