/*
 * Serves a gallery page for the teaching bubble component: a playground that pairs a fixed default
 * scenario with a live, editable preview. Nine private fields hold the editable state. The
 * inspector groups built in OnInitialized take their starting values from those fields,
 * HandleUpdate writes each inspector edit back by property id, and UpdateSnippets then rebuilds
 * the markup text shown beside the preview. BuildRenderTree hands the playground the render
 * fragments and the snippet strings, and the preview fragment reads the fields afresh on every
 * render. Any path that changes a field must call UpdateSnippets before the next render, or the
 * displayed markup lags behind the preview.
 */
namespace BrinoRex.Workbench.Pages
{
    /// <summary>
    /// The route has no parameters, so every instance starts from the field initializers below.
    /// </summary>
    [global::Microsoft.AspNetCore.Components.RouteAttribute("/components/SxTeachingBubble")]
    public class TeachingBubblePage : global::Microsoft.AspNetCore.Components.ComponentBase
    {
        /// <summary>
        /// Editable bubble state. Each initial value also becomes the inspector's starting value in
        /// OnInitialized, so changing a default here moves the preview and the inspector together;
        /// _defaultCode and RenderDefault do not follow these fields.
        /// </summary>
        private bool _visible = true;
        private string _headline = "提示标题";
        private string _content = "这里是教学气泡的内容说明。";
        private string _primary = "立即了解";
        private string _secondary = "稍后再说";
        /// <summary>
        /// Inherited base attributes. An empty value leaves the attribute out of the generated
        /// markup, though the preview still passes the empty string as a parameter.
        /// </summary>
        private string _id = "";
        private string _class = "";
        private string _style = "";
        private string _title = "";
        /// <summary>
        /// Starts empty and is replaced wholesale in OnInitialized; the playground receives
        /// whatever list is current at render time.
        /// </summary>
        private System.Collections.Generic.List<global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new System.Collections.Generic.List<global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup>();
        /// <summary>
        /// Derived text shown by the playground. Only UpdateSnippets writes these, so they stay
        /// empty strings until OnInitialized runs it.
        /// </summary>
        private string _htmlSnippet = "";
        private string _configSnippet = "";
        private string _currentCode = "";
        /// <summary>
        /// Language tag for _currentCode, which is always component markup.
        /// </summary>
        private string _codeLang = "razor";
        /// <summary>
        /// Static markup for the default scenario. Trim drops the leading newline so the code block
        /// starts at the tag. The text mirrors RenderDefault by hand, so the two must be edited
        /// together.
        /// </summary>
        private readonly string _defaultCode = "\n<SxTeachingBubble Visible=\"true\" Headline=\"提示标题\"\n                  PrimaryButtonText=\"立即了解\" SecondaryButtonText=\"稍后再说\">\n    <SxTypography Variant=\"TypographyVariant.Body\">这里是教学气泡内容。</SxTypography>\n</SxTeachingBubble>".Trim();

