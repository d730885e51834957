/*
 * Builds a workbench demo page for the divider component, reached at the route below. It renders a
 * header section with a title and description, then a component playground. The playground gets a
 * live preview, a tabbed set of fixed scenarios, code and config snippets, and an inspector
 * property list. The inspector groups are built once in OnInitialized. Edits come back through
 * HandleUpdate, which writes the matching backing field and recomputes the snippet strings through
 * UpdateSnippets. The event callback targets this component, so Blazor re-renders it afterwards
 * and the preview and snippet parameters pick up the new values.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;
using BrinoRex.Blazor.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;
using System.Linq;

namespace BrinoRex.Workbench.Pages
{
    [Route("/components/SxDivider")]
    public class SxDividerPage : ComponentBase
    {
        /// <summary>
        /// Backing values for the divider's inherited attributes. They start empty so
        /// UpdateSnippets leaves them out of the generated tag. HandleUpdate replaces null input
        /// with an empty string, so they never become null.
        /// </summary>
        private string _id = "";
        private string _class = "";
        private string _style = "";
        private string _title = "";

        /// <summary>
        /// Built in OnInitialized. Each item's Value holds the field value at that moment;
        /// HandleUpdate changes only the fields, never these items.
        /// </summary>
        private List<PropertyResultGroup> _inspectorGroups = new();
        /// <summary>
        /// Snippet strings handed to the playground on every render. UpdateSnippets must run after
        /// any field change, or the playground shows the previous tag.
        /// </summary>
        private string _htmlSnippet = "";
        private string _configSnippet = "";
        private string _currentCode = "";
        /// <summary>
        /// Fixed language tag for _currentCode, which is always Razor markup.
        /// </summary>
        private string _codeLang = "razor";

        // Scenarios

        private Orientation _orientation;

        /// <summary>
        /// The verbatim literals start with a newline, so Trim drops it and the shown code begins
        /// with the tag itself.
        /// </summary>
        private readonly string _blazorBasicCode = @"
<SxDivider />".Trim();

        private readonly string _blazorStateCode = @"
<SxDivider Orientation=""Orientation.Vertical"" />".Trim();

        private readonly string _blazorAdvancedCode = @"
<SxDivider Class=""custom-divider"" />".Trim();

        /// <summary>
        /// All three HTML scenario snippets share the same placeholder comment. UpdateSnippets also
        /// copies the basic one into _htmlSnippet.
        /// </summary>
        private readonly string _htmlBasicCode = @"<!-- HTML preview not available for SxDivider -->";
        private readonly string _htmlStateCode = @"<!-- HTML preview not available for SxDivider -->";
        private readonly string _htmlAdvancedCode = @"<!-- HTML preview not available for SxDivider -->";

        /// <summary>
        /// Builds the page by hand instead of from Razor markup. Each nested RenderFragment lambda
        /// gets its own builder, so its sequence numbers restart at 0. Sequence numbers only need
        /// to stay constant per call site and unique within one builder. Changing or reusing them
        /// within a builder breaks Blazor's diffing.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Header section: a neutral-background strip with a heading and a one-line
            // description.
            builder.OpenComponent<SxSection>(0);
            builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
            builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(header =>
            {
                header.OpenComponent<SxPageBox>(0);
                header.AddComponentParameter(1, "PaddingSize", ControlSize.XSmall);
                header.AddAttribute(2, "ChildContent", (RenderFragment)(box =>
                {
                    box.OpenComponent<SxTypography>(0);
                    box.AddComponentParameter(1, "Variant", TypographyVariant.H3);
                    box.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(0, "SxDivider 分隔线")));
                    box.CloseComponent();
                    box.OpenComponent<SxTypography>(3);
                    box.AddComponentParameter(4, "Variant", TypographyVariant.Body1);
                    box.AddAttribute(5, "ChildContent", (RenderFragment)(text => text.AddContent(0, "用于在列表、菜单或页面布局中创建视觉隔离。支持水平和垂直方向。")));
                    box.CloseComponent();
                }));
                header.CloseComponent();
            }));
            builder.CloseComponent();

            // Fill is set on both the section and the inner box, so the playground can take the
            // rest of the page height.
            builder.OpenComponent<SxSection>(4);
            builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
            builder.AddComponentParameter(6, "Fill", true);
            builder.AddAttribute(7, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<SxPageBox>(0);
                content.AddComponentParameter(1, "Fill", true);
                content.AddComponentParameter(2, "PaddingSize", ControlSize.None);
                content.AddComponentParameter(3, "EnableSafeArea", false);
                content.AddAttribute(4, "ChildContent", (RenderFragment)(box =>
                {
                    // RenderShowcase and RenderBlazor are read as properties here, so each render
                    // creates fresh delegates. RenderBlazor reads the current fields when the
                    // playground invokes it.
                    box.OpenComponent<SxComponentPlayground>(0);
                    box.AddComponentParameter(1, "ComponentName", "SxDivider");
                    box.AddComponentParameter(2, "Showcase", RenderShowcase);
                    box.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                    // Plain strings, passed by value at render time. They only change when
                    // UpdateSnippets has run before the next render.
                    box.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
                    box.AddComponentParameter(5, "ConfigPreview", _configSnippet);
                    box.AddComponentParameter(6, "CurrentCode", _currentCode);
                    box.AddComponentParameter(7, "CodeLanguage", _codeLang);
                    box.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
                    // Created with this component as receiver, so after HandleUpdate returns
                    // Blazor re-renders this page and the new field values reach the playground.
                    box.AddComponentParameter(9, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                    box.CloseComponent();
                }));
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Runs once before the first render. The inspector list is built from the initial field
        /// values, and the snippets are computed so the first render already has code to show.
        /// </summary>
        protected override void OnInitialized()
        {
            // Two groups: the divider's own Orientation option, and the attributes it inherits.
            // Each item Id must match a case label in HandleUpdate, or edits to that item change
            // nothing.
            _inspectorGroups = new List<PropertyResultGroup>
            {
                new PropertyResultGroup
                {
                    // The group titles and labels are display text in Chinese. Only the Id values
                    // are matched by code.
                    Title = "基础配置",
                    Properties = new List<PropertyItem>
                    {
                        new PropertyItem { Id = "orientation", Label = "方向 (Orientation)", Type = PropertyType.Select, Value = _orientation.ToString(), Options = Enum.GetNames<Orientation>().ToList() }
                    }
                },
                new PropertyResultGroup
                {
                    Title = "基础属性 (继承)",
                    Properties = new List<PropertyItem>
                    {
                        new PropertyItem { Id = "id", Label = "Id", Type = PropertyType.String, Value = _id },
                        new PropertyItem { Id = "class", Label = "Class", Type = PropertyType.String, Value = _class },
                        new PropertyItem { Id = "style", Label = "Style", Type = PropertyType.String, Value = _style },
                        new PropertyItem { Id = "title", Label = "Title", Type = PropertyType.String, Value = _title },
                        new PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                    }
                }
            };

            // Without this call the snippet fields would keep their empty initial values until the
            // first property update.
            UpdateSnippets();
        }

        /// <summary>
        /// Applies one inspector edit, identified by args.Id, to the matching field, then
        /// regenerates the snippets. Ids not listed, including the read-only additionalAttributes
        /// item, fall through the switch and change no field. The snippets are still recomputed,
        /// with the same result.
        /// </summary>
        private void HandleUpdate(PropertyUpdateArgs args)
        {
            switch(args.Id) {
                // The select options come from Enum.GetNames, so the value is normally an exact
                // member name. A null value falls back to the name Horizontal. Enum.Parse throws
                // an ArgumentException for a name that is not a member.
                case "orientation": _orientation = Enum.Parse<Orientation>(args.Value?.ToString() ?? "Horizontal"); break;
                // ToString on the value; null becomes empty, which later omits the attribute from
                // the generated tag.
                case "id": _id = args.Value?.ToString() ?? ""; break;
                case "class": _class = args.Value?.ToString() ?? ""; break;
                case "style": _style = args.Value?.ToString() ?? ""; break;
                case "title": _title = args.Value?.ToString() ?? ""; break;
            }

            UpdateSnippets();
        }

        /// <summary>
        /// Live preview: the divider sits between two text blocks and receives every
        /// inspector-backed field. The fields are read each time the fragment is invoked, not when
        /// the property is accessed.
        /// </summary>
        private RenderFragment RenderBlazor => builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "sx-divider-demo");
            builder.OpenComponent<SxTypography>(2);
            builder.AddComponentParameter(3, "Variant", TypographyVariant.Body1);
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(text => text.AddContent(0, "内容区域 A")));
            builder.CloseComponent();
            builder.OpenComponent<SxDivider>(5);
            // Id, Class, Style and Title are passed even when empty, unlike the generated snippet,
            // which omits empty ones.
            builder.AddComponentParameter(6, "Orientation", _orientation);
            builder.AddComponentParameter(7, "Id", _id);
            builder.AddComponentParameter(8, "Class", _class);
            builder.AddComponentParameter(9, "Style", _style);
            builder.AddComponentParameter(10, "Title", _title);
            builder.CloseComponent();
            builder.OpenComponent<SxTypography>(11);
            builder.AddComponentParameter(12, "Variant", TypographyVariant.Body1);
            builder.AddAttribute(13, "ChildContent", (RenderFragment)(text => text.AddContent(0, "内容区域 B")));
            builder.CloseComponent();
            builder.CloseElement();
        };

        /// <summary>
        /// Static showcase with two tabs, Blazor and HTML. Each tab holds three scenario groups
        /// (basic, state, advanced), pairing a fixed effect fragment with its fixed code string.
        /// None of it depends on inspector state.
        /// </summary>
        private RenderFragment RenderShowcase => builder =>
        {
            builder.OpenComponent<SxStack>(0);
            builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
            builder.AddComponentParameter(2, "Gap", ControlSize.Medium);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
            {
                // Inside each tab lambda the sequence numbers continue across both panels (0 to 4,
                // then 5 to 9), because they share one builder.
                stack.OpenComponent<SxTabs>(0);
                stack.AddComponentParameter(1, "Appearance", TabsAppearance.Transparent);
                stack.AddAttribute(2, "ChildContent", (RenderFragment)(tabs =>
                {
                    tabs.OpenComponent<SxTabPanel>(0);
                    tabs.AddComponentParameter(1, "Id", "blazor-group");
                    tabs.AddComponentParameter(2, "Label", "Blazor");
                    tabs.AddComponentParameter(3, "ContentPadding", "var(--sx-spacing-md) 0");
                    tabs.AddAttribute(4, "ChildContent", (RenderFragment)(panel =>
                    {
                        panel.OpenComponent<SxStack>(0);
                        panel.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
                        panel.AddComponentParameter(2, "Gap", ControlSize.Small);
                        panel.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Stretch);
                        panel.AddAttribute(4, "ChildContent", (RenderFragment)(groups =>
                        {
                            // Each group takes a title, an effect fragment, a code string and a
                            // language tag. The Blazor groups use the razor tag, the HTML groups
                            // use html.
                            groups.OpenComponent<WorkbenchScenarioGroup>(0);
                            groups.AddComponentParameter(1, "Title", "基础使用场景");
                            groups.AddComponentParameter(2, "Effect", RenderBlazorBasicEffect);
                            groups.AddComponentParameter(3, "Code", _blazorBasicCode);
                            groups.AddComponentParameter(4, "Language", "razor");
                            groups.CloseComponent();
                            groups.OpenComponent<WorkbenchScenarioGroup>(5);
                            groups.AddComponentParameter(6, "Title", "状态与异常场景");
                            groups.AddComponentParameter(7, "Effect", RenderBlazorStateEffect);
                            groups.AddComponentParameter(8, "Code", _blazorStateCode);
                            groups.AddComponentParameter(9, "Language", "razor");
                            groups.CloseComponent();
                            groups.OpenComponent<WorkbenchScenarioGroup>(10);
                            groups.AddComponentParameter(11, "Title", "组合与高级场景");
                            groups.AddComponentParameter(12, "Effect", RenderBlazorAdvancedEffect);
                            groups.AddComponentParameter(13, "Code", _blazorAdvancedCode);
                            groups.AddComponentParameter(14, "Language", "razor");
                            groups.CloseComponent();
                        }));
                        panel.CloseComponent();
                    }));
                    tabs.CloseComponent();

                    // Same layout as the Blazor panel, but its effects are the placeholder
                    // fragments and its code strings are the HTML placeholders.
                    tabs.OpenComponent<SxTabPanel>(5);
                    tabs.AddComponentParameter(6, "Id", "html-group");
                    tabs.AddComponentParameter(7, "Label", "HTML");
                    tabs.AddComponentParameter(8, "ContentPadding", "var(--sx-spacing-md) 0");
                    tabs.AddAttribute(9, "ChildContent", (RenderFragment)(panel =>
                    {
                        panel.OpenComponent<SxStack>(0);
                        panel.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
                        panel.AddComponentParameter(2, "Gap", ControlSize.Small);
                        panel.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Stretch);
                        panel.AddAttribute(4, "ChildContent", (RenderFragment)(groups =>
                        {
                            groups.OpenComponent<WorkbenchScenarioGroup>(0);
                            groups.AddComponentParameter(1, "Title", "基础使用场景");
                            groups.AddComponentParameter(2, "Effect", RenderHtmlBasicEffect);
                            groups.AddComponentParameter(3, "Code", _htmlBasicCode);
                            groups.AddComponentParameter(4, "Language", "html");
                            groups.CloseComponent();
                            groups.OpenComponent<WorkbenchScenarioGroup>(5);
                            groups.AddComponentParameter(6, "Title", "状态与异常场景");
                            groups.AddComponentParameter(7, "Effect", RenderHtmlStateEffect);
                            groups.AddComponentParameter(8, "Code", _htmlStateCode);
                            groups.AddComponentParameter(9, "Language", "html");
                            groups.CloseComponent();
                            groups.OpenComponent<WorkbenchScenarioGroup>(10);
                            groups.AddComponentParameter(11, "Title", "组合与高级场景");
                            groups.AddComponentParameter(12, "Effect", RenderHtmlAdvancedEffect);
                            groups.AddComponentParameter(13, "Code", _htmlAdvancedCode);
                            groups.AddComponentParameter(14, "Language", "html");
                            groups.CloseComponent();
                        }));
                        panel.CloseComponent();
                    }));
                    tabs.CloseComponent();
                }));
                stack.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Effect for the basic scenario: a divider with no parameters between two text blocks,
        /// matching _blazorBasicCode.
        /// </summary>
        private RenderFragment RenderBlazorBasicEffect => builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "sx-divider-showcase");
            builder.OpenComponent<SxTypography>(2);
            builder.AddComponentParameter(3, "Variant", TypographyVariant.Body1);
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(text => text.AddContent(0, "内容区域 A")));
            builder.CloseComponent();
            builder.OpenComponent<SxDivider>(5);
            builder.CloseComponent();
            builder.OpenComponent<SxTypography>(6);
            builder.AddComponentParameter(7, "Variant", TypographyVariant.Body1);
            builder.AddAttribute(8, "ChildContent", (RenderFragment)(text => text.AddContent(0, "内容区域 B")));
            builder.CloseComponent();
            builder.CloseElement();
        };

        /// <summary>
        /// The extra wrapper class goes with Orientation.Vertical, matching _blazorStateCode. The
        /// divider's Orientation is set explicitly here, not taken from the inspector.
        /// </summary>
        private RenderFragment RenderBlazorStateEffect => builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "sx-divider-showcase sx-divider-vertical");
            builder.OpenComponent<SxTypography>(2);
            builder.AddComponentParameter(3, "Variant", TypographyVariant.Body1);
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(text => text.AddContent(0, "区域 A")));
            builder.CloseComponent();
            builder.OpenComponent<SxDivider>(5);
            builder.AddComponentParameter(6, "Orientation", Orientation.Vertical);
            builder.CloseComponent();
            builder.OpenComponent<SxTypography>(7);
            builder.AddComponentParameter(8, "Variant", TypographyVariant.Body1);
            builder.AddAttribute(9, "ChildContent", (RenderFragment)(text => text.AddContent(0, "区域 B")));
            builder.CloseComponent();
            builder.CloseElement();
        };

        /// <summary>
        /// Renders a plain divider between a heading text and content text. Unlike
        /// _blazorAdvancedCode, it passes no Class parameter.
        /// </summary>
        private RenderFragment RenderBlazorAdvancedEffect => builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "sx-divider-showcase");
            builder.OpenComponent<SxTypography>(2);
            builder.AddComponentParameter(3, "Variant", TypographyVariant.Body1);
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(text => text.AddContent(0, "标题")));
            builder.CloseComponent();
            builder.OpenComponent<SxDivider>(5);
            builder.CloseComponent();
            builder.OpenComponent<SxTypography>(6);
            builder.AddComponentParameter(7, "Variant", TypographyVariant.Body1);
            builder.AddAttribute(8, "ChildContent", (RenderFragment)(text => text.AddContent(0, "内容")));
            builder.CloseComponent();
            builder.CloseElement();
        };

        /// <summary>
        /// The three HTML effect fragments render the same fixed message, since no HTML preview
        /// exists for the divider.
        /// </summary>
        private RenderFragment RenderHtmlBasicEffect => builder =>
        {
            builder.OpenComponent<SxTypography>(0);
            builder.AddComponentParameter(1, "Variant", TypographyVariant.Body1);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(0, "HTML preview is not available for SxDivider.")));
            builder.CloseComponent();
        };

        private RenderFragment RenderHtmlStateEffect => builder =>
        {
            builder.OpenComponent<SxTypography>(0);
            builder.AddComponentParameter(1, "Variant", TypographyVariant.Body1);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(0, "HTML preview is not available for SxDivider.")));
            builder.CloseComponent();
        };

        private RenderFragment RenderHtmlAdvancedEffect => builder =>
        {
            builder.OpenComponent<SxTypography>(0);
            builder.AddComponentParameter(1, "Variant", TypographyVariant.Body1);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(0, "HTML preview is not available for SxDivider.")));
            builder.CloseComponent();
        };

        /// <summary>
        /// Rebuilds the playground's code, HTML and config strings from the current fields. It is
        /// called after initialization and after every inspector update.
        /// </summary>
        private void UpdateSnippets() {
            // The HTML snippet is always the basic placeholder, whatever the field values.
            _htmlSnippet = _htmlBasicCode;
            _configSnippet = "No additional config preview.";
            
            // Only Vertical produces an attribute; any other orientation value adds nothing, since
            // the snippet treats it as the default.
            string orientStr = _orientation == Orientation.Vertical ? " Orientation=\"Orientation.Vertical\"" : "";
            // Each attribute fragment carries its own leading space, so empty fields add nothing
            // and the tag keeps single spacing.
            string idStr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
            string classStr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
            string styleStr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
            string titleStr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

            // Attributes always appear in this order. Example: Vertical orientation, empty Id, and
            // Class "x" give <SxDivider Orientation="Orientation.Vertical" Class="x" />. With
            // every field at its initial value, the result is <SxDivider /> (provided the initial
            // orientation is not Vertical).
            _currentCode = $"<SxDivider{orientStr}{idStr}{classStr}{styleStr}{titleStr} />";
        }
    }
}
