/*
 * Runs a gallery page for an infinite scrolling list: a playground with a fixed showcase, a live
 * list, code previews and a property inspector. Inspector edits arrive in HandleUpdate, which
 * writes the matching field and then calls UpdateSnippets to rebuild the sample markup. The next
 * render passes those same fields to the live list. Both the showcase list and the live list read
 * the one shared _items list, and HandleLoadMore appends batches to it. OnInitialized must seed
 * the items, the inspector groups and the code text before the first render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using BrinoRex.App.Components;

namespace BrinoRex.Workbench.Pages
{
    [Route("/components/SxInfiniteList")]
    public class InfiniteListPage : ComponentBase
    {
        /// <summary>
        /// Sets both the number of items seeded at start and the number appended by each load.
        /// </summary>
        private const int DefaultBatchSize = 12;
        /// <summary>
        /// Pause before each batch is appended; _loading stays true for this whole time.
        /// </summary>
        private const int LoadDelayMs = 200;

        /// <summary>
        /// Mutated in place by AddRange, so the same list instance is shared by both list
        /// components across renders.
        /// </summary>
        private List<string> _items = new();
        /// <summary>
        /// Serves as the re-entry guard in HandleLoadMore and as the live list's Loading parameter,
        /// and the inspector can also set it directly.
        /// </summary>
        private bool _loading;

        /// <summary>
        /// The 3 rem default matches the fallback in HandleUpdate and the value that UpdateSnippets
        /// leaves out of the code.
        /// </summary>
        private float _itemHeight = 3f;
        private int _overscanCount = 5;

        /// <summary>
        /// An empty value for these four strings means the attribute is left out of the generated
        /// markup.
        /// </summary>
        private string _id = "";
        private string _class = "";
        private string _style = "";
        private string _title = "";

        /// <summary>
        /// Filled once in OnInitialized, and each property's Value is a snapshot of the field at
        /// that time.
        /// </summary>
        private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
        private string _htmlSnippet = "";
        private string _configSnippet = "";
        private string _currentCode = "";
        private string _codeLang = "razor";

        /// <summary>
        /// Fixed sample shown beside the showcase; Trim removes the leading newline from the
        /// verbatim string.
        /// </summary>
        private readonly string _defaultCode = @"
<SxInfiniteList Items=""_items"">
    <ItemContent Context=""item"">@item</ItemContent>
</SxInfiniteList>".Trim();

        /// <summary>
        /// Each render passes the current snippet strings and inspector groups to the playground,
        /// so any change in the fields shows up on the next render.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<SxPageHeader>(0);
            __builder.AddComponentParameter(1, "Title", "SxInfiniteList 无限滚动列表");
            __builder.AddComponentParameter(2, "Description", "高性能长列表容器，支持触底加载。");
            __builder.CloseComponent();
            __builder.AddMarkupContent(3, "\n\n");
            __builder.OpenComponent<SxSection>(4);
            __builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
            __builder.AddComponentParameter(6, "Fill", true);
            __builder.AddAttribute(7, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<SxPageBox>(8);
                __builder2.AddComponentParameter(9, "Fill", true);
                __builder2.AddComponentParameter(10, "PaddingSize", ControlSize.None);
                __builder2.AddComponentParameter(11, "EnableSafeArea", false);
                __builder2.AddAttribute(12, "ChildContent", (RenderFragment)(__builder3 =>
                {
                    __builder3.OpenComponent<SxComponentPlayground>(13);
                    __builder3.AddComponentParameter(14, "ComponentName", "SxInfiniteList");
                    __builder3.AddComponentParameter(15, "Showcase", RenderShowcase);
                    __builder3.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                    __builder3.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                    __builder3.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                    __builder3.AddComponentParameter(19, "CurrentCode", _currentCode);
                    __builder3.AddComponentParameter(20, "CodeLanguage", _codeLang);
                    __builder3.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                    // Because the callback is created with this page as receiver, Blazor
                    // re-renders the page after HandleUpdate returns, and the playground then gets
                    // the rebuilt code.
                    __builder3.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        }

        protected override void OnInitialized()
        {
            // Produces "Item 1" through "Item 12".
            _items = Enumerable.Range(1, DefaultBatchSize).Select(i => $"Item {i}").ToList();

            _inspectorGroups = new()
            {
                new() {
                    Title = "列表配置",
                    Properties = new()
                    {
                        new() { Id = "itemHeight", Label = "ItemHeight (rem)", Type = SxPropertyInspector.PropertyType.Number, Value = _itemHeight },
                        new() { Id = "overscan", Label = "OverscanCount", Type = SxPropertyInspector.PropertyType.Number, Value = _overscanCount },
                        new() { Id = "loading", Label = "Loading", Type = SxPropertyInspector.PropertyType.Bool, Value = _loading }
                    }
                },
                new() {
                    Title = "基础属性 (继承)",
                    Properties = new()
                    {
                        new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                        new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                        new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                        new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                        new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                    }
                }
            };

            // Runs before the first render so the code preview already holds markup for the
            // default settings.
            UpdateSnippets();
        }

        private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
        {
            // Ids with no case, such as the read-only additionalAttributes entry, change no field
            // but still refresh the snippets.
            switch (args.Id)
            {
                // A null value falls back to the default, and Convert also accepts other boxed
                // numeric types such as double.
                case "itemHeight": _itemHeight = Convert.ToSingle(args.Value ?? 3f); break;
                case "overscan": _overscanCount = Convert.ToInt32(args.Value ?? 5); break;
                // A direct cast, so the value must be a boxed bool.
                case "loading": _loading = (bool)(args.Value ?? false); break;
                case "id": _id = args.Value?.ToString() ?? ""; break;
                case "class": _class = args.Value?.ToString() ?? ""; break;
                case "style": _style = args.Value?.ToString() ?? ""; break;
                case "title": _title = args.Value?.ToString() ?? ""; break;
            }
            UpdateSnippets();
        }

        /// <summary>
        /// Builds the live preview, wired to every editable field so that inspector changes reach
        /// the list on re-render.
        /// </summary>
        private RenderFragment RenderBlazor => __builder =>
        {
            __builder.OpenComponent<SxArtboard>(23);
            __builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.Centered);
            __builder.AddAttribute(25, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<SxInfiniteList<string>>(26);
                __builder2.AddComponentParameter(27, "Items", _items);
                __builder2.AddComponentParameter(28, "ItemHeight", _itemHeight);
                __builder2.AddComponentParameter(29, "OverscanCount", _overscanCount);
                __builder2.AddComponentParameter(30, "Loading", _loading);
                // This callback shares HandleLoadMore with the showcase list, so loading from
                // either list grows both.
                __builder2.AddComponentParameter(31, "OnLoadMore", EventCallback.Factory.Create(this, HandleLoadMore));
                __builder2.AddComponentParameter(32, "Id", _id);
                __builder2.AddComponentParameter(33, "Class", GetListClass());
                __builder2.AddComponentParameter(34, "Style", _style);
                __builder2.AddComponentParameter(35, "Title", _title);
                // Each item string is rendered as the text of its own div.
                __builder2.AddComponentParameter(36, "ItemContent", (RenderFragment<string>)(item => __builder3 =>
                {
                    __builder3.OpenElement(37, "div");
                    __builder3.AddAttribute(38, "class", "sx-infinite-list-item-content");
                    __builder3.AddAttribute(39, "b-junuju4zkr");
                    __builder3.AddContent(40, item);
                    __builder3.CloseElement();
                }));
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Builds the fixed showcase: one scenario group that pairs the default list with the
        /// _defaultCode sample.
        /// </summary>
        private RenderFragment RenderShowcase => __builder =>
        {
            __builder.OpenComponent<SxStack>(41);
            __builder.AddComponentParameter(42, "Orientation", StackOrientation.Vertical);
            __builder.AddComponentParameter(43, "Gap", ControlSize.Large);
            __builder.AddAttribute(44, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<WorkbenchScenarioGroup>(45);
                __builder2.AddComponentParameter(46, "Title", "默认用法");
                __builder2.AddComponentParameter(47, "Effect", RenderDefault);
                __builder2.AddComponentParameter(48, "Code", _defaultCode);
                __builder2.AddComponentParameter(49, "Language", "razor");
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Uses a fixed 3 rem height and leaves out Loading and OverscanCount, so inspector edits
        /// never change it; only its items are shared with the live list.
        /// </summary>
        private RenderFragment RenderDefault => __builder =>
        {
            __builder.OpenComponent<SxInfiniteList<string>>(50);
            __builder.AddComponentParameter(51, "Items", _items);
            __builder.AddComponentParameter(52, "ItemHeight", 3f);
            __builder.AddComponentParameter(53, "OnLoadMore", EventCallback.Factory.Create(this, HandleLoadMore));
            __builder.AddComponentParameter(54, "Class", "sx-infinite-list-preview");
            __builder.AddComponentParameter(55, "ItemContent", (RenderFragment<string>)(item => __builder2 =>
            {
                __builder2.OpenElement(56, "div");
                __builder2.AddAttribute(57, "class", "sx-infinite-list-item-content");
                __builder2.AddAttribute(58, "b-junuju4zkr");
                __builder2.AddContent(59, item);
                __builder2.CloseElement();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// With 12 items, nextStart is 13 and the batch adds "Item 13" through "Item 24", so the
        /// numbers keep following the count.
        /// </summary>
        private async Task HandleLoadMore()
        {
            // Calls that arrive while a batch is pending return at once. They also return while
            // the inspector has Loading switched on.
            if (_loading) return;
            _loading = true;
            await Task.Delay(LoadDelayMs);
            int nextStart = _items.Count + 1;
            _items.AddRange(Enumerable.Range(nextStart, DefaultBatchSize).Select(i => $"Item {i}"));
            _loading = false;
            // StateHasChanged asks for a render now, so the list shows the appended items and the
            // cleared loading state.
            UpdateSnippets();
            StateHasChanged();
        }

        private string GetListClass()
        {
            // For example, a _class of "wide" gives "sx-infinite-list-preview wide"; an empty or
            // whitespace-only value gives the base class alone.
            return !string.IsNullOrWhiteSpace(_class) ? $"sx-infinite-list-preview {_class}" : "sx-infinite-list-preview";
        }

        private void UpdateSnippets()
        {
            // Both previews are reset to fixed text on every call; only _currentCode depends on
            // the fields.
            _htmlSnippet = "";
            _configSnippet = "No additional config preview.";

            // Values equal to the defaults are left out, so a height of 4 gives ` ItemHeight="4"`
            // while an overscan of 5 gives an empty string.
            string h = _itemHeight != 3f ? FormattableString.Invariant($" ItemHeight=\"{_itemHeight}\"") : "";
            string o = _overscanCount != 5 ? $" OverscanCount=\"{_overscanCount}\"" : "";
            string l = _loading ? " Loading=\"true\"" : "";

            string i = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
            string c = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
            string s = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
            string ti = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

            // For example, a height of 4 and an Id of "a" give `<SxInfiniteList ItemHeight="4"
            // Id="a">` followed by the ItemContent line and the closing tag.
            _currentCode = $"<SxInfiniteList{h}{o}{l}{i}{c}{s}{ti}>\n    <ItemContent Context=\"item\">@item</ItemContent>\n</SxInfiniteList>";
        }
    }
}
