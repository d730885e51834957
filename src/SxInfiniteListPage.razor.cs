/*
 * Builds a workbench page that shows an infinite scrolling string list beside a property inspector
 * and a generated code sample. OnInitialized seeds twelve items, builds the inspector groups and
 * fills the snippets before the first render. Inspector edits reach HandleUpdate, which changes
 * the fields that RenderBlazor passes to the live list and then rebuilds the code sample.
 * HandleLoadMore appends another batch of twelve after a short delay, with _loading keeping
 * batches from overlapping. All list previews, live and showcase, share the one _items list, so a
 * batch loaded in one shows up in all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BrinoRex.Blazor.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;
using BrinoRex;

namespace BrinoRex.Workbench.Pages;
/// <summary>
/// Routable page; the playground area is split into a live preview driven by the inspector and a
/// tabbed showcase of fixed scenarios.
/// </summary>
[Route("/components/SxInfiniteList")]
public class SxInfiniteListPage : ComponentBase
{
    /// <summary>
    /// Number of items in the first fill and in each later batch appended by HandleLoadMore.
    /// </summary>
    private const int DefaultBatchSize = 12;

    /// <summary>
    /// Delay in milliseconds that HandleLoadMore waits before appending a batch, so the loading
    /// state stays visible for a moment.
    /// </summary>
    private const int LoadDelayMs = 200;

    /// <summary>
    /// Shared by every list preview on the page; HandleLoadMore appends to this same instance
    /// rather than replacing it.
    /// </summary>
    private List<string> _items = new List<string>();

    /// <summary>
    /// Item height given to the live preview; the inspector labels it in rem. 3 is the default, and
    /// UpdateSnippets leaves the attribute out at that value.
    /// </summary>
    private float _itemHeight = 3f;

    /// <summary>
    /// Overscan count for the live preview; 5 is the default, and UpdateSnippets leaves the
    /// attribute out at that value.
    /// </summary>
    private int _overscanCount = 5;

    /// <summary>
    /// Set by the inspector and by HandleLoadMore while a batch is pending; while true,
    /// HandleLoadMore does nothing.
    /// </summary>
    private bool _loading;

    /// <summary>
    /// Id, class, style and title are held as typed in the inspector; an empty string means the
    /// attribute is left out of the generated code.
    /// </summary>
    private string _id = "";

    private string _class = "";

    private string _style = "";

    private string _title = "";

    /// <summary>
    /// Built once in OnInitialized; each item takes a copy of the field value at that moment, and
    /// HandleUpdate changes only the fields.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>();

    /// <summary>
    /// Both preview strings are set by UpdateSnippets on every call and never vary with the
    /// inspector values.
    /// </summary>
    private string _htmlSnippet = "";

    private string _configSnippet = "";

    /// <summary>
    /// Razor markup that mirrors the live preview's non-default settings; rebuilt by
    /// UpdateSnippets.
    /// </summary>
    private string _currentCode = "";

    /// <summary>
    /// Language tag for the playground's code view; the generated sample is always Razor.
    /// </summary>
    private string _codeLang = "razor";

    /// <summary>
    /// Fixed samples for the three Blazor showcase scenarios; Trim drops the leading newline. Each
    /// one matches the values hard-coded in its effect fragment.
    /// </summary>
    private readonly string _blazorBasicCode = "\n<SxInfiniteList Items=\"_items\">\n    <ItemContent Context=\"item\">@item</ItemContent>\n</SxInfiniteList>".Trim();

    private readonly string _blazorStateCode = "\n<SxInfiniteList Loading=\"true\" Items=\"_items\">\n    <ItemContent Context=\"item\">@item</ItemContent>\n</SxInfiniteList>".Trim();

    private readonly string _blazorAdvancedCode = "\n<SxInfiniteList ItemHeight=\"4\" OverscanCount=\"8\" Items=\"_items\">\n    <ItemContent Context=\"item\">@item</ItemContent>\n</SxInfiniteList>".Trim();

    /// <summary>
    /// The HTML tab has no real markup for this component, so all three samples hold the same
    /// placeholder comment.
    /// </summary>
    private readonly string _htmlBasicCode = "<!-- HTML preview not available for SxInfiniteList -->";

    private readonly string _htmlStateCode = "<!-- HTML preview not available for SxInfiniteList -->";

    private readonly string _htmlAdvancedCode = "<!-- HTML preview not available for SxInfiniteList -->";

    /// <summary>
    /// Live preview handed to the playground; it reads the fields on each render, so inspector
    /// edits and loaded batches appear after the next render.
    /// </summary>
    private RenderFragment RenderBlazor => delegate (RenderTreeBuilder __builder)
    {
        // The numeric arguments are fixed sequence numbers that the renderer uses to match tree
        // positions between renders; each must stay unique within its builder and unchanged.
        __builder.OpenComponent<SxInfiniteList<string>>(36);
        __builder.AddComponentParameter(37, "Items", _items);
        __builder.AddComponentParameter(38, "ItemHeight", _itemHeight);
        __builder.AddComponentParameter(39, "OverscanCount", _overscanCount);
        __builder.AddComponentParameter(40, "Loading", _loading);
        // Bound to this component, so a scroll-triggered load re-renders the page when the handler
        // yields and again when it finishes.
        __builder.AddComponentParameter(41, "OnLoadMore", EventCallback.Factory.Create(this, HandleLoadMore));
        __builder.AddComponentParameter(42, "Id", _id);
        // Class combines the preview base class with any user class; see GetListClass.
        __builder.AddComponentParameter(43, "Class", GetListClass());
        __builder.AddComponentParameter(44, "Style", _style);
        __builder.AddComponentParameter(45, "Title", _title);
        // Each item is wrapped in a div carrying the item-content class, with the string as its
        // text.
        __builder.AddComponentParameter(46, "ItemContent", (RenderFragment<string>)delegate (string item)
        {
            return delegate (RenderTreeBuilder __builder2)
            {
                __builder2.OpenElement(47, "div");
                __builder2.AddAttribute(48, "class", "sx-infinite-list-item-content");
                __builder2.AddAttribute(49, "b-iujl33pscs");
                __builder2.AddContent(50, item);
                __builder2.CloseElement();
            };
        });
        __builder.CloseComponent();
    };

    /// <summary>
    /// Showcase with a Blazor tab and an HTML tab; each tab stacks three scenario groups, each
    /// pairing an effect fragment with its code string and language.
    /// </summary>
    private RenderFragment RenderShowcase => delegate (RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxStack>(51);
        __builder.AddComponentParameter(52, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(53, "Gap", ControlSize.Large);
        __builder.AddAttribute(54, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)delegate (global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2)
        {
            __builder2.OpenComponent<SxTabs>(55);
            __builder2.AddComponentParameter(56, "Appearance", TabsAppearance.Default);
            __builder2.AddAttribute(57, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)delegate (global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3)
            {
                __builder3.OpenComponent<SxTabPanel>(58);
                __builder3.AddComponentParameter(59, "Id", "blazor-group");
                __builder3.AddComponentParameter(60, "Label", "Blazor");
                __builder3.AddComponentParameter(61, "ContentPadding", "var(--sx-spacing-md) 0");
                __builder3.AddAttribute(62, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)delegate (global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4)
                {
                    __builder4.OpenComponent<SxStack>(63);
                    __builder4.AddComponentParameter(64, "Orientation", StackOrientation.Vertical);
                    __builder4.AddComponentParameter(65, "Gap", ControlSize.Medium);
                    __builder4.AddComponentParameter(66, "HorizontalAlignment", HorizontalAlignment.Stretch);
                    __builder4.AddAttribute(67, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)delegate (global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder5)
                    {
                        // Basic, state and advanced scenarios, in that order, using the matching
                        // effect fragments and Blazor samples.
                        __builder5.OpenComponent<WorkbenchScenarioGroup>(68);
                        __builder5.AddComponentParameter(69, "Title", "基础使用场景");
                        __builder5.AddComponentParameter(70, "Effect", RenderBlazorBasicEffect);
                        __builder5.AddComponentParameter(71, "Code", _blazorBasicCode);
                        __builder5.AddComponentParameter(72, "Language", "razor");
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(73, "\n                        ");
                        __builder5.OpenComponent<WorkbenchScenarioGroup>(74);
                        __builder5.AddComponentParameter(75, "Title", "状态与异常场景");
                        __builder5.AddComponentParameter(76, "Effect", RenderBlazorStateEffect);
                        __builder5.AddComponentParameter(77, "Code", _blazorStateCode);
                        __builder5.AddComponentParameter(78, "Language", "razor");
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(79, "\n                        ");
                        __builder5.OpenComponent<WorkbenchScenarioGroup>(80);
                        __builder5.AddComponentParameter(81, "Title", "组合与高级场景");
                        __builder5.AddComponentParameter(82, "Effect", RenderBlazorAdvancedEffect);
                        __builder5.AddComponentParameter(83, "Code", _blazorAdvancedCode);
                        __builder5.AddComponentParameter(84, "Language", "razor");
                        __builder5.CloseComponent();
                    });
                    __builder4.CloseComponent();
                });
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(85, "\n                ");
                __builder3.OpenComponent<SxTabPanel>(86);
                __builder3.AddComponentParameter(87, "Id", "html-group");
                __builder3.AddComponentParameter(88, "Label", "HTML");
                __builder3.AddComponentParameter(89, "ContentPadding", "var(--sx-spacing-md) 0");
                // The HTML tab mirrors the Blazor tab's layout but shows only the placeholder
                // effects and samples.
                __builder3.AddAttribute(90, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)delegate (global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4)
                {
                    __builder4.OpenComponent<SxStack>(91);
                    __builder4.AddComponentParameter(92, "Orientation", StackOrientation.Vertical);
                    __builder4.AddComponentParameter(93, "Gap", ControlSize.Medium);
                    __builder4.AddComponentParameter(94, "HorizontalAlignment", HorizontalAlignment.Stretch);
                    __builder4.AddAttribute(95, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)delegate (global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder5)
                    {
                        __builder5.OpenComponent<WorkbenchScenarioGroup>(96);
                        __builder5.AddComponentParameter(97, "Title", "基础使用场景");
                        __builder5.AddComponentParameter(98, "Effect", RenderHtmlBasicEffect);
                        __builder5.AddComponentParameter(99, "Code", _htmlBasicCode);
                        __builder5.AddComponentParameter(100, "Language", "html");
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(101, "\n                        ");
                        __builder5.OpenComponent<WorkbenchScenarioGroup>(102);
                        __builder5.AddComponentParameter(103, "Title", "状态与异常场景");
                        __builder5.AddComponentParameter(104, "Effect", RenderHtmlStateEffect);
                        __builder5.AddComponentParameter(105, "Code", _htmlStateCode);
                        __builder5.AddComponentParameter(106, "Language", "html");
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(107, "\n                        ");
                        __builder5.OpenComponent<WorkbenchScenarioGroup>(108);
                        __builder5.AddComponentParameter(109, "Title", "组合与高级场景");
                        __builder5.AddComponentParameter(110, "Effect", RenderHtmlAdvancedEffect);
                        __builder5.AddComponentParameter(111, "Code", _htmlAdvancedCode);
                        __builder5.AddComponentParameter(112, "Language", "html");
                        __builder5.CloseComponent();
                    });
                    __builder4.CloseComponent();
                });
                __builder3.CloseComponent();
            });
            __builder2.CloseComponent();
        });
        __builder.CloseComponent();
    };

    /// <summary>
    /// Basic scenario: default item height and the same load handler as the live preview, so
    /// scrolling it also grows the shared list.
    /// </summary>
    private RenderFragment RenderBlazorBasicEffect => delegate (RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxInfiniteList<string>>(113);
        __builder.AddComponentParameter(114, "Items", _items);
        __builder.AddComponentParameter(115, "ItemHeight", 3f);
        // Sharing HandleLoadMore means this preview and the live one share the _loading guard too,
        // so only one batch loads at a time across both.
        __builder.AddComponentParameter(116, "OnLoadMore", EventCallback.Factory.Create(this, HandleLoadMore));
        __builder.AddComponentParameter(117, "Class", "sx-infinite-list-preview");
        __builder.AddComponentParameter(118, "ItemContent", (RenderFragment<string>)delegate (string item)
        {
            return delegate (RenderTreeBuilder __builder2)
            {
                __builder2.OpenElement(119, "div");
                __builder2.AddAttribute(120, "class", "sx-infinite-list-item-content");
                __builder2.AddAttribute(121, "b-iujl33pscs");
                __builder2.AddContent(122, item);
                __builder2.CloseElement();
            };
        });
        __builder.CloseComponent();
    };

    /// <summary>
    /// State scenario: Loading is fixed to true and no load handler is given, so it shows the
    /// loading state over the current items.
    /// </summary>
    private RenderFragment RenderBlazorStateEffect => delegate (RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxInfiniteList<string>>(123);
        __builder.AddComponentParameter(124, "Items", _items);
        __builder.AddComponentParameter(125, "ItemHeight", 3f);
        __builder.AddComponentParameter(126, "Loading", true);
        __builder.AddComponentParameter(127, "Class", "sx-infinite-list-preview");
        __builder.AddComponentParameter(128, "ItemContent", (RenderFragment<string>)delegate (string item)
        {
            return delegate (RenderTreeBuilder __builder2)
            {
                __builder2.OpenElement(129, "div");
                __builder2.AddAttribute(130, "class", "sx-infinite-list-item-content");
                __builder2.AddAttribute(131, "b-iujl33pscs");
                __builder2.AddContent(132, item);
                __builder2.CloseElement();
            };
        });
        __builder.CloseComponent();
    };

    /// <summary>
    /// Advanced scenario: taller items, larger overscan and a stronger item style, with no load
    /// handler.
    /// </summary>
    private RenderFragment RenderBlazorAdvancedEffect => delegate (RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxInfiniteList<string>>(133);
        __builder.AddComponentParameter(134, "Items", _items);
        // 4 and 8 match the attributes written in the advanced Blazor sample.
        __builder.AddComponentParameter(135, "ItemHeight", 4f);
        __builder.AddComponentParameter(136, "OverscanCount", 8);
        __builder.AddComponentParameter(137, "Class", "sx-infinite-list-preview");
        __builder.AddComponentParameter(138, "ItemContent", (RenderFragment<string>)delegate (string item)
        {
            return delegate (RenderTreeBuilder __builder2)
            {
                __builder2.OpenElement(139, "div");
                // Adds the strong modifier class to the usual item-content class, the only visual
                // change in this scenario's item template.
                __builder2.AddAttribute(140, "class", "sx-infinite-list-item-content sx-infinite-list-item-strong");
                __builder2.AddAttribute(141, "b-iujl33pscs");
                __builder2.AddContent(142, item);
                __builder2.CloseElement();
            };
        });
        __builder.CloseComponent();
    };

    /// <summary>
    /// The three HTML effects render the same body text saying no HTML preview exists.
    /// </summary>
    private RenderFragment RenderHtmlBasicEffect => delegate (RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxTypography>(143);
        __builder.AddComponentParameter(144, "Variant", TypographyVariant.Body);
        __builder.AddAttribute(145, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)delegate (global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2)
        {
            __builder2.AddContent(146, "HTML preview is not available for SxInfiniteList.");
        });
        __builder.CloseComponent();
    };

    private RenderFragment RenderHtmlStateEffect => delegate (RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxTypography>(147);
        __builder.AddComponentParameter(148, "Variant", TypographyVariant.Body);
        __builder.AddAttribute(149, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)delegate (global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2)
        {
            __builder2.AddContent(150, "HTML preview is not available for SxInfiniteList.");
        });
        __builder.CloseComponent();
    };

    private RenderFragment RenderHtmlAdvancedEffect => delegate (RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxTypography>(151);
        __builder.AddComponentParameter(152, "Variant", TypographyVariant.Body);
        __builder.AddAttribute(153, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)delegate (global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2)
        {
            __builder2.AddContent(154, "HTML preview is not available for SxInfiniteList.");
        });
        __builder.CloseComponent();
    };

    /// <summary>
    /// Page layout: a header section with the component's title and description, then a filling
    /// section with the playground.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Header section on the neutral second background, with no gutter.
        __builder.OpenComponent<SxSection>(0);
        __builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        __builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder2)
        {
            __builder2.OpenComponent<SxPageBox>(4);
            __builder2.AddComponentParameter(5, "PaddingSize", ControlSize.Small);
            __builder2.AddAttribute(6, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder3)
            {
                __builder3.OpenComponent<SxTypography>(7);
                __builder3.AddComponentParameter(8, "Variant", TypographyVariant.H3);
                __builder3.AddAttribute(9, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder4)
                {
                    __builder4.AddMarkupContent(10, "SxInfiniteList 无限滚动列表");
                });
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(11, "\n        ");
                __builder3.OpenComponent<SxTypography>(12);
                __builder3.AddComponentParameter(13, "Variant", TypographyVariant.Body);
                __builder3.AddAttribute(14, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder4)
                {
                    __builder4.AddMarkupContent(15, "高性能长列表容器，支持触底加载。");
                });
                __builder3.CloseComponent();
            });
            __builder2.CloseComponent();
        });
        __builder.CloseComponent();
        __builder.AddMarkupContent(16, "\n\n");
        // Fill on both the section and the page box lets the playground take the remaining height;
        // the box drops padding and the safe-area inset.
        __builder.OpenComponent<SxSection>(17);
        __builder.AddComponentParameter(18, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(19, "Fill", true);
        __builder.AddAttribute(20, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder2)
        {
            __builder2.OpenComponent<SxPageBox>(21);
            __builder2.AddComponentParameter(22, "Fill", true);
            __builder2.AddComponentParameter(23, "PaddingSize", ControlSize.None);
            __builder2.AddComponentParameter(24, "EnableSafeArea", false);
            __builder2.AddAttribute(25, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder3)
            {
                // The playground receives both preview fragments, the snippets, the current code
                // and the inspector groups; it reads them again on each render, so a new
                // _currentCode shows after the next render.
                __builder3.OpenComponent<SxComponentPlayground>(26);
                __builder3.AddComponentParameter(27, "ComponentName", "SxInfiniteList");
                __builder3.AddComponentParameter(28, "Showcase", RenderShowcase);
                __builder3.AddComponentParameter(29, "BlazorPreview", RenderBlazor);
                // Both strings are set by UpdateSnippets, which OnInitialized calls before the
                // first render, so they are never empty here.
                __builder3.AddComponentParameter(30, "HtmlPreview", _htmlSnippet);
                __builder3.AddComponentParameter(31, "ConfigPreview", _configSnippet);
                __builder3.AddComponentParameter(32, "CurrentCode", _currentCode);
                __builder3.AddComponentParameter(33, "CodeLanguage", _codeLang);
                __builder3.AddComponentParameter(34, "InspectorGroups", _inspectorGroups);
                // Inspector edits come back through HandleUpdate; binding to this component
                // re-renders the page afterwards.
                __builder3.AddComponentParameter(35, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                __builder3.CloseComponent();
            });
            __builder2.CloseComponent();
        });
        __builder.CloseComponent();
    }

    /// <summary>
    /// Runs before the first render, so the items, inspector groups and code sample all exist when
    /// BuildRenderTree first runs.
    /// </summary>
    protected override void OnInitialized()
    {
        // With a batch size of 12 this yields "Item 1" through "Item 12".
        _items = Enumerable.ToList(Enumerable.Select(Enumerable.Range(1, DefaultBatchSize), (int i) => $"Item {i}"));
        // Two groups: list settings (item height, overscan, loading) and inherited base
        // attributes; the attributes dictionary entry is read-only, with a hint that it can't be
        // edited.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "列表配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem
                    {
                        // These ids are the keys HandleUpdate switches on; renaming one here
                        // without renaming its case leaves that edit ignored.
                        Id = "itemHeight",
                        Label = "ItemHeight (rem)",
                        Type = SxPropertyInspector.PropertyType.Number,
                        Value = _itemHeight
                    },
                    new SxPropertyInspector.PropertyItem
                    {
                        Id = "overscan",
                        Label = "OverscanCount",
                        Type = SxPropertyInspector.PropertyType.Number,
                        Value = _overscanCount
                    },
                    new SxPropertyInspector.PropertyItem
                    {
                        Id = "loading",
                        Label = "Loading",
                        Type = SxPropertyInspector.PropertyType.Boolean,
                        Value = _loading
                    }
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem
                    {
                        // The ids for the base attributes match the cases in HandleUpdate; the
                        // read-only dictionary entry has no case there.
                        Id = "id",
                        Label = "Id",
                        Type = SxPropertyInspector.PropertyType.String,
                        Value = _id
                    },
                    new SxPropertyInspector.PropertyItem
                    {
                        Id = "class",
                        Label = "Class",
                        Type = SxPropertyInspector.PropertyType.String,
                        Value = _class
                    },
                    new SxPropertyInspector.PropertyItem
                    {
                        Id = "style",
                        Label = "Style",
                        Type = SxPropertyInspector.PropertyType.String,
                        Value = _style
                    },
                    new SxPropertyInspector.PropertyItem
                    {
                        Id = "title",
                        Label = "Title",
                        Type = SxPropertyInspector.PropertyType.String,
                        Value = _title
                    },
                    new SxPropertyInspector.PropertyItem
                    {
                        Id = "additionalAttributes",
                        Label = "AdditionalAttributes",
                        Type = SxPropertyInspector.PropertyType.String,
                        Value = "Dictionary",
                        IsReadOnly = true,
                        Hint = "Inspector does not support dictionary editing."
                    }
                }
            }
        };
        // Builds _currentCode from the starting values, giving the bare tag with the item template
        // because every setting is at its default.
        UpdateSnippets();
    }

    /// <summary>
    /// Applies one inspector edit to its field and then rebuilds the snippets; the receiver-bound
    /// callback takes care of the re-render.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // Ids without a case, such as the read-only dictionary entry, change nothing, but the
        // snippets are still rebuilt.
        switch (args.Id)
        {
            case "itemHeight":
                // A null value falls back to the default 3; a value that can't be converted to a
                // number makes Convert throw.
                _itemHeight = Convert.ToSingle(args.Value ?? 3f);
                break;
            case "overscan":
                // A null value falls back to the default 5; Convert.ToInt32 rounds a fractional
                // number to the nearest integer.
                _overscanCount = Convert.ToInt32(args.Value ?? 5);
                break;
            case "loading":
                // A direct cast, so the value must be a boxed bool; anything else throws, and null
                // becomes false.
                _loading = (bool)(args.Value ?? false);
                break;
            case "id":
                // For the string attributes, null becomes an empty string, which UpdateSnippets
                // reads as unset.
                _id = args.Value?.ToString() ?? "";
                break;
            case "class":
                _class = args.Value?.ToString() ?? "";
                break;
            case "style":
                _style = args.Value?.ToString() ?? "";
                break;
            case "title":
                _title = args.Value?.ToString() ?? "";
                break;
        }
        // Rebuilt on every edit, so the code sample always matches the current fields.
        UpdateSnippets();
    }

    /// <summary>
    /// Appends one batch of numbered items to the shared list; invoked by the live and basic
    /// previews when they ask for more.
    /// </summary>
    private async Task HandleLoadMore()
    {
        // Guard against overlapping loads: a second request during the delay, or while the
        // inspector has Loading on, returns at once without appending.
        if (!_loading)
        {
            // Set before the await, so the render that happens when the handler yields already
            // shows the loading state in the live preview.
            _loading = true;
            // Waits LoadDelayMs, 200 ms, before appending, so the loading state stays on screen.
            await Task.Delay(LoadDelayMs);
            int count = _items.Count;
            // Numbering continues from the current count: with 12 items this adds "Item 13"
            // through "Item 24", and with 24 it starts at 25.
            _items.AddRange(Enumerable.Select(Enumerable.Range(count + 1, DefaultBatchSize), (int i) => $"Item {i}"));
            // Cleared after the append, so the next load request is accepted only once this batch
            // is in the list.
            _loading = false;
            UpdateSnippets();
            // Requests a render once the new items and cleared loading flag are in place.
            StateHasChanged();
        }
    }

    /// <summary>
    /// Class for the live preview: always the preview base class, followed by the user's class when
    /// one is set.
    /// </summary>
    private string GetListClass()
    {
        // Whitespace-only input counts as unset; for example "wide" gives
        // "sx-infinite-list-preview wide", while "  " gives the base class alone.
        if (!string.IsNullOrWhiteSpace(_class))
        {
            return "sx-infinite-list-preview " + _class;
        }
        return "sx-infinite-list-preview";
    }

    /// <summary>
    /// Regenerates the preview strings and the Razor sample; called after init, after each
    /// inspector edit and after each loaded batch.
    /// </summary>
    private void UpdateSnippets()
    {
        // Both preview strings are fixed text and don't depend on the current settings.
        _htmlSnippet = _htmlBasicCode;
        _configSnippet = "No additional config preview.";
        // Written only when it differs from the default 3; invariant formatting keeps a dot as the
        // decimal separator whatever the culture, so 4.5 gives ItemHeight="4.5".
        string itemHeightAttr = ((_itemHeight != 3f) ? FormattableString.Invariant($" ItemHeight=\"{_itemHeight}\"") : "");
        // Written only when it differs from 5; these two defaults must match the field
        // initializers and the fallbacks in HandleUpdate.
        string overscanAttr = ((_overscanCount != 5) ? $" OverscanCount=\"{_overscanCount}\"" : "");
        string loadingAttr = (_loading ? " Loading=\"true\"" : "");
        // String attributes are written only when non-empty and are inserted between quotes as
        // typed.
        string idAttr = (string.IsNullOrEmpty(_id) ? "" : (" Id=\"" + _id + "\""));
        string classAttr = (string.IsNullOrEmpty(_class) ? "" : (" Class=\"" + _class + "\""));
        string styleAttr = (string.IsNullOrEmpty(_style) ? "" : (" Style=\"" + _style + "\""));
        string titleAttr = (string.IsNullOrEmpty(_title) ? "" : (" Title=\"" + _title + "\""));
        // Attributes follow a fixed order; for example item height 4.5 with loading on gives
        // <SxInfiniteList ItemHeight="4.5" Loading="true"> followed by the item template and the
        // closing tag.
        _currentCode = "<SxInfiniteList" + itemHeightAttr + overscanAttr + loadingAttr + idAttr + classAttr + styleAttr + titleAttr + ">\n    <ItemContent Context=\"item\">@item</ItemContent>\n</SxInfiniteList>";
    }
}
