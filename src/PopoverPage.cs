/*
 * Serves the documentation page for the SxPopover component at the route below, and lays out a
 * header above a playground component. The playground gets four demo fragments with fixed code
 * strings, a live preview fragment, the generated code text and the property inspector groups.
 * Inspector edits go to HandleUpdate, and the preview popover's open-state changes go to
 * HandleOpenChanged. Both write the private fields and then call UpdateSnippets, so the next
 * render shows the new state in both the preview and the code text. OnInitialized must build the
 * inspector groups and the first snippet before the first render reads them.
 */
#pragma warning disable 219, 1998
namespace BrinoRex.Workbench.Pages
{
    #line hidden
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Components;
    using global::BrinoRex.Blazor.Components;
    #nullable restore
    /// <summary>
    /// Makes the page reachable by navigation to this path; the string must stay unique among the
    /// app's routes.
    /// </summary>
    [global::Microsoft.AspNetCore.Components.RouteAttribute("/components/SxPopover")]
    public class PopoverPage : global::Microsoft.AspNetCore.Components.ComponentBase
    {
        #pragma warning disable 1998
        /// <summary>
        /// Builds the page tree: a header, then a section holding a page box, which holds the
        /// playground. Each nested ChildContent lambda receives its own builder for the subtree it
        /// describes.
        /// </summary>
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // The integer passed with each call is the frame sequence number Blazor uses to match
            // frames between renders. The numbers must stay fixed and in ascending order within
            // this method for diffing to work.
            __builder.OpenComponent<global::BrinoRex.Blazor.Components.SxPageHeader>(0);
            __builder.AddComponentParameter(1, "Title", "SxPopover 弹出框");
            __builder.AddComponentParameter(2, "Description", "点击触发的弹出内容容器。");
            __builder.CloseComponent();
            __builder.AddMarkupContent(3, "\n\n");
            __builder.OpenComponent<global::BrinoRex.Blazor.Components.SxSection>(4);
            __builder.AddComponentParameter(5, "GutterSize", global::BrinoRex.Blazor.Components.ControlSize.ExtraSmall);
            __builder.AddComponentParameter(6, "Fill", true);
            // ChildContent is passed as a RenderFragment delegate, so the section invokes it when
            // it renders its body, not at this point.
            __builder.AddAttribute(7, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<global::BrinoRex.Blazor.Components.SxPageBox>(8);
                __builder2.AddComponentParameter(9, "Fill", true);
                __builder2.AddComponentParameter(10, "PaddingSize", global::BrinoRex.Blazor.Components.ControlSize.ExtraSmall);
                __builder2.AddComponentParameter(11, "EnableSafeArea", false);
                __builder2.AddAttribute(12, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    // Every argument to the playground is read from the fields at render time, so
                    // after an event re-renders the page the playground receives the latest
                    // _currentCode and inspector state.
                    __builder3.OpenComponent<global::BrinoRex.App.Components.SxComponentPlayground>(13);
                    __builder3.AddComponentParameter(14, "ComponentName", "SxPopover");
                    // RenderShowcase and RenderBlazor are expression-bodied properties, so each
                    // access here returns a new delegate bound to this instance.
                    __builder3.AddComponentParameter(15, "Showcase", (RenderShowcase));
                    __builder3.AddComponentParameter(16, "BlazorPreview", (RenderBlazor));
                    // Both the HTML and config previews are fixed texts that UpdateSnippets
                    // assigns, so they do not change as properties are edited.
                    __builder3.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                    __builder3.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                    // Holds the markup that UpdateSnippets last built from the current field
                    // values.
                    __builder3.AddComponentParameter(19, "CurrentCode", _currentCode);
                    __builder3.AddComponentParameter(20, "CodeLanguage", _codeLang);
                    // Passes the same list instance that OnInitialized built; this page never
                    // replaces or edits it afterwards.
                    __builder3.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                    // The callback is created with this page as its receiver, so after
                    // HandleUpdate runs, ComponentBase re-renders the page and the preview picks
                    // up the changed fields.
                    __builder3.AddComponentParameter(22, "OnPropertyUpdate", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
        }
        #pragma warning restore 1998

        /// <summary>
        /// Runs once before the first render and seeds each inspector item from the matching
        /// field's starting value. Later edits flow through HandleUpdate into the fields and leave
        /// these items as they are.
        /// </summary>
        protected override void OnInitialized()
        {
            _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
            {
                new SxPropertyInspector.PropertyResultGroup
                {
                    // Every Id in these groups must match a case label in HandleUpdate, or edits
                    // to that item will be ignored silently.
                    Title = "弹出框配置",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new SxPropertyInspector.PropertyItem { Id = "open", Label = "打开状态 (Open)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _open },
                        new SxPropertyInspector.PropertyItem { Id = "position", Label = "位置 (Position)", Type = SxPropertyInspector.PropertyType.Enum, Value = _position.ToString(), Options = System.Enum.GetNames(typeof(TooltipPosition)).ToList() },
                        new SxPropertyInspector.PropertyItem { Id = "withArrow", Label = "箭头 (WithArrow)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _withArrow },
                        new SxPropertyInspector.PropertyItem { Id = "autoSize", Label = "自适应宽度 (AutoSize)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _autoSize }
                    }
                },
                new SxPropertyInspector.PropertyResultGroup
                {
                    Title = "基础属性 (继承)",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                        new SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                        new SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                        new SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                        new SxPropertyInspector.PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                    }
                }
            };
            // Builds _currentCode here so the first render shows markup matching the default state
            // instead of the empty initial string.
            UpdateSnippets();
        }

        /// <summary>
        /// Routes an inspector edit to its field by matching the item Id. An Id without a case
        /// leaves every field unchanged, but the snippets are still rebuilt.
        /// </summary>
        private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
        {
            switch (args.Id)
            {
                // A null value maps to false, so clearing a checkbox-style value closes the
                // preview.
                case "open": _open = (bool)(args.Value ?? false); break;
                // A null value falls back to the name "Bottom", which is also the field's default
                // and the position UpdateSnippets leaves out of the markup.
                case "position": _position = (TooltipPosition)Enum.Parse(typeof(TooltipPosition), args.Value?.ToString() ?? "Bottom"); break;
                case "withArrow": _withArrow = (bool)(args.Value ?? false); break;
                case "autoSize": _autoSize = (bool)(args.Value ?? false); break;
                // A null value becomes the empty string, and UpdateSnippets then leaves the Id
                // attribute out of the markup. The same holds for class, style and title below.
                case "id": _id = args.Value?.ToString() ?? ""; break;
                case "class": _class = args.Value?.ToString() ?? ""; break;
                case "style": _style = args.Value?.ToString() ?? ""; break;
                case "title": _title = args.Value?.ToString() ?? ""; break;
            }
            // Runs after every case so the code text never lags behind the preview.
            UpdateSnippets();
        }

        /// <summary>
        /// Receives the popover's own open and close reports and stores them in _open. Because the
        /// next render passes _open back as Open, the preview and the inspector-driven state stay
        /// in step.
        /// </summary>
        private void HandleOpenChanged(bool open)
        {
            _open = open;
            // Overwrites the log each time, so it only shows the latest event, for example "Open =
            // True" after a click that opens the popover.
            _eventLog = $"事件状态: OpenChanged 触发! Open = {open}";
            UpdateSnippets();
        }

        /// <summary>
        /// Draws the live preview: one SxPopover driven entirely by the fields, plus a caption
        /// showing _eventLog. Values are read on each invocation, so edits appear on the next
        /// render.
        /// </summary>
        private RenderFragment RenderBlazor => __builder =>
        {
            __builder.OpenComponent<global::BrinoRex.Blazor.Components.SxArtboard>(23);
            __builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.Residence);
            __builder.AddAttribute(25, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenElement(26, "div");
                __builder2.AddAttribute(27, "class", "sx-popover-preview");
                __builder2.AddAttribute(28, "b-4bywg327ic");
                __builder2.OpenComponent<global::BrinoRex.Blazor.Components.SxPopover>(29);
                // Open and OpenChanged form a two-way pair. If the popover opens itself on click,
                // HandleOpenChanged records it and the next render passes true back.
                __builder2.AddComponentParameter(30, "Open", _open);
                __builder2.AddComponentParameter(31, "OpenChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Boolean>(this, HandleOpenChanged));
                __builder2.AddComponentParameter(32, "Position", _position);
                __builder2.AddComponentParameter(33, "WithArrow", _withArrow);
                __builder2.AddComponentParameter(34, "AutoSize", _autoSize);
                // Empty strings pass straight through to these parameters; only the code snippet
                // drops them.
                __builder2.AddComponentParameter(35, "Id", _id);
                __builder2.AddComponentParameter(36, "Class", _class);
                __builder2.AddComponentParameter(37, "Style", _style);
                __builder2.AddComponentParameter(38, "Title", _title);
                // The trigger is a fixed button; only the popover's parameters come from the
                // inspector.
                __builder2.AddAttribute(39, "TriggerContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<global::BrinoRex.Blazor.Components.SxButton>(40);
                    __builder3.AddComponentParameter(41, "Appearance", ButtonAppearance.Subtle);
                    __builder3.AddAttribute(42, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.AddMarkupContent(43, "点击弹出");
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                // The popover body is fixed text; the inspector cannot change it.
                __builder2.AddAttribute(44, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<global::BrinoRex.Blazor.Components.SxTypography>(45);
                    __builder3.AddComponentParameter(46, "Variant", TypographyVariant.Body2);
                    __builder3.AddAttribute(47, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.AddMarkupContent(48, "弹出框内容区域");
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(49, "\n                ");
                __builder2.OpenComponent<global::BrinoRex.Blazor.Components.SxTypography>(50);
                __builder2.AddComponentParameter(51, "Variant", TypographyVariant.Caption1);
                __builder2.AddAttribute(52, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    // Shows the text HandleOpenChanged last wrote, or the waiting message until
                    // the first OpenChanged arrives.
                    __builder3.AddContent(53, _eventLog);
                }
                ));
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }
            ));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Stacks four scenario groups vertically. Each group pairs a demo fragment with a fixed
        /// razor code string, and none of them read the inspector fields, so they stay the same
        /// however the preview is edited.
        /// </summary>
        private RenderFragment RenderShowcase => __builder =>
        {
            __builder.OpenComponent<global::BrinoRex.Blazor.Components.SxStack>(54);
            __builder.AddComponentParameter(55, "Orientation", StackOrientation.Vertical);
            __builder.AddComponentParameter(56, "Gap", ControlSize.ExtraLarge);
            __builder.AddAttribute(57, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<global::BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(58);
                __builder2.AddComponentParameter(59, "Title", "位置展示");
                __builder2.AddComponentParameter(60, "Effect", (RenderPositions));
                __builder2.AddComponentParameter(61, "Code", _positionsCode);
                __builder2.AddComponentParameter(62, "Language", "razor");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(63, "\n            ");
                __builder2.OpenComponent<global::BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(64);
                __builder2.AddComponentParameter(65, "Title", "带箭头 (WithArrow)");
                __builder2.AddComponentParameter(66, "Effect", (RenderWithArrow));
                __builder2.AddComponentParameter(67, "Code", _withArrowCode);
                __builder2.AddComponentParameter(68, "Language", "razor");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(69, "\n            ");
                __builder2.OpenComponent<global::BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(70);
                __builder2.AddComponentParameter(71, "Title", "自适应宽度 (AutoSize)");
                __builder2.AddComponentParameter(72, "Effect", (RenderAutoSize));
                __builder2.AddComponentParameter(73, "Code", _autoSizeCode);
                __builder2.AddComponentParameter(74, "Language", "razor");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(75, "\n            ");
                __builder2.OpenComponent<global::BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(76);
                __builder2.AddComponentParameter(77, "Title", "禁用状态");
                __builder2.AddComponentParameter(78, "Effect", (RenderDisabled));
                __builder2.AddComponentParameter(79, "Code", _disabledCode);
                __builder2.AddComponentParameter(80, "Language", "razor");
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Renders one popover per TooltipPosition member inside a shared grid div, in the enum's
        /// declared order. A new enum member therefore adds a cell here with no other change.
        /// </summary>
        private RenderFragment RenderPositions => __builder =>
        {
            __builder.OpenElement(81, "div");
            __builder.AddAttribute(82, "class", "sx-popover-grid");
            __builder.AddAttribute(83, "b-4bywg327ic");
            // Every iteration reuses the same sequence numbers and sets no key, so Blazor matches
            // the popovers by their position in the list.
            foreach (var position in Enum.GetValues<TooltipPosition>())
            {
                __builder.OpenComponent<global::BrinoRex.Blazor.Components.SxPopover>(84);
                __builder.AddComponentParameter(85, "Position", position);
                __builder.AddAttribute(86, "TriggerContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                    __builder2.OpenComponent<global::BrinoRex.Blazor.Components.SxButton>(87);
                    __builder2.AddComponentParameter(88, "Appearance", ButtonAppearance.Secondary);
                    __builder2.AddAttribute(89, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                        // Adding an enum value as content renders its name, so each button is
                        // labelled with its own position.
                        __builder3.AddContent(90, position);
                    }
                    ));
                    __builder2.CloseComponent();
                }
                ));
                __builder.AddAttribute(91, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                    __builder2.OpenComponent<global::BrinoRex.Blazor.Components.SxTypography>(92);
                    __builder2.AddComponentParameter(93, "Variant", TypographyVariant.Body2);
                    __builder2.AddAttribute(94, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                        __builder3.AddContent(95, position);
                        __builder3.AddMarkupContent(96, " 弹出框内容");
                    }
                    ));
                    __builder2.CloseComponent();
                }
                ));
                __builder.CloseComponent();
            }
            __builder.CloseElement();
        };

        /// <summary>
        /// Follows the same per-position loop as RenderPositions but sets WithArrow on every
        /// popover, so each placement shows its arrow.
        /// </summary>
        private RenderFragment RenderWithArrow => __builder =>
        {
            __builder.OpenElement(97, "div");
            __builder.AddAttribute(98, "class", "sx-popover-grid");
            __builder.AddAttribute(99, "b-4bywg327ic");
            foreach (var position in Enum.GetValues<TooltipPosition>())
            {
                __builder.OpenComponent<global::BrinoRex.Blazor.Components.SxPopover>(100);
                __builder.AddComponentParameter(101, "Position", position);
                __builder.AddComponentParameter(102, "WithArrow", true);
                __builder.AddAttribute(103, "TriggerContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                    __builder2.OpenComponent<global::BrinoRex.Blazor.Components.SxButton>(104);
                    __builder2.AddComponentParameter(105, "Appearance", ButtonAppearance.Secondary);
                    __builder2.AddAttribute(106, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                        __builder3.AddContent(107, position);
                    }
                    ));
                    __builder2.CloseComponent();
                }
                ));
                __builder.AddAttribute(108, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                    __builder2.OpenComponent<global::BrinoRex.Blazor.Components.SxTypography>(109);
                    __builder2.AddComponentParameter(110, "Variant", TypographyVariant.Body2);
                    __builder2.AddAttribute(111, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                        __builder3.AddMarkupContent(112, "带箭头 ");
                        __builder3.AddContent(113, position);
                    }
                    ));
                    __builder2.CloseComponent();
                }
                ));
                __builder.CloseComponent();
            }
            __builder.CloseElement();
        };

        /// <summary>
        /// A single popover with AutoSize and an arrow. Its trigger is given a fixed width, so the
        /// popover body can be seen taking that width.
        /// </summary>
        private RenderFragment RenderAutoSize => __builder =>
        {
            __builder.OpenElement(114, "div");
            __builder.AddAttribute(115, "class", "sx-popover-grid");
            __builder.AddAttribute(116, "b-4bywg327ic");
            __builder.OpenComponent<global::BrinoRex.Blazor.Components.SxPopover>(117);
            __builder.AddComponentParameter(118, "AutoSize", true);
            __builder.AddComponentParameter(119, "WithArrow", true);
            __builder.AddAttribute(120, "TriggerContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<global::BrinoRex.Blazor.Components.SxButton>(121);
                __builder2.AddComponentParameter(122, "Appearance", ButtonAppearance.Subtle);
                // This fixed trigger width is the value the AutoSize popover is meant to follow.
                __builder2.AddComponentParameter(123, "Style", "width: 12rem");
                __builder2.AddAttribute(124, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.AddMarkupContent(125, "宽按钮触发");
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            __builder.AddAttribute(126, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<global::BrinoRex.Blazor.Components.SxTypography>(127);
                __builder2.AddComponentParameter(128, "Variant", TypographyVariant.Body2);
                __builder2.AddAttribute(129, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.AddMarkupContent(130, "宽度自动匹配触发元素");
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        /// <summary>
        /// Disables both the popover and its trigger button; the body text says it will not be
        /// shown.
        /// </summary>
        private RenderFragment RenderDisabled => __builder =>
        {
            __builder.OpenComponent<global::BrinoRex.Blazor.Components.SxPopover>(131);
            __builder.AddComponentParameter(132, "Disabled", true);
            __builder.AddAttribute(133, "TriggerContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<global::BrinoRex.Blazor.Components.SxButton>(134);
                __builder2.AddComponentParameter(135, "Appearance", ButtonAppearance.Secondary);
                __builder2.AddComponentParameter(136, "Disabled", true);
                __builder2.AddAttribute(137, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.AddMarkupContent(138, "禁用按钮");
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            __builder.AddAttribute(139, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<global::BrinoRex.Blazor.Components.SxTypography>(140);
                __builder2.AddComponentParameter(141, "Variant", TypographyVariant.Body2);
                __builder2.AddAttribute(142, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.AddMarkupContent(143, "该内容不会显示");
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Rebuilds _currentCode from the fields. Each attribute fragment starts with a space and
        /// is empty when its field holds the default, so only the changed settings appear. For
        /// example, _open true, _position Top and all else default give &lt;SxPopover Open="true"
        /// Position="TooltipPosition.Top"&gt;.
        /// </summary>
        private void UpdateSnippets()
        {
            var openS = _open ? " Open=\"true\"" : "";
            // Bottom is left out because it is the starting value of _position and the fallback in
            // HandleUpdate.
            var posS = _position != TooltipPosition.Bottom ? $" Position=\"TooltipPosition.{_position}\"" : "";
            var arrowS = _withArrow ? " WithArrow=\"true\"" : "";
            var autoSizeS = _autoSize ? " AutoSize=\"true\"" : "";
            // IsNullOrEmpty covers both the null and the empty cases, and the text is inserted
            // inside the quotes exactly as entered.
            var idS = string.IsNullOrEmpty(_id) ? "" : " Id=\"" + _id + "\"";
            var classS = string.IsNullOrEmpty(_class) ? "" : " Class=\"" + _class + "\"";
            var styleS = string.IsNullOrEmpty(_style) ? "" : " Style=\"" + _style + "\"";
            var titleS = string.IsNullOrEmpty(_title) ? "" : " Title=\"" + _title + "\"";
            // The trigger and body in this template are fixed text and do not follow the preview's
            // content.
            _currentCode = $@"<SxPopover{openS}{posS}{arrowS}{autoSizeS}{idS}{classS}{styleS}{titleS}>
    <TriggerContent>
        <SxButton>点击弹出</SxButton>
    </TriggerContent>
    <ChildContent>
        <div>弹出框内容</div>
    </ChildContent>
</SxPopover>";
            // These two are set to the same fixed text on every call.
            _htmlSnippet = "<!-- HTML preview not available for SxPopover -->";
            _configSnippet = "No additional config preview.";
        }

        /// <summary>
        /// These fields are the shared state: HandleUpdate and HandleOpenChanged write them, while
        /// RenderBlazor and UpdateSnippets read them.
        /// </summary>
        private bool _open;
        private bool _withArrow;
        private bool _autoSize;
        /// <summary>
        /// Starts at Bottom to match the default that UpdateSnippets omits and the fallback in
        /// HandleUpdate.
        /// </summary>
        private TooltipPosition _position = TooltipPosition.Bottom;
        private string? _id = "";
        private string? _class = "";
        private string? _style = "";
        private string? _title = "";
        /// <summary>
        /// Shown in the preview caption until HandleOpenChanged replaces it.
        /// </summary>
        private string _eventLog = "事件状态: 等待操作...";

        /// <summary>
        /// Replaced in OnInitialized with the two inspector groups.
        /// </summary>
        private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
        private string _currentCode = "";
        private string _htmlSnippet = "";
        private string _configSnippet = "";
        /// <summary>
        /// Always "razor"; nothing in this page reassigns it.
        /// </summary>
        private string _codeLang = "razor";

        /// <summary>
        /// In these verbatim strings a doubled quote yields one quote character, and Trim removes
        /// the leading line break that follows the opening quote.
        /// </summary>
        private readonly string _positionsCode = @"
<SxPopover Position=""TooltipPosition.Top"">
    <TriggerContent>
        <SxButton>Top</SxButton>
    </TriggerContent>
    <ChildContent>
        <div>内容</div>
    </ChildContent>
</SxPopover>".Trim();

        private readonly string _withArrowCode = @"
<SxPopover WithArrow=""true"" Position=""TooltipPosition.Bottom"">
    <TriggerContent>
        <SxButton>带箭头</SxButton>
    </TriggerContent>
    <ChildContent>
        <div>弹出内容带箭头指向触发元素</div>
    </ChildContent>
</SxPopover>".Trim();

        private readonly string _autoSizeCode = @"
<SxPopover AutoSize=""true"">
    <TriggerContent>
        <SxButton Style=""width: 12rem"">宽按钮触发</SxButton>
    </TriggerContent>
    <ChildContent>
        <div>宽度匹配触发元素</div>
    </ChildContent>
</SxPopover>".Trim();

        private readonly string _disabledCode = @"
<SxPopover Disabled=""true"">
    <TriggerContent>
        <SxButton Disabled=""true"">禁用</SxButton>
    </TriggerContent>
</SxPopover>".Trim();
    }
}
#pragma warning restore 1591
