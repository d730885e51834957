/*
 * Renders a workbench page for the toggle button: a header section and a component playground that
 * holds a live button, a showcase of fixed examples with their markup, a property inspector and a
 * code snippet. The inspector groups built in OnInitialized carry ids that HandleUpdate switches
 * on to write the page's private fields. The live preview fragment reads those same fields each
 * time it renders, and its ValueChanged callback writes the checked state back into the field and
 * the matching inspector item. UpdateSnippets rebuilds the code text from the fields, so it runs
 * after every field write; callbacks bound to this page then re-render it, which pushes the new
 * values into the playground.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages
{
    /// <summary>
    /// The page is reachable at this path; the route has no parameters, so all state lives in the
    /// private fields below.
    /// </summary>
    [Route("/components/SxToggleButton")]
    public class SxToggleButtonPage : ComponentBase
    {
        // 内部状态
        private ButtonAppearance _appearance = ButtonAppearance.Neutral;
        /// <summary>
        /// Disabled and checked flags start false; UpdateSnippets emits these attributes only when
        /// they are true.
        /// </summary>
        private bool _disabled = false;
        /// <summary>
        /// Starting label, shown both in the live preview and, because it is non-empty, as a Label
        /// attribute in the snippet.
        /// </summary>
        private string _label = "切换我";
        private string _ariaLabel = "";
        private string _accessKey = "";
        /// <summary>
        /// Checked state of the live button, written both by the inspector and by the button's own
        /// ValueChanged callback.
        /// </summary>
        private bool _value = false;
        /// <summary>
        /// Null means no tab index is set and the snippet omits the attribute; any number,
        /// including 0, is emitted.
        /// </summary>
        private int? _tabIndex = null;
        private bool _autofocus = false;

        // 继承属性状态
        private string _id = "";
        /// <summary>
        /// Empty strings here keep the attribute out of the generated snippet, while the preview
        /// still passes them to the button.
        /// </summary>
        private string _class = "";
        private string _style = "";
        private string _title = "";


        /// <summary>
        /// Replaced in OnInitialized; the item ids in these groups must match the case labels in
        /// HandleUpdate or edits are ignored.
        /// </summary>
        private List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
        /// <summary>
        /// Set by UpdateSnippets to fixed text, since this button has no HTML or config preview of
        /// its own.
        /// </summary>
        private string _htmlSnippet = "";
        private string _configSnippet = "";

        /// <summary>
        /// Stays empty until UpdateSnippets first runs in OnInitialized.
        /// </summary>
        private string _currentCode = "";
        /// <summary>
        /// Language tag handed to the playground so it can format the current code as Razor.
        /// </summary>
        private string _codeLang = "razor";
        /// <summary>
        /// Inside these verbatim strings a doubled quote stands for one quote character, and Trim
        /// drops the newline after the opening quote so each example starts at the tag.
        /// </summary>
        private readonly string _blazorBasicCode = @"
<SxToggleButton Label=""切换我"" />".Trim();
        private readonly string _blazorStateCode = @"
<SxToggleButton Label=""已选中"" Value=""true"" />
<SxToggleButton Label=""禁用"" Disabled=""true"" />".Trim();
        private readonly string _blazorAdvancedCode = @"
<SxToggleButton Appearance=""ButtonAppearance.Accent"">
    <SxIcon Name=""star"" /> 收藏
</SxToggleButton>".Trim();
        /// <summary>
        /// The three HTML code strings hold the same placeholder comment, shown beside the matching
        /// HTML effects.
        /// </summary>
        private readonly string _htmlBasicCode = "<!-- HTML preview not available for SxToggleButton -->";
        private readonly string _htmlStateCode = "<!-- HTML preview not available for SxToggleButton -->";
        private readonly string _htmlAdvancedCode = "<!-- HTML preview not available for SxToggleButton -->";

        /// <summary>
        /// Builds the page as two sections: a header with title and description, then a filling
        /// section that holds the playground. The integer passed to each builder call is a fixed
        /// sequence number that Blazor uses to match frames between renders, so each call keeps its
        /// own constant, ascending value.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<BrinoRex.Blazor.Components.SxSection>(0);
            __builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
            __builder.AddComponentParameter(2, "GutterSize", ControlSize.Small);
            // Child content is passed as a render fragment lambda; each nested level gets its own
            // builder parameter so the outer one is not captured by mistake.
            __builder.AddAttribute(3, "ChildContent", (RenderFragment)((__builder2) => {
                __builder2.OpenComponent<BrinoRex.Blazor.Components.SxPageBox>(4);
                __builder2.AddComponentParameter(5, "PaddingSize", ControlSize.Large);
                __builder2.AddAttribute(6, "ChildContent", (RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(7);
                    __builder3.AddComponentParameter(8, "Variant", TypographyVariant.H3);
                    __builder3.AddAttribute(9, "ChildContent", (RenderFragment)((__builder4) => {
                        __builder4.AddMarkupContent(10, "SxToggleButton 切换按钮");
                    }));
                    __builder3.CloseComponent();
                    // Whitespace markup between the two typography blocks keeps the spacing they
                    // would have in hand-written markup.
                    __builder3.AddMarkupContent(11, "\n        ");
                    __builder3.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(12);
                    __builder3.AddComponentParameter(13, "Variant", TypographyVariant.Body2);
                    __builder3.AddAttribute(14, "ChildContent", (RenderFragment)((__builder4) => {
                        __builder4.AddMarkupContent(15, "可以切换选中状态的按钮。");
                    }));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
            __builder.AddMarkupContent(16, "\n\n");
            __builder.OpenComponent<BrinoRex.Blazor.Components.SxSection>(17);
            __builder.AddComponentParameter(18, "GutterSize", ControlSize.Small);
            // Fill is set on both the section and the page box so the playground can take the
            // remaining height.
            __builder.AddComponentParameter(19, "Fill", true);
            __builder.AddAttribute(20, "ChildContent", (RenderFragment)((__builder2) => {
                __builder2.OpenComponent<BrinoRex.Blazor.Components.SxPageBox>(21);
                __builder2.AddComponentParameter(22, "Fill", true);
                __builder2.AddComponentParameter(23, "PaddingSize", ControlSize.Small);
                __builder2.AddComponentParameter(24, "EnableSafeArea", false);
                __builder2.AddAttribute(25, "ChildContent", (RenderFragment)((__builder3) => {
                    // The playground receives the two fragments, the three text previews, the
                    // inspector groups and the update callback; everything it shows comes from
                    // this page's fields.
                    __builder3.OpenComponent<BrinoRex.App.Components.SxComponentPlayground>(26);
                    __builder3.AddComponentParameter(27, "ComponentName", "SxToggleButton");
                    // Both fragment properties are read at render time and produce delegates that
                    // read the fields when invoked, so each render shows current state.
                    __builder3.AddComponentParameter(28, "Showcase", this.RenderShowcase);
                    __builder3.AddComponentParameter(29, "BlazorPreview", this.RenderBlazor);
                    // These strings are read on each render, so new values set by UpdateSnippets
                    // reach the playground on the next render.
                    __builder3.AddComponentParameter(30, "HtmlPreview", _htmlSnippet);
                    __builder3.AddComponentParameter(31, "ConfigPreview", _configSnippet);
                    __builder3.AddComponentParameter(32, "CurrentCode", _currentCode);
                    __builder3.AddComponentParameter(33, "CodeLanguage", _codeLang);
                    __builder3.AddComponentParameter(34, "InspectorGroups", _inspectorGroups);
                    // Because the callback is bound to this page, Blazor re-renders the page after
                    // HandleUpdate returns, without an explicit StateHasChanged.
                    __builder3.AddComponentParameter(35, "OnPropertyUpdate", EventCallback.Factory.Create<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        }

        /// <summary>
        /// Builds three inspector groups whose starting values come from the current fields, then
        /// fills the snippets before the first render.
        /// </summary>
        protected override void OnInitialized()
        {
            _inspectorGroups = new List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup>
            {
                new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup {
                    // Core button settings: label, style, checked state and disabled flag.
                    Title = "按钮配置",
                    Properties = new List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem> {
                        new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id="label", Label="按钮文本 (Label)", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value=_label },
                        new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id="appearance", Label="风格 (Appearance)", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Enum, Value=_appearance.ToString(), Options=Enum.GetNames<ButtonAppearance>().ToList() },
                        new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id="value", Label="选中状态 (Value)", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value=_value },
                        new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id="disabled", Label="禁用 (Disabled)", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value=_disabled }
                    }
                },
                new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup {
                    Title = "可访问性与快捷键",
                    Properties = new List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem> {
                        new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id="ariaLabel", Label="AriaLabel", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value=_ariaLabel },
                        new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id="accessKey", Label="AccessKey", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value=_accessKey },
                        new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id="tabIndex", Label="TabIndex", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Integer, Value=_tabIndex },
                        new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id="autofocus", Label="Autofocus", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value=_autofocus },
                    }
                },
                new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup {
                    Title = "基础属性 (继承)",
                    Properties = new List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem> {
                        new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id="id", Label="Id", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value=_id },
                        new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id="class", Label="Class", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value=_class },
                        new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id="style", Label="Style", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value=_style },
                        new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id="title", Label="Title", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value=_title },
                        new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id="additionalAttributes", Label="AdditionalAttributes", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value="Dictionary", IsReadOnly=true, Hint="Inspector does not support dictionary editing." }
                    }
                }
            };
            // Running here makes _currentCode hold the starting markup before the playground first
            // renders.
            UpdateSnippets();
        }

        /// <summary>
        /// Applies one inspector edit to the matching field and rebuilds the snippet; the re-render
        /// that follows comes from the EventCallback, not from this method.
        /// </summary>
        private void HandleUpdate(BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs args)
        {
            // Ids with no case, such as the read-only dictionary entry, change nothing but still
            // fall through to UpdateSnippets.
            switch (args.Id)
            {
                // A null value clears the field to an empty string, which also removes the
                // attribute from the snippet.
                case "label": _label = args.Value?.ToString() ?? ""; break;
                // Null falls back to Neutral; Enum.Parse is case-sensitive and throws
                // ArgumentException for a name that is not a member.
                case "appearance": _appearance = Enum.Parse<ButtonAppearance>(args.Value?.ToString() ?? "Neutral"); break;
                // The unboxing cast needs an actual bool: null becomes false, but a value such as
                // the string "true" throws InvalidCastException.
                case "value": _value = (bool)(args.Value ?? false); break;
                case "disabled": _disabled = (bool)(args.Value ?? false); break;
                case "ariaLabel": _ariaLabel = args.Value?.ToString() ?? ""; break;
                case "accessKey": _accessKey = args.Value?.ToString() ?? ""; break;
                // Null clears the tab index; Convert.ToInt32 accepts numbers and numeric strings,
                // so "3" gives 3, 2.5 rounds to the even 2, and "abc" throws FormatException.
                case "tabIndex": _tabIndex = args.Value == null ? null : Convert.ToInt32(args.Value); break;
                case "autofocus": _autofocus = (bool)(args.Value ?? false); break;
                // Inherited properties follow the same null-to-empty rule as the other string
                // settings.
                case "id": _id = args.Value?.ToString() ?? ""; break;
                case "class": _class = args.Value?.ToString() ?? ""; break;
                case "style": _style = args.Value?.ToString() ?? ""; break;
                case "title": _title = args.Value?.ToString() ?? ""; break;
            }
            // Runs after every case, so the code text always matches the fields once the switch
            // ends.
            UpdateSnippets();
        }

        /// <summary>
        /// Live preview: passes every field to one toggle button, so inspector edits show on the
        /// next render.
        /// </summary>
        private RenderFragment RenderBlazor => __builder =>
        {
            __builder.OpenElement(36, "div");
            __builder.AddAttribute(37, "class", "sx-toggle-button-preview");
            __builder.OpenComponent<SxToggleButton>(39);
            __builder.AddComponentParameter(40, "Label", _label);
            __builder.AddComponentParameter(41, "Appearance", _appearance);
            __builder.AddComponentParameter(42, "Disabled", _disabled);
            __builder.AddComponentParameter(43, "AriaLabel", _ariaLabel);
            __builder.AddComponentParameter(44, "AccessKey", _accessKey);
            // TabIndex is passed as a nullable int, so null reaches the button unchanged.
            __builder.AddComponentParameter(45, "TabIndex", _tabIndex);
            __builder.AddComponentParameter(46, "Autofocus", _autofocus);
            __builder.AddComponentParameter(47, "Id", _id);
            __builder.AddComponentParameter(48, "Class", _class);
            __builder.AddComponentParameter(49, "Style", _style);
            __builder.AddComponentParameter(50, "Title", _title);
            // Value and ValueChanged together give two-way binding, so clicks on the preview flow
            // back into this page.
            __builder.AddComponentParameter(51, "Value", _value);
            // When the button toggles, the new state goes into _value, into the first inspector
            // item with id "value" across all groups so the inspector shows it too (skipped if
            // none exists), and into the snippet; the page then re-renders because the callback is
            // bound to it.
            __builder.AddComponentParameter(52, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => { _value = value; var item = _inspectorGroups.SelectMany(g => g.Properties).FirstOrDefault(p => p.Id == "value"); if (item != null) item.Value = value; UpdateSnippets(); }));
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        /// <summary>
        /// Showcase of fixed examples: one tab for Blazor and one for HTML, each holding three
        /// scenario groups that pair a rendered effect with its code string.
        /// </summary>
        private RenderFragment RenderShowcase => __builder =>
        {
            __builder.OpenComponent<SxStack>(53);
            __builder.AddComponentParameter(54, "Orientation", StackOrientation.Vertical);
            __builder.AddComponentParameter(55, "Gap", ControlSize.TwoExtraLarge);
            __builder.AddAttribute(56, "ChildContent", (RenderFragment)((__builder2) => {
                __builder2.OpenComponent<SxTabs>(57);
                __builder2.AddComponentParameter(58, "Appearance", TabsAppearance.Filled);
                __builder2.AddAttribute(59, "ChildContent", (RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<SxTabPanel>(60);
                    __builder3.AddComponentParameter(61, "Id", "blazor-group");
                    __builder3.AddComponentParameter(62, "Label", "Blazor");
                    __builder3.AddComponentParameter(63, "ContentPadding", "var(--sx-spacing-md) 0");
                    __builder3.AddAttribute(64, "ChildContent", (RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<SxStack>(65);
                        __builder4.AddComponentParameter(66, "Orientation", StackOrientation.Vertical);
                        __builder4.AddComponentParameter(67, "Gap", ControlSize.ExtraLarge);
                        __builder4.AddComponentParameter(68, "HorizontalAlignment", HorizontalAlignment.Stretch);
                        __builder4.AddAttribute(69, "ChildContent", (RenderFragment)((__builder5) => {
                            __builder5.OpenComponent<WorkbenchScenarioGroup>(70);
                            __builder5.AddComponentParameter(71, "Title", "基础使用场景");
                            // Each scenario group takes an Effect fragment to render and a Code
                            // string to show with it; the fragments here use constant values and
                            // ignore the inspector fields.
                            __builder5.AddComponentParameter(72, "Effect", RenderBlazorBasicEffect);
                            __builder5.AddComponentParameter(73, "Code", _blazorBasicCode);
                            __builder5.AddComponentParameter(74, "Language", "razor");
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(75, "\n                        ");
                            __builder5.OpenComponent<WorkbenchScenarioGroup>(76);
                            __builder5.AddComponentParameter(77, "Title", "状态与异常场景");
                            __builder5.AddComponentParameter(78, "Effect", RenderBlazorStateEffect);
                            __builder5.AddComponentParameter(79, "Code", _blazorStateCode);
                            __builder5.AddComponentParameter(80, "Language", "razor");
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(81, "\n                        ");
                            __builder5.OpenComponent<WorkbenchScenarioGroup>(82);
                            __builder5.AddComponentParameter(83, "Title", "组合与高级场景");
                            __builder5.AddComponentParameter(84, "Effect", RenderBlazorAdvancedEffect);
                            __builder5.AddComponentParameter(85, "Code", _blazorAdvancedCode);
                            __builder5.AddComponentParameter(86, "Language", "razor");
                            __builder5.CloseComponent();
                        }));
                        __builder4.CloseComponent();
                    }));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(87, "\n                ");
                    // The HTML tab mirrors the Blazor one with the same three titles, but each
                    // effect is a text note and each code string is the placeholder comment.
                    __builder3.OpenComponent<SxTabPanel>(88);
                    __builder3.AddComponentParameter(89, "Id", "html-group");
                    __builder3.AddComponentParameter(90, "Label", "HTML");
                    __builder3.AddComponentParameter(91, "ContentPadding", "var(--sx-spacing-md) 0");
                    __builder3.AddAttribute(92, "ChildContent", (RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<SxStack>(93);
                        __builder4.AddComponentParameter(94, "Orientation", StackOrientation.Vertical);
                        __builder4.AddComponentParameter(95, "Gap", ControlSize.ExtraLarge);
                        __builder4.AddComponentParameter(96, "HorizontalAlignment", HorizontalAlignment.Stretch);
                        __builder4.AddAttribute(97, "ChildContent", (RenderFragment)((__builder5) => {
                            __builder5.OpenComponent<WorkbenchScenarioGroup>(98);
                            __builder5.AddComponentParameter(99, "Title", "基础使用场景");
                            __builder5.AddComponentParameter(100, "Effect", RenderHtmlBasicEffect);
                            __builder5.AddComponentParameter(101, "Code", _htmlBasicCode);
                            __builder5.AddComponentParameter(102, "Language", "html");
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(103, "\n                        ");
                            __builder5.OpenComponent<WorkbenchScenarioGroup>(104);
                            __builder5.AddComponentParameter(105, "Title", "状态与异常场景");
                            __builder5.AddComponentParameter(106, "Effect", RenderHtmlStateEffect);
                            __builder5.AddComponentParameter(107, "Code", _htmlStateCode);
                            __builder5.AddComponentParameter(108, "Language", "html");
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(109, "\n                        ");
                            __builder5.OpenComponent<WorkbenchScenarioGroup>(110);
                            __builder5.AddComponentParameter(111, "Title", "组合与高级场景");
                            __builder5.AddComponentParameter(112, "Effect", RenderHtmlAdvancedEffect);
                            __builder5.AddComponentParameter(113, "Code", _htmlAdvancedCode);
                            __builder5.AddComponentParameter(114, "Language", "html");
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
        /// Basic example: one button with only a label and one with the Subtle style.
        /// </summary>
        private RenderFragment RenderBlazorBasicEffect => __builder =>
        {
            __builder.OpenElement(115, "div");
            __builder.AddAttribute(116, "class", "sx-toggle-button-list");
            __builder.OpenComponent<SxToggleButton>(118);
            __builder.AddComponentParameter(119, "Label", "切换我");
            __builder.CloseComponent();
            __builder.AddMarkupContent(120, "\n            ");
            __builder.OpenComponent<SxToggleButton>(121);
            __builder.AddComponentParameter(122, "Label", "次级操作");
            __builder.AddComponentParameter(123, "Appearance", ButtonAppearance.Subtle);
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        /// <summary>
        /// State example: one button fixed as checked and one fixed as disabled; neither is bound
        /// to a ValueChanged handler.
        /// </summary>
        private RenderFragment RenderBlazorStateEffect => __builder =>
        {
            __builder.OpenElement(124, "div");
            __builder.AddAttribute(125, "class", "sx-toggle-button-list");
            __builder.OpenComponent<SxToggleButton>(127);
            __builder.AddComponentParameter(128, "Label", "已选中");
            __builder.AddComponentParameter(129, "Value", true);
            __builder.CloseComponent();
            __builder.AddMarkupContent(130, "\n            ");
            __builder.OpenComponent<SxToggleButton>(131);
            __builder.AddComponentParameter(132, "Label", "禁用");
            __builder.AddComponentParameter(133, "Disabled", true);
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        /// <summary>
        /// Advanced example: buttons take child content of an icon plus text instead of a Label,
        /// one with the Accent style and one with Neutral.
        /// </summary>
        private RenderFragment RenderBlazorAdvancedEffect => __builder =>
        {
            __builder.OpenElement(134, "div");
            __builder.AddAttribute(135, "class", "sx-toggle-button-list");
            __builder.OpenComponent<SxToggleButton>(137);
            __builder.AddComponentParameter(138, "Appearance", ButtonAppearance.Accent);
            __builder.AddAttribute(139, "ChildContent", (RenderFragment)((__builder2) => {
                __builder2.OpenComponent<SxIcon>(140);
                __builder2.AddComponentParameter(141, "Name", "star");
                __builder2.CloseComponent();
                // The leading space separates the text from the icon; the trailing whitespace
                // comes along with the markup.
                __builder2.AddMarkupContent(142, " 收藏\n            ");
            }));
            __builder.CloseComponent();
            __builder.AddMarkupContent(143, "\n            ");
            __builder.OpenComponent<SxToggleButton>(144);
            __builder.AddComponentParameter(145, "Appearance", ButtonAppearance.Neutral);
            __builder.AddAttribute(146, "ChildContent", (RenderFragment)((__builder2) => {
                __builder2.OpenComponent<SxIcon>(147);
                __builder2.AddComponentParameter(148, "Name", "bell");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(149, " 通知\n            ");
            }));
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        /// <summary>
        /// The three HTML effects render the same note in body text, since no HTML form of this
        /// button is shown.
        /// </summary>
        private RenderFragment RenderHtmlBasicEffect => __builder =>
        {
            __builder.OpenComponent<SxTypography>(150);
            __builder.AddComponentParameter(151, "Variant", TypographyVariant.Body2);
            __builder.AddAttribute(152, "ChildContent", (RenderFragment)((__builder2) => {
                __builder2.AddContent(153, "HTML preview is not available for SxToggleButton.");
            }));
            __builder.CloseComponent();
        };

        private RenderFragment RenderHtmlStateEffect => __builder =>
        {
            __builder.OpenComponent<SxTypography>(154);
            __builder.AddComponentParameter(155, "Variant", TypographyVariant.Body2);
            __builder.AddAttribute(156, "ChildContent", (RenderFragment)((__builder2) => {
                __builder2.AddContent(157, "HTML preview is not available for SxToggleButton.");
            }));
            __builder.CloseComponent();
        };

        private RenderFragment RenderHtmlAdvancedEffect => __builder =>
        {
            __builder.OpenComponent<SxTypography>(158);
            __builder.AddComponentParameter(159, "Variant", TypographyVariant.Body2);
            __builder.AddAttribute(160, "ChildContent", (RenderFragment)((__builder2) => {
                __builder2.AddContent(161, "HTML preview is not available for SxToggleButton.");
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Rebuilds the preview strings from the fields. Each attribute piece is either empty or
        /// begins with one space, so joining them gives single-spaced attributes with no gaps for
        /// omitted ones.
        /// </summary>
        private void UpdateSnippets()
        {
            // HTML and config previews stay fixed whatever the fields hold.
            _htmlSnippet = _htmlBasicCode;
            _configSnippet = "No additional config preview.";
            // String settings add an attribute only when non-empty.
            var v = string.IsNullOrEmpty(_label) ? "" : $" Label=\"{_label}\"";
            // Neutral counts as the default, so only other styles are written, as
            // ButtonAppearance.Accent for example.
            var a = _appearance != ButtonAppearance.Neutral ? $" Appearance=\"ButtonAppearance.{_appearance}\"" : "";
            // Boolean settings add an attribute only when true, and always write it as "true".
            var d = _disabled ? " Disabled=\"true\"" : "";
            var val = _value ? " Value=\"true\"" : "";
            var al = string.IsNullOrEmpty(_ariaLabel) ? "" : $" AriaLabel=\"{_ariaLabel}\"";
            var ak = string.IsNullOrEmpty(_accessKey) ? "" : $" AccessKey=\"{_accessKey}\"";
            // HasValue rather than a zero test, so a tab index of 0 still gives TabIndex="0" while
            // null gives nothing.
            var ti = _tabIndex.HasValue ? $" TabIndex=\"{_tabIndex}\"" : "";
            var af = _autofocus ? " Autofocus=\"true\"" : "";
            var id = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
            var cls = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
            var st = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
            var ti2 = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";
            
            // Attributes appear in a fixed order: Label, Appearance, Value, Disabled, then
            // accessibility and inherited ones. For example, label 切换我, style Accent and checked
            // give <SxToggleButton Label="切换我" Appearance="ButtonAppearance.Accent" Value="true"
            // />, while all defaults with an empty label give <SxToggleButton />.
            _currentCode = $"<SxToggleButton{v}{a}{val}{d}{al}{ak}{ti}{af}{id}{cls}{st}{ti2} />";
        }
    }
}
