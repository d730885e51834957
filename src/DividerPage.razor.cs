/*
 * Renders a showcase page for the divider component, built directly with RenderTreeBuilder calls.
 * BuildRenderTree hands a playground component four things: a live preview, a set of fixed
 * scenario cards, the inspector property groups, and generated code text. When the inspector
 * reports an edit, HandleUpdate stores the value in one of the page's fields and UpdateSnippets
 * rebuilds the code text. The next render reads those same fields, so the preview and the code
 * stay in step. OnInitialized runs before the first render, so the groups and snippets exist by
 * then.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using System.Collections.Generic;
using System;
using System.Linq;
using BrinoRex.Blazor;
using static BrinoRex.Blazor.Components.SxPropertyInspector;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxDivider")]
public class DividerPage : ComponentBase
{
    /// <summary>
    /// Backing values for the preview divider's base attributes, where an empty string means unset.
    /// UpdateSnippets leaves an empty one out of the generated tag, while RenderBlazor still passes
    /// it to the divider.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Property list shown by the inspector. It is replaced once in OnInitialized and passed to the
    /// playground on every render.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// Text outputs handed to the playground. After their initializers they are assigned only in
    /// UpdateSnippets, which rewrites all three together.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    /// <summary>
    /// Sample code for the scenario cards. Each verbatim literal opens with a line break that Trim
    /// removes, so the shown code starts at its first tag. These strings are fixed and do not
    /// follow the inspector.
    /// </summary>
    private readonly string _defaultCode = @"
<SxDivider />".Trim();

    private readonly string _orientationCode = @"
<!-- 水平分隔线（默认） -->
<SxDivider />

<!-- 垂直分隔线 -->
<SxDivider Orientation=""Orientation.Vertical"" />".Trim();

    private readonly string _appearanceCode = @"
<SxDivider Class=""custom-divider"" />".Trim();

    private readonly string _alignmentCode = @"
<SxTypography Variant=""TypographyVariant.Body"">上方内容</SxTypography>
<SxDivider />
<SxTypography Variant=""TypographyVariant.Body"">下方内容</SxTypography>".Trim();

    private readonly string _customContentCode = @"
<SxTypography Variant=""TypographyVariant.Body"">标题</SxTypography>
<SxDivider />
<SxTypography Variant=""TypographyVariant.Body"">内容</SxTypography>".Trim();

    /// <summary>
    /// Language name passed with the generated code; nothing here changes it.
    /// </summary>
    private string _codeLang = "razor";
    /// <summary>
    /// Orientation of the live preview. It starts as Horizontal, which UpdateSnippets prints as no
    /// attribute at all.
    /// </summary>
    private Orientation _orientation = Orientation.Horizontal;

    /// <summary>
    /// Sequence numbers in these builder calls are fixed per call site, and Blazor's diff relies on
    /// them to match frames between renders. Reusing one within the same fragment, or making one
    /// depend on runtime values, can make the diff patch the wrong frames.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<BrinoRex.Blazor.Components.SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxDivider 分隔线");
        builder.AddComponentParameter(2, "Description", "用于在列表、菜单或页面布局中创建视觉隔离。支持水平和垂直方向。");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<BrinoRex.Blazor.Components.SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", BrinoRex.Blazor.Components.ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        // Each child content is a nested RenderFragment with its own builder parameter. Frames
        // written to builder2 or builder3 therefore land inside that component's content, not the
        // page's.
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(builder2 => {
            builder2.OpenComponent<BrinoRex.Blazor.Components.SxPageBox>(8);
            builder2.AddComponentParameter(9, "Fill", true);
            builder2.AddComponentParameter(10, "PaddingSize", BrinoRex.Blazor.Components.ControlSize.None);
            builder2.AddComponentParameter(11, "EnableSafeArea", false);
            builder2.AddAttribute(12, "ChildContent", (RenderFragment)(builder3 => {
                builder3.OpenComponent<BrinoRex.App.Components.SxComponentPlayground>(13);
                builder3.AddComponentParameter(14, "ComponentName", "SxDivider");
                builder3.AddComponentParameter(15, "Showcase", RenderShowcase);
                builder3.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // The snippet strings are read when this fragment runs. After HandleUpdate changes
                // them, the re-render that follows the callback delivers the new text.
                builder3.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                builder3.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                builder3.AddComponentParameter(19, "CurrentCode", _currentCode);
                builder3.AddComponentParameter(20, "CodeLanguage", _codeLang);
                builder3.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this page as receiver makes Blazor re-render the page
                // after HandleUpdate returns. That re-render is what refreshes both the preview
                // and the code.
                builder3.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                builder3.CloseComponent();
            }
            ));
            builder2.CloseComponent();
        }
        ));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Built once, with each item's Value taken from the matching field's starting value.
        _inspectorGroups = new()
        {
            new PropertyResultGroup
            {
                Title = "基础配置",
                Properties = new()
                {
                    new PropertyItem
                    {
                        // The Id strings in these items are the keys HandleUpdate switches on, so
                        // renaming one on either side stops that edit from reaching its field.
                        // Options lists every Orientation name, so an option picked here parses
                        // back in HandleUpdate.
                        Id = "orientation",
                        Label = "方向 (Orientation)",
                        Type = PropertyType.Enum,
                        Value = _orientation.ToString(),
                        Options = Enum.GetNames<Orientation>().ToList()
                    }
                }
            },
            new PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new()
                {
                    new PropertyItem { Id = "id", Label = "Id", Type = PropertyType.String, Value = _id },
                    new PropertyItem { Id = "class", Label = "Class", Type = PropertyType.String, Value = _class },
                    new PropertyItem { Id = "style", Label = "Style", Type = PropertyType.String, Value = _style },
                    new PropertyItem { Id = "title", Label = "Title", Type = PropertyType.String, Value = _title },
                    new PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };

        // Runs after the groups are set, so the first render already has code text for the start
        // state, which is the bare tag.
        UpdateSnippets();
    }

    /// <summary>
    /// Stores one edited value by its inspector id, then regenerates the code. No re-render call is
    /// needed here because the event callback triggers it.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null value falls back to Horizontal. A name outside the enum makes Enum.Parse
            // throw, and this overload matches case exactly.
            case "orientation": _orientation = Enum.Parse<Orientation>(args.Value?.ToString() ?? "Horizontal"); break;
            // A null value becomes an empty string, which UpdateSnippets treats as unset.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // Runs for every id, including ids the switch ignores such as the read-only attribute
        // entry, so the code text is always regenerated.
        UpdateSnippets();
    }

    /// <summary>
    /// A property, so each access yields a fresh delegate that reads the fields when it runs. The
    /// preview therefore shows whatever HandleUpdate stored last.
    /// </summary>
    private RenderFragment RenderBlazor => builder => {
        builder.OpenComponent<BrinoRex.Blazor.Components.SxArtboard>(23);
        builder.AddComponentParameter(24, "ContentMode", BrinoRex.Blazor.Components.ArtboardContentMode.Natural);
        builder.AddAttribute(25, "ChildContent", (RenderFragment)(builder2 => {
            // Wraps the divider between two text blocks so it has content on both sides to
            // separate.
            builder2.OpenElement(26, "div");
            builder2.AddAttribute(27, "class", "sx-divider-demo");
            builder2.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(29);
            builder2.AddComponentParameter(30, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body);
            builder2.AddAttribute(31, "ChildContent", (RenderFragment)(builder3 => {
                builder3.AddContent(32, "内容区域 A");
            }
            ));
            builder2.CloseComponent();
            // Whitespace text nodes sit between the components, as they would in markup.
            builder2.AddContent(33, @"
                ");
            builder2.OpenComponent<BrinoRex.Blazor.Components.SxDivider>(34);
            // Every inspector-backed field is forwarded here, so this list must match the ids
            // handled in HandleUpdate.
            builder2.AddComponentParameter(35, "Orientation", _orientation);
            builder2.AddComponentParameter(36, "Id", _id);
            builder2.AddComponentParameter(37, "Class", _class);
            builder2.AddComponentParameter(38, "Style", _style);
            builder2.AddComponentParameter(39, "Title", _title);
            builder2.CloseComponent();
            builder2.AddContent(40, @"
                ");
            builder2.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(41);
            builder2.AddComponentParameter(42, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body);
            builder2.AddAttribute(43, "ChildContent", (RenderFragment)(builder3 => {
                builder3.AddContent(44, "内容区域 B");
            }
            ));
            builder2.CloseComponent();
            builder2.CloseElement();
        }
        ));
        builder.CloseComponent();
    };

    /// <summary>
    /// Five fixed scenario cards stacked vertically. Each pairs an Effect fragment with the sample
    /// string that describes it, so changing one side alone makes a card's code differ from its
    /// preview.
    /// </summary>
    private RenderFragment RenderShowcase => builder => {
        builder.OpenComponent<BrinoRex.Blazor.Components.SxStack>(45);
        builder.AddComponentParameter(46, "Orientation", BrinoRex.Blazor.Components.StackOrientation.Vertical);
        builder.AddComponentParameter(47, "Gap", BrinoRex.Blazor.Components.ControlSize.MD);
        builder.AddAttribute(48, "ChildContent", (RenderFragment)(builder2 => {
            builder2.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(49);
            // The title is written as escaped characters, which yield the same string as the plain
            // literal.
            builder2.AddComponentParameter(50, "Title", "\u9ED8\u8BA4\u7528\u6CD5");
            builder2.AddComponentParameter(51, "Effect", RenderDefault);
            builder2.AddComponentParameter(52, "Code", _defaultCode);
            builder2.AddComponentParameter(53, "Language", "razor");
            builder2.CloseComponent();
            builder2.AddContent(54, @"
            ");
            builder2.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(55);
            builder2.AddComponentParameter(56, "Title", "\u65B9\u5411");
            builder2.AddComponentParameter(57, "Effect", RenderOrientation);
            builder2.AddComponentParameter(58, "Code", _orientationCode);
            builder2.AddComponentParameter(59, "Language", "razor");
            builder2.CloseComponent();
            builder2.AddContent(60, @"
            ");
            builder2.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(61);
            builder2.AddComponentParameter(62, "Title", "\u5916\u89C2\u6837\u5F0F");
            builder2.AddComponentParameter(63, "Effect", RenderAppearance);
            builder2.AddComponentParameter(64, "Code", _appearanceCode);
            builder2.AddComponentParameter(65, "Language", "razor");
            builder2.CloseComponent();
            builder2.AddContent(66, @"
            ");
            builder2.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(67);
            builder2.AddComponentParameter(68, "Title", "\u5BF9\u9F50");
            builder2.AddComponentParameter(69, "Effect", RenderAlignment);
            builder2.AddComponentParameter(70, "Code", _alignmentCode);
            builder2.AddComponentParameter(71, "Language", "razor");
            builder2.CloseComponent();
            builder2.AddContent(72, @"
            ");
            builder2.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(73);
            builder2.AddComponentParameter(74, "Title", "\u81EA\u5B9A\u4E49\u5185\u5BB9");
            builder2.AddComponentParameter(75, "Effect", RenderCustomContent);
            builder2.AddComponentParameter(76, "Code", _customContentCode);
            builder2.AddComponentParameter(77, "Language", "razor");
            builder2.CloseComponent();
        }
        ));
        builder.CloseComponent();
    };

    /// <summary>
    /// A divider with no parameters between two text blocks, matching _defaultCode.
    /// </summary>
    private RenderFragment RenderDefault => builder => {
        builder.OpenElement(78, "div");
        builder.AddAttribute(79, "class", "sx-divider-showcase");
        builder.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(81);
        builder.AddComponentParameter(82, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body);
        builder.AddAttribute(83, "ChildContent", (RenderFragment)(builder2 => {
            builder2.AddContent(84, "\u5185\u5BB9\u533A\u57DF A");
        }
        ));
        builder.CloseComponent();
        builder.AddContent(85, @"
            ");
        // No parameters are passed, so the divider uses its own defaults.
        builder.OpenComponent<BrinoRex.Blazor.Components.SxDivider>(86);
        builder.CloseComponent();
        builder.AddContent(87, @"
            ");
        builder.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(88);
        builder.AddComponentParameter(89, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body);
        builder.AddAttribute(90, "ChildContent", (RenderFragment)(builder2 => {
            builder2.AddContent(91, "\u5185\u5BB9\u533A\u57DF B");
        }
        ));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// The only scenario that sets an orientation. Its wrapper carries an extra class next to the
    /// shared showcase class.
    /// </summary>
    private RenderFragment RenderOrientation => builder => {
        builder.OpenElement(92, "div");
        builder.AddAttribute(93, "class", "sx-divider-showcase sx-divider-vertical");
        builder.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(95);
        builder.AddComponentParameter(96, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body);
        builder.AddAttribute(97, "ChildContent", (RenderFragment)(builder2 => {
            builder2.AddContent(98, "\u533A\u57DF A");
        }
        ));
        builder.CloseComponent();
        builder.AddContent(99, @"
            ");
        builder.OpenComponent<BrinoRex.Blazor.Components.SxDivider>(100);
        // Uses a fixed Vertical value rather than the inspector's _orientation, so this card never
        // changes.
        builder.AddComponentParameter(101, "Orientation", BrinoRex.Blazor.Components.Orientation.Vertical);
        builder.CloseComponent();
        builder.AddContent(102, @"
            ");
        builder.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(103);
        builder.AddComponentParameter(104, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body);
        builder.AddAttribute(105, "ChildContent", (RenderFragment)(builder2 => {
            builder2.AddContent(106, "\u533A\u57DF B");
        }
        ));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Passes a fixed class name, the same one shown in _appearanceCode; how it looks depends on
    /// styles defined outside this class.
    /// </summary>
    private RenderFragment RenderAppearance => builder => {
        builder.OpenElement(107, "div");
        builder.AddAttribute(108, "class", "sx-divider-showcase");
        builder.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(110);
        builder.AddComponentParameter(111, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body);
        builder.AddAttribute(112, "ChildContent", (RenderFragment)(builder2 => {
            builder2.AddContent(113, "\u5185\u5BB9\u533A\u57DF A");
        }
        ));
        builder.CloseComponent();
        builder.AddContent(114, @"
            ");
        builder.OpenComponent<BrinoRex.Blazor.Components.SxDivider>(115);
        builder.AddComponentParameter(116, "Class", "custom-divider");
        builder.CloseComponent();
        builder.AddContent(117, @"
            ");
        builder.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(118);
        builder.AddComponentParameter(119, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body);
        builder.AddAttribute(120, "ChildContent", (RenderFragment)(builder2 => {
            builder2.AddContent(121, "\u5185\u5BB9\u533A\u57DF B");
        }
        ));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Same structure as the default scenario with different text, matching _alignmentCode.
    /// </summary>
    private RenderFragment RenderAlignment => builder => {
        builder.OpenElement(122, "div");
        builder.AddAttribute(123, "class", "sx-divider-showcase");
        builder.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(125);
        builder.AddComponentParameter(126, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body);
        builder.AddAttribute(127, "ChildContent", (RenderFragment)(builder2 => {
            builder2.AddContent(128, "\u4E0A\u65B9\u5185\u5BB9");
        }
        ));
        builder.CloseComponent();
        builder.AddContent(129, @"
            ");
        builder.OpenComponent<BrinoRex.Blazor.Components.SxDivider>(130);
        builder.CloseComponent();
        builder.AddContent(131, @"
            ");
        builder.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(132);
        builder.AddComponentParameter(133, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body);
        builder.AddAttribute(134, "ChildContent", (RenderFragment)(builder2 => {
            builder2.AddContent(135, "\u4E0B\u65B9\u5185\u5BB9");
        }
        ));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Same structure again, with heading and body text around the divider, matching
    /// _customContentCode.
    /// </summary>
    private RenderFragment RenderCustomContent => builder => {
        builder.OpenElement(136, "div");
        builder.AddAttribute(137, "class", "sx-divider-showcase");
        builder.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(139);
        builder.AddComponentParameter(140, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body);
        builder.AddAttribute(141, "ChildContent", (RenderFragment)(builder2 => {
            builder2.AddContent(142, "\u6807\u9898");
        }
        ));
        builder.CloseComponent();
        builder.AddContent(143, @"
            ");
        builder.OpenComponent<BrinoRex.Blazor.Components.SxDivider>(144);
        builder.CloseComponent();
        builder.AddContent(145, @"
            ");
        builder.OpenComponent<BrinoRex.Blazor.Components.SxTypography>(146);
        builder.AddComponentParameter(147, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body);
        builder.AddAttribute(148, "ChildContent", (RenderFragment)(builder2 => {
            builder2.AddContent(149, "\u5185\u5BB9");
        }
        ));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Rebuilds the three text outputs from the current fields. It must run after any field change,
    /// or the code text lags behind the preview.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = $@"<!-- HTML preview not available for SxDivider -->";
        _configSnippet = $@"No additional config preview.";

        var paramStr = new System.Text.StringBuilder();
        // Each part begins with a space, so the parts join into an attribute list directly after
        // the tag name. Horizontal adds nothing, since only Vertical is printed.
        paramStr.Append(_orientation == Orientation.Vertical ? @" Orientation=""Orientation.Vertical""" : "");
        // Example: with _id "a" the part is ` Id="a"`; an empty _id contributes nothing. The value
        // is inserted as typed.
        paramStr.Append(string.IsNullOrEmpty(_id) ? "" : $@" Id=""{_id}""");
        paramStr.Append(string.IsNullOrEmpty(_class) ? "" : $@" Class=""{_class}""");
        paramStr.Append(string.IsNullOrEmpty(_style) ? "" : $@" Style=""{_style}""");
        paramStr.Append(string.IsNullOrEmpty(_title) ? "" : $@" Title=""{_title}""");

        // Example: Vertical with _title "t" yields <SxDivider Orientation="Orientation.Vertical"
        // Title="t" />. With every field at its start value, the result is <SxDivider />.
        _currentCode = $@"<SxDivider{paramStr} />";
    }
}