        /// <summary>
        /// Nests the playground inside a header, section and page box. The integer arguments are
        /// Blazor sequence numbers used for diffing; each nested fragment restarts at zero, and
        /// each number must stay a fixed literal per call site so frames are matched correctly
        /// between renders.
        /// </summary>
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
        {
            builder.OpenComponent<global::BrinoRex.Blazor.Components.SxPageHeader>(0);
            builder.AddComponentParameter(1, "Title", "SxTeachingBubble 教学气泡");
            builder.AddComponentParameter(2, "Description", "用于引导用户、解释新功能或提供操作提示。");
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\n\n");
            builder.OpenComponent<global::BrinoRex.Blazor.Components.SxSection>(4);
            builder.AddComponentParameter(5, "GutterSize", default(global::BrinoRex.Blazor.Components.ControlSize));
            builder.AddComponentParameter(6, "Fill", true);
            builder.AddAttribute(7, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder) =>
            {
                __builder.OpenComponent<global::BrinoRex.Blazor.Components.SxPageBox>(0);
                __builder.AddComponentParameter(1, "Fill", true);
                __builder.AddComponentParameter(2, "PaddingSize", default(global::BrinoRex.Blazor.Components.ControlSize));
                __builder.AddComponentParameter(3, "EnableSafeArea", false);
                __builder.AddAttribute(4, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
                {
                    __builder2.OpenComponent<global::BrinoRex.App.Components.SxComponentPlayground>(0);
                    __builder2.AddComponentParameter(1, "ComponentName", "SxTeachingBubble");
                    // Reading the fragment properties here gives each render a fresh delegate
                    // bound to this instance, so the preview sees current field values.
                    __builder2.AddComponentParameter(2, "Showcase", RenderShowcase);
                    __builder2.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                    // These strings are passed as they stand at render time; they are current only
                    // because UpdateSnippets runs before the render that follows an edit.
                    __builder2.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
                    __builder2.AddComponentParameter(5, "ConfigPreview", _configSnippet);
                    __builder2.AddComponentParameter(6, "CurrentCode", _currentCode);
                    __builder2.AddComponentParameter(7, "CodeLanguage", _codeLang);
                    __builder2.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
                    // This page is the receiver, so after HandleUpdate returns Blazor re-renders
                    // this page and the new snippets and preview flow down to the playground.
                    __builder2.AddComponentParameter(9, "OnPropertyUpdate", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                    __builder2.CloseComponent();
                }));
                __builder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Runs once before the first render. Builds the two inspector groups from the current
        /// field values, then computes the snippets so the first render already shows matching
        /// code.
        /// </summary>
        protected override void OnInitialized()
        {
            _inspectorGroups = new System.Collections.Generic.List<global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup>
            {
                new global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup
                {
                    Title = "气泡配置",
                    Properties = new System.Collections.Generic.List<global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem>
                    {
                        // Each Id must match a case label in HandleUpdate. An Id with no case
                        // still triggers UpdateSnippets but changes no field.
                        new global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id = "visible", Label = "是否显示 (Visible)", Type = global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Switch, Value = _visible },
                        new global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id = "headline", Label = "标题 (Headline)", Type = global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _headline },
                        new global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id = "content", Label = "内容 (Body)", Type = global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _content },
                        new global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id = "primary", Label = "主按钮 (PrimaryButtonText)", Type = global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _primary },
                        new global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id = "secondary", Label = "次按钮 (SecondaryButtonText)", Type = global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _secondary },
                    }
                },
                new global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup
                {
                    Title = "基础属性 (继承)",
                    Properties = new System.Collections.Generic.List<global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem>
                    {
                        // The last item in this group is read-only with a fixed display value and
                        // has no case in HandleUpdate, so it only informs the user.
                        new global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _id },
                        new global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _class },
                        new global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _style },
                        new global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _title },
                        new global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." },
                    }
                }
            };

            // Must come after the fields are set; without it _currentCode would be empty on the
            // first render.
            UpdateSnippets();
        }

        /// <summary>
        /// Maps one inspector edit to one field by its id, then rebuilds the snippets. Text values
        /// go through ToString, and null becomes the empty string, which UpdateSnippets drops from
        /// the markup. For example, clearing Headline yields markup with no Headline attribute.
        /// </summary>
        private void HandleUpdate(global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs args)
        {
            switch (args.Id)
            {
                case "visible":
                    // Expects a boxed bool; a null value is read as true, matching the initial
                    // state.
                    _visible = (bool)(args.Value ?? true);
                    break;
                case "headline":
                    _headline = args.Value?.ToString() ?? "";
                    break;
                case "content":
                    _content = args.Value?.ToString() ?? "";
                    break;
                case "primary":
                    _primary = args.Value?.ToString() ?? "";
                    break;
                case "secondary":
                    _secondary = args.Value?.ToString() ?? "";
                    break;
                case "id":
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
            // Runs for every id, including ids the switch ignores, so the snippet is rebuilt even
            // when nothing changed.
            UpdateSnippets();
        }

        /// <summary>
        /// Wired to the preview bubble's OnDismiss. It sets the field and rebuilds the snippets, and
        /// the preview picks up the change on the re-render that the callback triggers.
        /// </summary>
        private void HandleDismiss() { _visible = false; UpdateSnippets(); }

        /// <summary>
        /// Live preview built from the fields on each render, inside a stretched artboard. _content
        /// is passed as the typography's child text rather than as a parameter; Blazor HTML-encodes
        /// text content, so markup typed into Body shows as literal text.
        /// </summary>
        private global::Microsoft.AspNetCore.Components.RenderFragment RenderBlazor => builder =>
        {
            builder.OpenComponent<global::BrinoRex.Blazor.Components.SxArtboard>(0);
            builder.AddComponentParameter(1, "ContentMode", global::BrinoRex.Blazor.Components.ArtboardContentMode.Stretch);
            builder.AddAttribute(2, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder) =>
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "sx-teaching-bubble-preview");
                __builder.OpenComponent<global::BrinoRex.Blazor.Components.SxTeachingBubble>(2);
                __builder.AddComponentParameter(3, "Visible", _visible);
                __builder.AddComponentParameter(4, "VisibleChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, v => { _visible = v; UpdateSnippets(); })));
                __builder.AddComponentParameter(5, "OnDismiss", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, HandleDismiss));
                __builder.AddComponentParameter(6, "Headline", _headline);
                __builder.AddComponentParameter(7, "PrimaryButtonText", _primary);
                __builder.AddComponentParameter(8, "SecondaryButtonText", _secondary);
                // Empty base attributes go through as empty strings here, whereas the generated
                // markup omits them.
                __builder.AddComponentParameter(9, "Id", _id);
                __builder.AddComponentParameter(10, "Class", _class);
                __builder.AddComponentParameter(11, "Style", _style);
                __builder.AddComponentParameter(12, "Title", _title);
                __builder.AddAttribute(13, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
                {
                    __builder2.OpenComponent<global::BrinoRex.Blazor.Components.SxTypography>(0);
                    __builder2.AddComponentParameter(1, "Variant", global::BrinoRex.Blazor.Components.TypographyVariant.Body);
                    __builder2.AddAttribute(2, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) =>
                    {
                        __builder3.AddContent(0, _content);
                    }));
                    __builder2.CloseComponent();
                }));
                __builder.CloseComponent();
                __builder.CloseElement();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Fixed showcase with a single scenario. The scenario group pairs a rendered effect with
        /// its source text, here RenderDefault and _defaultCode.
        /// </summary>
        private global::Microsoft.AspNetCore.Components.RenderFragment RenderShowcase => builder =>
        {
            builder.OpenComponent<global::BrinoRex.Blazor.Components.SxStack>(0);
            builder.AddComponentParameter(1, "Orientation", global::BrinoRex.Blazor.Components.StackOrientation.Vertical);
            builder.AddComponentParameter(2, "Gap", global::BrinoRex.Blazor.Components.ControlSize.Large);
            builder.AddAttribute(3, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder) =>
            {
                __builder.OpenComponent<global::BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(0);
                __builder.AddComponentParameter(1, "Title", "默认用法");
                __builder.AddComponentParameter(2, "Effect", RenderDefault);
                __builder.AddComponentParameter(3, "Code", _defaultCode);
                __builder.AddComponentParameter(4, "Language", "razor");
                __builder.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Hard-coded copy of the default scenario. It ignores the editable fields, so inspector
        /// edits never change it.
        /// </summary>
        private global::Microsoft.AspNetCore.Components.RenderFragment RenderDefault => builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "sx-teaching-bubble-preview");
            builder.OpenComponent<global::BrinoRex.Blazor.Components.SxTeachingBubble>(2);
            // These literals must stay in step with _defaultCode, which shows the same values as
            // source.
            builder.AddComponentParameter(3, "Visible", true);
            builder.AddComponentParameter(4, "Headline", "提示标题");
            builder.AddComponentParameter(5, "PrimaryButtonText", "立即了解");
            builder.AddComponentParameter(6, "SecondaryButtonText", "稍后再说");
            builder.AddAttribute(7, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder) =>
            {
                __builder.OpenComponent<global::BrinoRex.Blazor.Components.SxTypography>(0);
                __builder.AddComponentParameter(1, "Variant", global::BrinoRex.Blazor.Components.TypographyVariant.Body);
                __builder.AddAttribute(2, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
                {
                    __builder2.AddContent(0, "这里是教学气泡内容。");
                }));
                __builder.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
        };

        /// <summary>
        /// Rebuilds the snippet strings from the current fields. The HTML and config previews are
        /// fixed placeholder texts.
        /// </summary>
        private void UpdateSnippets()
        {
            _htmlSnippet = "<!-- HTML preview not available for SxTeachingBubble -->";
            _configSnippet = "No additional config preview.";

            // Visible is always emitted, as true or false. Every other attribute is emitted only
            // when non-empty, always in this order.
            var visibleAttr = _visible ? " Visible=\"true\"" : " Visible=\"false\"";
            // Values are interpolated exactly as typed, with no escaping. For example, Headline
            // "A", both button texts empty and Id "x" give the opening tag attributes
            // Visible="true" Headline="A" Id="x".
            var headlineAttr = string.IsNullOrEmpty(_headline) ? "" : $" Headline=\"{_headline}\"";
            var primaryAttr = string.IsNullOrEmpty(_primary) ? "" : $" PrimaryButtonText=\"{_primary}\"";
            var secondaryAttr = string.IsNullOrEmpty(_secondary) ? "" : $" SecondaryButtonText=\"{_secondary}\"";
            var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
            var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
            var styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
            var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

            // Content always sits inside the typography tag. When it is empty the result is an
            // empty element, and the child is not dropped.
            _currentCode = $"<SxTeachingBubble{visibleAttr}{headlineAttr}{primaryAttr}{secondaryAttr}{idAttr}{classAttr}{styleAttr}{titleAttr}>\n    <SxTypography Variant=\"TypographyVariant.Body\">{_content}</SxTypography>\n</SxTeachingBubble>";
        }
    }
}
