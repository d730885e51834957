/*
 * Serves a workbench page that demonstrates the SxHtmlEditor component. The page shows a header,
 * then a playground holding a live editor, a tabbed set of fixed scenario examples, a property
 * inspector and a code preview. Editable state lives in private fields that mirror the editor's
 * parameters, and OnInitialized copies them into the inspector groups and builds the first
 * snippet. Edits come back two ways: HandleUpdate takes inspector changes and HandleValueChanged
 * takes typing in the live editor, and each rewrites the matching field and calls UpdateSnippets.
 * Both handlers are wired through EventCallback with this page as receiver, so the page re-renders
 * afterwards and passes the new fields and snippets down to the playground.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;
using System.Collections.Generic;

namespace BrinoRex.Workbench.Pages
{
    [Route("/components/SxHtmlEditor")]
    public class SxHtmlEditorPage : ComponentBase
    {
        /// <summary>
        /// Starting content for the live editor. OnInitialized seeds the inspector's value item
        /// from it, and UpdateSnippets emits it as the Value attribute while it is non-empty.
        /// </summary>
        private string _value = "<p>Write your content here...</p>";
        private string _placeholder = "Enter content...";
        /// <summary>
        /// Drives both the live editor's Disabled parameter and whether UpdateSnippets adds
        /// Disabled="true"; false leaves the attribute out of the snippet.
        /// </summary>
        private bool _disabled = false;

        /// <summary>
        /// The four inherited-attribute fields start empty, and UpdateSnippets omits each one from
        /// the code preview for as long as it stays empty.
        /// </summary>
        private string _id = "";
        private string _class = "";
        private string _style = "";
        private string _title = "";

        /// <summary>
        /// Starts as an empty list so the field is never null, then OnInitialized replaces it.
        /// HandleValueChanged searches it for the item with Id "value".
        /// </summary>
        private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
        /// <summary>
        /// Only assigned here, so the playground always receives "razor" as CodeLanguage.
        /// </summary>
        private string _codeLang = "razor";
        
        /// <summary>
        /// Filled by UpdateSnippets, so these stay empty until OnInitialized first calls it.
        /// </summary>
        private string _htmlSnippet = "";
        private string _configSnippet = "";
        private string _currentCode = "";

        /// <summary>
        /// Fixed sample markup shown beside the scenario effects. Raw string literals keep the
        /// inner quotes unescaped, and Trim drops any surrounding whitespace.
        /// </summary>
        private readonly string _blazorBasicCode = """
            <SxHtmlEditor @bind-Value="_content" />
            """.Trim();

        private readonly string _blazorStateCode = """
            <SxHtmlEditor Disabled="true" />
            """.Trim();

        private readonly string _blazorAdvancedCode = """
            <SxHtmlEditor Placeholder="Enter content..." />
            """.Trim();

        /// <summary>
        /// All three HTML samples hold the same comment text and are paired with effects that only
        /// print a notice.
        /// </summary>
        private readonly string _htmlBasicCode = """
            <!-- HTML preview not available for SxHtmlEditor -->
            """.Trim();

        private readonly string _htmlStateCode = """
            <!-- HTML preview not available for SxHtmlEditor -->
            """.Trim();

        private readonly string _htmlAdvancedCode = """
            <!-- HTML preview not available for SxHtmlEditor -->
            """.Trim();

        /// <summary>
        /// Builds the page as two stacked sections: a header with a title and subtitle, then a
        /// section holding the playground. The integer arguments are Blazor sequence numbers that
        /// identify each call site for diffing, so they must stay fixed and must not be reused when
        /// lines are added or moved.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Header section on a neutral background with no gutter. Its page box holds an H2
            // title and a small subtitle, both given as fixed markup.
            __builder.OpenComponent<SxSection>(0);
            __builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
            __builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
            // Each nested ChildContent lambda takes its own builder parameter name so it does not
            // shadow the builder of the enclosing fragment.
            __builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<SxPageBox>(4);
                __builder2.AddComponentParameter(5, "PaddingSize", ControlSize.XSmall);
                __builder2.AddComponentParameter(6, "ChildContent", (RenderFragment)(__builder3 =>
                {
                    __builder3.OpenComponent<SxTypography>(7);
                    __builder3.AddComponentParameter(8, "Variant", TypographyVariant.H2);
                    __builder3.AddComponentParameter(9, "ChildContent", (RenderFragment)(__builder4 =>
                    {
                        __builder4.AddMarkupContent(10, "SxHtmlEditor 富文本编辑器");
                    }));
                    __builder3.CloseComponent();
                    __builder3.OpenComponent<SxTypography>(12);
                    __builder3.AddComponentParameter(13, "Variant", TypographyVariant.Small);
                    __builder3.AddComponentParameter(14, "ChildContent", (RenderFragment)(__builder4 =>
                    {
                        __builder4.AddMarkupContent(15, "基于浏览器的富文本 HTML 编辑器。");
                    }));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();

            __builder.OpenComponent<SxSection>(17);
            __builder.AddComponentParameter(18, "GutterSize", ControlSize.None);
            __builder.AddComponentParameter(19, "Fill", true);
            __builder.AddComponentParameter(20, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<SxPageBox>(21);
                __builder2.AddComponentParameter(22, "Fill", true);
                __builder2.AddComponentParameter(23, "PaddingSize", ControlSize.None);
                __builder2.AddComponentParameter(24, "EnableSafeArea", false);
                __builder2.AddComponentParameter(25, "ChildContent", (RenderFragment)(__builder3 =>
                {
                    // The playground gets everything it displays from this page: fragments for the
                    // showcase and live preview, the three preview strings, the inspector groups
                    // and a callback for inspector edits.
                    __builder3.OpenComponent<SxComponentPlayground>(26);
                    __builder3.AddComponentParameter(27, "ComponentName", "SxHtmlEditor");
                    // Showcase and BlazorPreview are passed as property reads. Each render
                    // therefore hands over a fragment that reads the current fields at the moment
                    // it runs.
                    __builder3.AddComponentParameter(28, "Showcase", RenderShowcase);
                    __builder3.AddComponentParameter(29, "BlazorPreview", RenderBlazor);
                    // These strings are copied in at each render, so changes made by
                    // UpdateSnippets reach the playground only when this page renders again.
                    __builder3.AddComponentParameter(30, "HtmlPreview", _htmlSnippet);
                    __builder3.AddComponentParameter(31, "ConfigPreview", _configSnippet);
                    __builder3.AddComponentParameter(32, "CurrentCode", _currentCode);
                    __builder3.AddComponentParameter(33, "CodeLanguage", _codeLang);
                    __builder3.AddComponentParameter(34, "InspectorGroups", _inspectorGroups);
                    // Creating the callback with this as receiver makes Blazor re-render this page
                    // after HandleUpdate returns. That re-render is what pushes the rebuilt
                    // snippet and changed fields down to the playground.
                    __builder3.AddComponentParameter(35, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        }

        /// <summary>
        /// Runs before the first render. It builds the inspector from the current field values and
        /// then the first code snippet, so _currentCode is already filled when the playground first
        /// appears.
        /// </summary>
        protected override void OnInitialized()
        {
            _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
            {
                new SxPropertyInspector.PropertyResultGroup
                {
                    // The Id strings in both groups must match the case labels in HandleUpdate and
                    // the "value" lookup in HandleValueChanged. An item whose Id has no case, like
                    // the read-only additionalAttributes entry, is shown, but edits to it change
                    // no field.
                    Title = "编辑器配置",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new SxPropertyInspector.PropertyItem { Id = "value", Label = "内容 (Value)", Type = SxPropertyInspector.PropertyType.Template, Value = _value },
                        new SxPropertyInspector.PropertyItem { Id = "placeholder", Label = "占位 (Placeholder)", Type = SxPropertyInspector.PropertyType.Text, Value = _placeholder },
                        new SxPropertyInspector.PropertyItem { Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled },
                    }
                },
                new SxPropertyInspector.PropertyResultGroup
                {
                    Title = "基础属性 (继承)",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _id },
                        new SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class },
                        new SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style },
                        new SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title },
                        new SxPropertyInspector.PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                    }
                }
            };
            // Must come after the fields are final; it reads them to compose the first
            // _currentCode.
            UpdateSnippets();
        }

        /// <summary>
        /// Maps an inspector edit to its field by Id. Text values go through ToString, with null
        /// turned into an empty string. The disabled case expects a boxed bool and treats null as
        /// false. Ids without a case fall through unchanged.
        /// </summary>
        private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
        {
            switch (args.Id)
            {
                case "value": _value = args.Value?.ToString() ?? ""; break;
                case "placeholder": _placeholder = args.Value?.ToString() ?? ""; break;
                case "disabled": _disabled = (bool)(args.Value ?? false); break;
                case "id": _id = args.Value?.ToString() ?? ""; break;
                case "class": _class = args.Value?.ToString() ?? ""; break;
                case "style": _style = args.Value?.ToString() ?? ""; break;
                case "title": _title = args.Value?.ToString() ?? ""; break;
            }
            // Rebuilds the preview after every edit, including one whose Id matched no case and so
            // changed nothing.
            UpdateSnippets();
        }

        private RenderFragment RenderBlazor => __builder =>
        {
            __builder.OpenElement(36, "div");
            __builder.AddAttribute(37, "class", "sx-html-editor-demo");
            __builder.OpenComponent<SxHtmlEditor>(39);
            __builder.AddComponentParameter(40, "Value", _value);
            // The receiver this makes the page re-render after HandleValueChanged, keeping the
            // inspector and code preview in step with what was typed.
            __builder.AddComponentParameter(41, "ValueChanged", EventCallback.Factory.Create<string>(this, HandleValueChanged));
            __builder.AddComponentParameter(42, "Placeholder", _placeholder);
            __builder.AddComponentParameter(43, "Disabled", _disabled);
            __builder.AddComponentParameter(44, "Id", _id);
            __builder.AddComponentParameter(45, "Class", _class);
            __builder.AddComponentParameter(46, "Style", _style);
            __builder.AddComponentParameter(47, "Title", _title);
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        /// <summary>
        /// Tabbed gallery with a Blazor tab and an HTML tab. Each tab stacks three scenario groups
        /// that pair a fixed effect fragment with its sample code and language. None of it reads
        /// page state, so inspector edits leave it unchanged.
        /// </summary>
        private RenderFragment RenderShowcase => __builder =>
        {
            __builder.OpenComponent<SxStack>(48);
            __builder.AddComponentParameter(49, "Orientation", StackOrientation.Vertical);
            __builder.AddComponentParameter(50, "Gap", ControlSize.Medium);
            __builder.AddComponentParameter(51, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<SxTabs>(52);
                __builder2.AddComponentParameter(53, "Appearance", TabsAppearance.Filled);
                __builder2.AddComponentParameter(54, "ChildContent", (RenderFragment)(__builder3 =>
                {
                    __builder3.OpenComponent<SxTabPanel>(55);
                    __builder3.AddComponentParameter(56, "Id", "blazor-group");
                    __builder3.AddComponentParameter(57, "Label", "Blazor");
                    __builder3.AddComponentParameter(58, "ContentPadding", "var(--sx-spacing-md) 0");
                    __builder3.AddComponentParameter(59, "ChildContent", (RenderFragment)(__builder4 =>
                    {
                        __builder4.OpenComponent<SxStack>(60);
                        __builder4.AddComponentParameter(61, "Orientation", StackOrientation.Vertical);
                        __builder4.AddComponentParameter(62, "Gap", ControlSize.Small);
                        __builder4.AddComponentParameter(63, "HorizontalAlignment", HorizontalAlignment.Stretch);
                        __builder4.AddComponentParameter(64, "ChildContent", (RenderFragment)(__builder5 =>
                        {
                            __builder5.OpenComponent<WorkbenchScenarioGroup>(65);
                            __builder5.AddComponentParameter(66, "Title", "基础使用场景");
                            __builder5.AddComponentParameter(67, "Effect", RenderBlazorBasicEffect);
                            __builder5.AddComponentParameter(68, "Code", _blazorBasicCode);
                            __builder5.AddComponentParameter(69, "Language", "razor");
                            __builder5.CloseComponent();
                            __builder5.OpenComponent<WorkbenchScenarioGroup>(71);
                            __builder5.AddComponentParameter(72, "Title", "状态与异常场景");
                            __builder5.AddComponentParameter(73, "Effect", RenderBlazorStateEffect);
                            __builder5.AddComponentParameter(74, "Code", _blazorStateCode);
                            __builder5.AddComponentParameter(75, "Language", "razor");
                            __builder5.CloseComponent();
                            __builder5.OpenComponent<WorkbenchScenarioGroup>(77);
                            __builder5.AddComponentParameter(78, "Title", "组合与高级场景");
                            __builder5.AddComponentParameter(79, "Effect", RenderBlazorAdvancedEffect);
                            __builder5.AddComponentParameter(80, "Code", _blazorAdvancedCode);
                            __builder5.AddComponentParameter(81, "Language", "razor");
                            __builder5.CloseComponent();
                        }));
                        __builder4.CloseComponent();
                    }));
                    __builder3.CloseComponent();
                    __builder3.OpenComponent<SxTabPanel>(83);
                    __builder3.AddComponentParameter(84, "Id", "html-group");
                    __builder3.AddComponentParameter(85, "Label", "HTML");
                    __builder3.AddComponentParameter(86, "ContentPadding", "var(--sx-spacing-md) 0");
                    __builder3.AddComponentParameter(87, "ChildContent", (RenderFragment)(__builder4 =>
                    {
                        __builder4.OpenComponent<SxStack>(88);
                        __builder4.AddComponentParameter(89, "Orientation", StackOrientation.Vertical);
                        __builder4.AddComponentParameter(90, "Gap", ControlSize.Small);
                        __builder4.AddComponentParameter(91, "HorizontalAlignment", HorizontalAlignment.Stretch);
                        __builder4.AddComponentParameter(92, "ChildContent", (RenderFragment)(__builder5 =>
                        {
                            __builder5.OpenComponent<WorkbenchScenarioGroup>(93);
                            __builder5.AddComponentParameter(94, "Title", "基础使用场景");
                            __builder5.AddComponentParameter(95, "Effect", RenderHtmlBasicEffect);
                            __builder5.AddComponentParameter(96, "Code", _htmlBasicCode);
                            __builder5.AddComponentParameter(97, "Language", "html");
                            __builder5.CloseComponent();
                            __builder5.OpenComponent<WorkbenchScenarioGroup>(99);
                            __builder5.AddComponentParameter(100, "Title", "状态与异常场景");
                            __builder5.AddComponentParameter(101, "Effect", RenderHtmlStateEffect);
                            __builder5.AddComponentParameter(102, "Code", _htmlStateCode);
                            __builder5.AddComponentParameter(103, "Language", "html");
                            __builder5.CloseComponent();
                            __builder5.OpenComponent<WorkbenchScenarioGroup>(105);
                            __builder5.AddComponentParameter(106, "Title", "组合与高级场景");
                            __builder5.AddComponentParameter(107, "Effect", RenderHtmlAdvancedEffect);
                            __builder5.AddComponentParameter(108, "Code", _htmlAdvancedCode);
                            __builder5.AddComponentParameter(109, "Language", "html");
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
        /// Scenario effects pass literal parameter values rather than the page fields, so each
        /// stays as written whatever the inspector holds.
        /// </summary>
        private RenderFragment RenderBlazorBasicEffect => __builder =>
        {
            __builder.OpenElement(110, "div");
            __builder.AddAttribute(111, "class", "sx-html-editor-demo");
            __builder.OpenComponent<SxHtmlEditor>(113);
            __builder.AddComponentParameter(114, "Value", "<p>Basic editor content</p>");
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        private RenderFragment RenderBlazorStateEffect => __builder =>
        {
            __builder.OpenElement(115, "div");
            __builder.AddAttribute(116, "class", "sx-html-editor-demo");
            __builder.OpenComponent<SxHtmlEditor>(118);
            // Disabled with content preset, matching the Disabled attribute in _blazorStateCode.
            __builder.AddComponentParameter(119, "Disabled", true);
            __builder.AddComponentParameter(120, "Value", "<p>Disabled editor</p>");
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        /// <summary>
        /// Pairs an empty Value with a Placeholder; the sample code beside it shows only the
        /// Placeholder attribute.
        /// </summary>
        private RenderFragment RenderBlazorAdvancedEffect => __builder =>
        {
            __builder.OpenElement(121, "div");
            __builder.AddAttribute(122, "class", "sx-html-editor-demo");
            __builder.OpenComponent<SxHtmlEditor>(124);
            __builder.AddComponentParameter(125, "Placeholder", "Enter content...");
            __builder.AddComponentParameter(126, "Value", "");
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        /// <summary>
        /// The three HTML effects render the same notice text inside small typography instead of an
        /// editor.
        /// </summary>
        private RenderFragment RenderHtmlBasicEffect => __builder =>
        {
            __builder.OpenComponent<SxTypography>(127);
            __builder.AddComponentParameter(128, "Variant", TypographyVariant.Small);
            __builder.AddComponentParameter(129, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.AddContent(130, "HTML preview is not available for SxHtmlEditor.");
            }));
            __builder.CloseComponent();
        };

        private RenderFragment RenderHtmlStateEffect => __builder =>
        {
            __builder.OpenComponent<SxTypography>(131);
            __builder.AddComponentParameter(132, "Variant", TypographyVariant.Small);
            __builder.AddComponentParameter(133, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.AddContent(134, "HTML preview is not available for SxHtmlEditor.");
            }));
            __builder.CloseComponent();
        };

        private RenderFragment RenderHtmlAdvancedEffect => __builder =>
        {
            __builder.OpenComponent<SxTypography>(135);
            __builder.AddComponentParameter(136, "Variant", TypographyVariant.Small);
            __builder.AddComponentParameter(137, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.AddContent(138, "HTML preview is not available for SxHtmlEditor.");
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Called by the live editor on each value change, with null turned into an empty string.
        /// The new value is also written into the inspector's "value" item so the inspector shows
        /// what was typed. First throws if no such item exists, so this relies on OnInitialized
        /// having built the groups with that Id.
        /// </summary>
        private void HandleValueChanged(string value)
        {
            _value = value ?? "";
            _inspectorGroups.SelectMany(g => g.Properties).First(p => p.Id == "value").Value = _value;
            UpdateSnippets();
        }

        /// <summary>
        /// Rebuilds the three preview strings from the fields. The HTML and config previews are
        /// fixed texts; only _currentCode varies.
        /// </summary>
        private void UpdateSnippets()
        {
            _htmlSnippet = _htmlBasicCode;
            _configSnippet = "No additional config preview.";

            // Each attribute piece either starts with a space or is empty, so omitted attributes
            // leave no stray gaps. Values go in verbatim between double quotes.
            var valueAttr = string.IsNullOrEmpty(_value) ? "" : $@" Value=""{_value}""";
            var placeholderAttr = string.IsNullOrEmpty(_placeholder) ? "" : $@" Placeholder=""{_placeholder}""";
            // Emitted only when true, so an enabled editor produces no Disabled attribute at all.
            var disabledAttr = _disabled ? $@" Disabled=""true""" : "";
            
            var idAttr = string.IsNullOrEmpty(_id) ? "" : $@" Id=""{_id}""";
            var classAttr = string.IsNullOrEmpty(_class) ? "" : $@" Class=""{_class}""";
            var styleAttr = string.IsNullOrEmpty(_style) ? "" : $@" Style=""{_style}""";
            var titleAttr = string.IsNullOrEmpty(_title) ? "" : $@" Title=""{_title}""";

            // For example, _value "<p>Hi</p>", _placeholder "Enter content...", _disabled false
            // and all four inherited fields empty give <SxHtmlEditor Value="<p>Hi</p>"
            // Placeholder="Enter content..." />. With every string empty and _disabled false, the
            // result is <SxHtmlEditor />.
            _currentCode = $"<SxHtmlEditor{valueAttr}{placeholderAttr}{disabledAttr}{idAttr}{classAttr}{styleAttr}{titleAttr} />";
        }
    }
}
