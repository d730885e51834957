/*
 * Renders a card demonstration page: a playground with a live SxCard driven by ten private fields,
 * four fixed example cards each paired with its markup string, and a generated markup snippet.
 * OnInitialized seeds the property inspector groups from the fields' starting values and builds
 * the first snippet. After that, every inspector edit arrives in HandleUpdate, which writes one
 * field and rebuilds the snippet. Because the update callback is bound to this component, Blazor
 * re-renders it after each edit. BuildRenderTree then passes the fresh snippet to the playground,
 * and RenderBlazor, which reads the fields at render time, redraws the preview card.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using System;
using System.Collections.Generic;

namespace BrinoRex.Workbench.Pages
{
    [Route("/components/SxCard")]
    public class CardPage : ComponentBase
    {
        #region 全局状态字段

        /// <summary>
        /// Live preview state. Each field backs one inspector property and is written only by
        /// HandleUpdate. RenderBlazor and UpdateSnippets both read these fields, so the preview and
        /// the generated markup describe the same card.
        /// </summary>
        private string _headerText = "卡片标题";
        private string _bodyText = "这是卡片的内容区域，支持任意组件嵌套。";
        private bool _hoverable = true;
        private bool _showFooter = true;
        private string _width = "400px";
        /// <summary>
        /// An empty string here means "not set". UpdateSnippets leaves the matching attribute out
        /// of the markup, while RenderBlazor still passes the empty value to SxCard.
        /// </summary>
        private string _height = "";
        private string _id = "";
        private string _class = "";
        private string _style = "";
        private string _title = "";

        #endregion

        #region 属性检查器状态

        /// <summary>
        /// Built in OnInitialized, with each item's value copied from its field at that moment.
        /// This class never writes to the items afterwards.
        /// </summary>
        private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

        #endregion

        #region 代码预览状态

        /// <summary>
        /// Outputs of UpdateSnippets, handed to the playground on every render. _htmlSnippet is
        /// always reset to empty and _configSnippet to a fixed message.
        /// </summary>
        private string _htmlSnippet = "";
        private string _configSnippet = "";
        private string _currentCode = "";
        /// <summary>
        /// Never reassigned, so the generated code is always labelled as razor.
        /// </summary>
        private string _codeLang = "razor";

        #endregion

        #region 动态代码字符串

        /// <summary>
        /// Fixed markup shown beside each scenario in RenderShowcase. Each verbatim literal starts
        /// with a line break, which Trim removes along with trailing whitespace; the inner lines
        /// keep their indentation, and doubled quotes stand for single quotes. Each string is kept
        /// in step with its fragment (RenderDefault, RenderHoverable, RenderFlat, RenderFooter) by
        /// hand.
        /// </summary>
        private readonly string _defaultCode = @"
<SxCard HeaderText=""标题"">
    <SxTypography>内容</SxTypography>
</SxCard>".Trim();

        private readonly string _hoverableCode = @"
<SxCard HeaderText=""悬停卡片"" Hoverable=""true"">
    <SxTypography>鼠标悬停查看效果</SxTypography>
</SxCard>".Trim();

        private readonly string _flatCode = @"
<SxCard HeaderText=""扁平卡片"" Flat=""true"">
    <SxTypography>无阴影的扁平样式</SxTypography>
</SxCard>".Trim();

        /// <summary>
        /// Uses explicit ChildContent and Footer tags because the card takes two fragments here,
        /// matching RenderFooter.
        /// </summary>
        private readonly string _footerCode = @"
<SxCard HeaderText=""带页脚"">
    <ChildContent>
        <SxTypography>内容区域</SxTypography>
    </ChildContent>
    <Footer>
        <SxButton Size=""ControlSize.Small"">操作</SxButton>
    </Footer>
</SxCard>".Trim();

        #endregion

        /// <summary>
        /// Hand-built render tree. Sequence numbers are constants tied to each call site so the
        /// renderer's diff can match frames between renders. Each nested RenderFragment gets its
        /// own builder, so its numbering is independent of the enclosing one.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<SxPageHeader>(0);
            __builder.AddComponentParameter(1, "Title", "SxCard 卡片");
            __builder.AddComponentParameter(2, "Description", "基础布局容器，用于将相关内容聚合展示。支持页眉、正文、页脚及悬停效果。");
            __builder.CloseComponent();

            __builder.OpenComponent<SxSection>(3);
            __builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
            __builder.AddComponentParameter(5, "Fill", true);
            __builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<SxPageBox>(7);
                __builder2.AddComponentParameter(8, "Fill", true);
                __builder2.AddComponentParameter(9, "PaddingSize", ControlSize.None);
                __builder2.AddComponentParameter(10, "EnableSafeArea", false);
                __builder2.AddComponentParameter(11, "ChildContent", (RenderFragment)(__builder3 =>
                {
                    __builder3.OpenComponent<SxComponentPlayground>(12);
                    __builder3.AddComponentParameter(13, "ComponentName", "SxCard");
                    // Showcase and BlazorPreview are passed as delegates. The fields are read
                    // whenever those fragments are rendered, not when this line runs.
                    __builder3.AddComponentParameter(14, "Showcase", RenderShowcase);
                    __builder3.AddComponentParameter(15, "BlazorPreview", RenderBlazor);
                    // These values are taken as they stand at render time. They reflect the latest
                    // edit only because HandleUpdate calls UpdateSnippets before the re-render.
                    __builder3.AddComponentParameter(16, "HtmlPreview", _htmlSnippet);
                    __builder3.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                    __builder3.AddComponentParameter(18, "CurrentCode", _currentCode);
                    __builder3.AddComponentParameter(19, "CodeLanguage", _codeLang);
                    __builder3.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                    // Binding the callback to this component makes Blazor re-render it after
                    // HandleUpdate returns. That re-render is what pushes edited fields into the
                    // preview and the snippet.
                    __builder3.AddComponentParameter(21, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        }

        /// <summary>
        /// Runs once before the first render, so the playground's first render already has
        /// inspector groups and a snippet built from the field initializers.
        /// </summary>
        protected override void OnInitialized()
        {
            // Each item Id must equal a case label in HandleUpdate. Ids with no case, such as
            // tabIndex, accessKey and additionalAttributes, are ignored there. The Boolean items
            // pair with the two cases that cast to bool.
            _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
            {
                new SxPropertyInspector.PropertyResultGroup
                {
                    Title = "外观配置",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new() { Id = "header", Label = "标题文字 (HeaderText)", Type = SxPropertyInspector.PropertyType.String, Value = _headerText },
                        new() { Id = "body", Label = "内容文字 (Body)", Type = SxPropertyInspector.PropertyType.String, Value = _bodyText },
                        new() { Id = "hoverable", Label = "悬停效果 (Hoverable)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _hoverable },
                        new() { Id = "showFooter", Label = "显示页脚 (Footer)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showFooter },
                        new() { Id = "width", Label = "宽度 (Width)", Type = SxPropertyInspector.PropertyType.String, Value = _width },
                        new() { Id = "height", Label = "高度 (Height)", Type = SxPropertyInspector.PropertyType.String, Value = _height },
                    }
                },
                new SxPropertyInspector.PropertyResultGroup
                {
                    Title = "基础属性 (继承)",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                        new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                        new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                        new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                        new() { Id = "tabIndex", Label = "TabIndex", Type = SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true },
                        new() { Id = "accessKey", Label = "AccessKey", Type = SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true },
                        new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                    }
                }
            };
            // Builds the starting snippet; without this call _currentCode would stay empty until
            // the first edit.
            UpdateSnippets();
        }

        /// <summary>
        /// Routes one inspector edit by Id to its field. A null value becomes an empty string for
        /// text fields and false for the two flags. A non-null value for hoverable or showFooter
        /// that is not a boxed bool makes the cast throw InvalidCastException. Unknown Ids change
        /// nothing.
        /// </summary>
        private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
        {
            switch (args.Id)
            {
                case "header": _headerText = args.Value?.ToString() ?? ""; break;
                case "body": _bodyText = args.Value?.ToString() ?? ""; break;
                case "hoverable": _hoverable = (bool)(args.Value ?? false); break;
                case "showFooter": _showFooter = (bool)(args.Value ?? false); break;
                case "width": _width = args.Value?.ToString() ?? ""; break;
                case "height": _height = args.Value?.ToString() ?? ""; break;
                case "id": _id = args.Value?.ToString() ?? ""; break;
                case "class": _class = args.Value?.ToString() ?? ""; break;
                case "style": _style = args.Value?.ToString() ?? ""; break;
                case "title": _title = args.Value?.ToString() ?? ""; break;
            }
            // Runs for every Id, matched or not, so the snippet always reflects the fields after
            // the switch.
            UpdateSnippets();
        }

        #region RenderFragment 定义

        /// <summary>
        /// Live preview card. As an expression-bodied property, it yields a new delegate on each
        /// access, and that delegate reads the fields when invoked. Flat is never passed here, so
        /// the preview card never receives it.
        /// </summary>
        private RenderFragment RenderBlazor => __builder =>
        {
            __builder.OpenComponent<SxArtboard>(0);
            __builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Padded);
            __builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenElement(3, "div");
                __builder2.AddAttribute(4, "class", "sx-card-demo");
                __builder2.OpenComponent<SxCard>(5);
                __builder2.AddComponentParameter(6, "HeaderText", _headerText);
                __builder2.AddComponentParameter(7, "Hoverable", _hoverable);
                __builder2.AddComponentParameter(8, "Width", _width);
                __builder2.AddComponentParameter(9, "Height", _height);
                __builder2.AddComponentParameter(10, "Id", _id);
                __builder2.AddComponentParameter(11, "Class", _class);
                __builder2.AddComponentParameter(12, "Style", _style);
                __builder2.AddComponentParameter(13, "Title", _title);
                __builder2.AddComponentParameter(14, "ChildContent", (RenderFragment)(__builder3 =>
                {
                    __builder3.OpenComponent<SxTypography>(15);
                    __builder3.AddComponentParameter(16, "ChildContent", (RenderFragment)(__builder4 => __builder4.AddContent(17, _bodyText)));
                    __builder3.CloseComponent();
                }));
                // The Footer fragment is always passed. When _showFooter is false it emits
                // nothing, so SxCard still receives a non-null Footer.
                __builder2.AddComponentParameter(18, "Footer", (RenderFragment)(__builder3 =>
                {
                    if (_showFooter)
                    {
                        // Two small buttons, ghost then primary, right-aligned in a horizontal
                        // stack; neither has a click handler.
                        __builder3.OpenComponent<SxStack>(19);
                        __builder3.AddComponentParameter(20, "Orientation", StackOrientation.Horizontal);
                        __builder3.AddComponentParameter(21, "Gap", ControlSize.Small);
                        __builder3.AddComponentParameter(22, "HorizontalAlignment", HorizontalAlignment.Right);
                        __builder3.AddComponentParameter(23, "ChildContent", (RenderFragment)(__builder4 =>
                        {
                            __builder4.OpenComponent<SxButton>(24);
                            __builder4.AddComponentParameter(25, "Appearance", ButtonAppearance.Ghost);
                            __builder4.AddComponentParameter(26, "Size", ControlSize.Small);
                            __builder4.AddComponentParameter(27, "ChildContent", (RenderFragment)(__builder5 => __builder5.AddContent(28, "取消")));
                            __builder4.CloseComponent();
                            __builder4.OpenComponent<SxButton>(29);
                            __builder4.AddComponentParameter(30, "Appearance", ButtonAppearance.Primary);
                            __builder4.AddComponentParameter(31, "Size", ControlSize.Small);
                            __builder4.AddComponentParameter(32, "ChildContent", (RenderFragment)(__builder5 => __builder5.AddContent(33, "确定")));
                            __builder4.CloseComponent();
                        }));
                        __builder3.CloseComponent();
                    }
                }));
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Four scenario groups in a fixed order, each pairing a fragment with its markup string.
        /// None of them depends on the inspector fields.
        /// </summary>
        private RenderFragment RenderShowcase => __builder =>
        {
            __builder.OpenComponent<SxStack>(0);
            __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
            __builder.AddComponentParameter(2, "Gap", ControlSize.Large);
            __builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<WorkbenchScenarioGroup>(4);
                __builder2.AddComponentParameter(5, "Title", "默认用法");
                __builder2.AddComponentParameter(6, "Effect", RenderDefault);
                __builder2.AddComponentParameter(7, "Code", _defaultCode);
                __builder2.AddComponentParameter(8, "Language", "razor");
                __builder2.CloseComponent();

                __builder2.OpenComponent<WorkbenchScenarioGroup>(9);
                __builder2.AddComponentParameter(10, "Title", "悬停效果");
                __builder2.AddComponentParameter(11, "Effect", RenderHoverable);
                __builder2.AddComponentParameter(12, "Code", _hoverableCode);
                __builder2.AddComponentParameter(13, "Language", "razor");
                __builder2.CloseComponent();

                __builder2.OpenComponent<WorkbenchScenarioGroup>(14);
                __builder2.AddComponentParameter(15, "Title", "扁平样式");
                __builder2.AddComponentParameter(16, "Effect", RenderFlat);
                __builder2.AddComponentParameter(17, "Code", _flatCode);
                __builder2.AddComponentParameter(18, "Language", "razor");
                __builder2.CloseComponent();

                __builder2.OpenComponent<WorkbenchScenarioGroup>(19);
                __builder2.AddComponentParameter(20, "Title", "页脚");
                __builder2.AddComponentParameter(21, "Effect", RenderFooter);
                __builder2.AddComponentParameter(22, "Code", _footerCode);
                __builder2.AddComponentParameter(23, "Language", "razor");
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        private RenderFragment RenderDefault => __builder =>
        {
            __builder.OpenComponent<SxCard>(0);
            __builder.AddComponentParameter(1, "HeaderText", "标题");
            __builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<SxTypography>(3);
                __builder2.AddComponentParameter(4, "ChildContent", (RenderFragment)(__builder3 => __builder3.AddContent(5, "内容")));
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        private RenderFragment RenderHoverable => __builder =>
        {
            __builder.OpenComponent<SxCard>(0);
            __builder.AddComponentParameter(1, "HeaderText", "悬停卡片");
            __builder.AddComponentParameter(2, "Hoverable", true);
            __builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<SxTypography>(4);
                __builder2.AddComponentParameter(5, "ChildContent", (RenderFragment)(__builder3 => __builder3.AddContent(6, "鼠标悬停查看效果")));
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// The only place Flat is set; the inspector offers no way to change it.
        /// </summary>
        private RenderFragment RenderFlat => __builder =>
        {
            __builder.OpenComponent<SxCard>(0);
            __builder.AddComponentParameter(1, "HeaderText", "扁平卡片");
            __builder.AddComponentParameter(2, "Flat", true);
            __builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<SxTypography>(4);
                __builder2.AddComponentParameter(5, "ChildContent", (RenderFragment)(__builder3 => __builder3.AddContent(6, "无阴影的扁平样式")));
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Passes ChildContent and Footer as separate parameters, the same split that _footerCode
        /// writes as two child tags.
        /// </summary>
        private RenderFragment RenderFooter => __builder =>
        {
            __builder.OpenComponent<SxCard>(0);
            __builder.AddComponentParameter(1, "HeaderText", "带页脚");
            __builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<SxTypography>(3);
                __builder2.AddComponentParameter(4, "ChildContent", (RenderFragment)(__builder3 => __builder3.AddContent(5, "内容区域")));
                __builder2.CloseComponent();
            }));
            __builder.AddComponentParameter(6, "Footer", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<SxButton>(7);
                __builder2.AddComponentParameter(8, "Size", ControlSize.Small);
                __builder2.AddComponentParameter(9, "ChildContent", (RenderFragment)(__builder3 => __builder3.AddContent(10, "操作")));
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        #endregion

        /// <summary>
        /// Builds the markup shown in the playground from the fields. Each attribute appears only
        /// when its field is non-empty, or for Hoverable only when true, and values are inserted as
        /// they stand. With the starting fields (header 卡片标题, hoverable true, width 400px, the rest
        /// empty), the first line is &lt;SxCard HeaderText="卡片标题" Hoverable="true"
        /// Width="400px"&gt;. The footer setting plays no part in the output.
        /// </summary>
        private void UpdateSnippets()
        {
            _htmlSnippet = "";
            _configSnippet = "No additional config preview.";

            string headerAttr = string.IsNullOrEmpty(_headerText) ? "" : $" HeaderText=\"{_headerText}\"";
            // A false flag produces no attribute at all, rather than Hoverable="false".
            string hoverAttr = _hoverable ? " Hoverable=\"true\"" : "";
            string widthAttr = string.IsNullOrEmpty(_width) ? "" : $" Width=\"{_width}\"";
            string heightAttr = string.IsNullOrEmpty(_height) ? "" : $" Height=\"{_height}\"";
            string idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
            string clsAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
            string styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
            string titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

            // Every attribute string begins with a space, so with none set this yields a bare
            // <SxCard>. Since this is a verbatim string, its line breaks and four-space indent
            // come straight from this source text.
            _currentCode = $@"<SxCard{headerAttr}{hoverAttr}{widthAttr}{heightAttr}{idAttr}{clsAttr}{styleAttr}{titleAttr}>
    <SxTypography>{_bodyText}</SxTypography>
</SxCard>";
        }
    }
}
