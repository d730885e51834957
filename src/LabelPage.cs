/*
 * Runs the routed demo page for the SxLabel component. The private fields hold the label's current
 * settings. OnInitialized seeds the property inspector from those fields and builds the first code
 * snippet. Each inspector edit arrives in HandleUpdate, which writes one field and rebuilds the
 * snippet. Blazor then re-renders the page, so the playground gets the new snippet strings and the
 * live preview fragment reads the updated fields. The scenario fragments and their code strings
 * are fixed and do not depend on this state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages
{
    /// <summary>
    /// The route literal must match the path the showcase navigation uses for this component.
    /// </summary>
    [Route("/components/SxLabel")]
    public class LabelPage : ComponentBase
    {
        /// <summary>
        /// These defaults seed the inspector values, the live preview and the generated code, so
        /// changing one changes all three on first render.
        /// </summary>
        private string _text = "标签文本";
        private string _icon = "tag";
        private bool _required = true;
        private LabelPosition _position = LabelPosition.Top;
        private FontWeight _weight = FontWeight.Normal;
        /// <summary>
        /// Used both as the label's For and as the preview input's Id, which keeps the label
        /// pointed at a real element in the preview.
        /// </summary>
        private string _for = "sx-label-target";
        /// <summary>
        /// An empty string means "not set": UpdateSnippets drops the matching attribute from the
        /// generated code.
        /// </summary>
        private string _id = "", _class = "", _style = "", _title = "";

        /// <summary>
        /// Built once in OnInitialized. HandleUpdate never writes back into these groups, so their
        /// Value entries only hold the starting values.
        /// </summary>
        private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
        private string _codeLang = "razor";
        /// <summary>
        /// All three are recomputed by UpdateSnippets and read during every render of the
        /// playground.
        /// </summary>
        private string _htmlSnippet = "", _configSnippet = "", _currentCode = "";

        /// <summary>
        /// Sequence numbers are constant literals per source location, so Blazor's diff can match
        /// frames between renders; keep them unique and unchanged when editing.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<SxPageHeader>(0);
            builder.AddComponentParameter(1, "Title", "SxLabel 标签");
            builder.AddComponentParameter(2, "Description", "用于表单与组合控件的文本标签。");
            builder.CloseComponent();

            builder.OpenComponent<SxSection>(3);
            builder.AddComponentParameter(4, "GutterSize", ControlSize.Xs);
            builder.AddComponentParameter(5, "Fill", true);
            builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(section =>
            {
                section.OpenComponent<SxPageBox>(7);
                section.AddComponentParameter(8, "Fill", true);
                section.AddComponentParameter(9, "PaddingSize", ControlSize.Xs);
                section.AddComponentParameter(10, "EnableSafeArea", false);
                section.AddComponentParameter(11, "ChildContent", (RenderFragment)(box =>
                {
                    box.OpenComponent<SxComponentPlayground>(12);
                    box.AddComponentParameter(13, "ComponentName", "SxLabel");
                    // Reading these properties creates delegates that read the fields only when
                    // invoked, so the preview always reflects the latest state without being
                    // rebuilt here.
                    box.AddComponentParameter(14, "Showcase", RenderShowcase);
                    box.AddComponentParameter(15, "BlazorPreview", RenderBlazor);
                    // The snippet strings are passed by value at render time; they stay current
                    // because each inspector edit triggers a re-render after UpdateSnippets has
                    // run.
                    box.AddComponentParameter(16, "HtmlPreview", _htmlSnippet);
                    box.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                    box.AddComponentParameter(18, "CurrentCode", _currentCode);
                    box.AddComponentParameter(19, "CodeLanguage", _codeLang);
                    box.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                    // Creating the callback with this as receiver makes Blazor re-render this page
                    // after HandleUpdate returns, which pushes the new fields and snippets down.
                    box.AddComponentParameter(21, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                    box.CloseComponent();
                }));
                section.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Runs once before the first render, reading the current field values into the inspector.
        /// </summary>
        protected override void OnInitialized()
        {
            _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
            {
                new()
                {
                    Title = "标签配置",
                    Properties = new()
                    {
                        new() { Id = "text", Label = "文本 (Text)", Type = SxPropertyInspector.PropertyType.String, Value = _text },
                        new() { Id = "icon", Label = "图标 (Icon)", Type = SxPropertyInspector.PropertyType.String, Value = _icon },
                        new() { Id = "required", Label = "必填 (Required)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _required },
                        new() { Id = "position", Label = "位置 (Position)", Type = SxPropertyInspector.PropertyType.Select, Value = _position.ToString(), Options = Enum.GetNames<LabelPosition>().ToList() },
                        new() { Id = "weight", Label = "粗细 (Weight)", Type = SxPropertyInspector.PropertyType.Select, Value = _weight.ToString(), Options = Enum.GetNames<FontWeight>().ToList() },
                        new() { Id = "for", Label = "For", Type = SxPropertyInspector.PropertyType.String, Value = _for }
                    }
                },
                new()
                {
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

            // Needed here so _currentCode is filled before the first render instead of showing an
            // empty string.
            UpdateSnippets();
        }

        private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
        {
            // Ids with no case, such as additionalAttributes, change no field, but the snippet is
            // still rebuilt below.
            switch (args.Id)
            {
                // A null value becomes an empty string, which removes the Text attribute from the
                // generated code.
                case "text": _text = args.Value?.ToString() ?? ""; break;
                case "icon": _icon = args.Value?.ToString() ?? ""; break;
                // A null value is treated as false.
                case "required": _required = (bool)(args.Value ?? false); break;
                // A null value falls back to Top. Otherwise the string is parsed as an enum name,
                // matching the names offered in Options.
                case "position": _position = Enum.Parse<LabelPosition>(args.Value?.ToString() ?? "Top"); break;
                case "weight": _weight = Enum.Parse<FontWeight>(args.Value?.ToString() ?? "Normal"); break;
                case "for": _for = args.Value?.ToString() ?? ""; break;
                case "id": _id = args.Value?.ToString() ?? ""; break;
                case "class": _class = args.Value?.ToString() ?? ""; break;
                case "style": _style = args.Value?.ToString() ?? ""; break;
                case "title": _title = args.Value?.ToString() ?? ""; break;
            }

            // Runs after every update, so the code view always matches the field values the
            // preview will render.
            UpdateSnippets();
        }

        /// <summary>
        /// Live preview: every SxLabel parameter is bound to the current fields, wrapped in an
        /// artboard set to fit its content.
        /// </summary>
        private RenderFragment RenderBlazor => builder =>
        {
            builder.OpenComponent<SxArtboard>(0);
            builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Fit);
            builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(board =>
            {
                board.OpenElement(3, "div");
                board.AddAttribute(4, "class", "sx-label-preview");
                board.OpenComponent<SxLabel>(5);
                board.AddComponentParameter(6, "Text", _text);
                board.AddComponentParameter(7, "Icon", _icon);
                board.AddComponentParameter(8, "Required", _required);
                board.AddComponentParameter(9, "Position", _position);
                board.AddComponentParameter(10, "Weight", _weight);
                board.AddComponentParameter(11, "For", _for);
                board.AddComponentParameter(12, "Id", _id);
                board.AddComponentParameter(13, "Class", _class);
                board.AddComponentParameter(14, "Style", _style);
                board.AddComponentParameter(15, "Title", _title);
                board.AddComponentParameter(16, "ChildContent", (RenderFragment)(label =>
                {
                    label.OpenComponent<SxInput>(17);
                    // Sharing _for as the input's Id lets the label's For attribute resolve to
                    // this input in the preview.
                    label.AddComponentParameter(18, "Id", _for);
                    label.AddComponentParameter(19, "Placeholder", "输入内容...");
                    label.CloseComponent();
                }));
                board.CloseComponent();
                board.CloseElement();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Each scenario pairs a fixed render fragment with a hand-written code string; when one
        /// changes, the other must be kept in sync by hand.
        /// </summary>
        private RenderFragment RenderShowcase => builder =>
        {
            builder.OpenComponent<SxStack>(0);
            builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
            builder.AddComponentParameter(2, "Gap", ControlSize.Md);
            builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<WorkbenchScenarioGroup>(4);
                stack.AddComponentParameter(5, "Title", "默认用法");
                stack.AddComponentParameter(6, "Effect", RenderDefault);
                stack.AddComponentParameter(7, "Code", _defaultCode);
                stack.AddComponentParameter(8, "Language", "razor");
                stack.CloseComponent();

                stack.OpenComponent<WorkbenchScenarioGroup>(9);
                stack.AddComponentParameter(10, "Title", "必填");
                stack.AddComponentParameter(11, "Effect", RenderRequired);
                stack.AddComponentParameter(12, "Code", _requiredCode);
                stack.AddComponentParameter(13, "Language", "razor");
                stack.CloseComponent();

                stack.OpenComponent<WorkbenchScenarioGroup>(14);
                stack.AddComponentParameter(15, "Title", "禁用状态");
                stack.AddComponentParameter(16, "Effect", RenderDisabled);
                stack.AddComponentParameter(17, "Code", _disabledCode);
                stack.AddComponentParameter(18, "Language", "razor");
                stack.CloseComponent();

                stack.OpenComponent<WorkbenchScenarioGroup>(19);
                stack.AddComponentParameter(20, "Title", "尺寸");
                stack.AddComponentParameter(21, "Effect", RenderSize);
                stack.AddComponentParameter(22, "Code", _sizeCode);
                stack.AddComponentParameter(23, "Language", "razor");
                stack.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Only Text is set, so every other parameter keeps SxLabel's own default.
        /// </summary>
        private RenderFragment RenderDefault => builder =>
        {
            builder.OpenComponent<SxLabel>(0);
            builder.AddComponentParameter(1, "Text", "标签文本");
            builder.CloseComponent();
        };

        private RenderFragment RenderRequired => builder =>
        {
            builder.OpenComponent<SxLabel>(0);
            builder.AddComponentParameter(1, "Text", "必填标签");
            builder.AddComponentParameter(2, "Required", true);
            builder.CloseComponent();
        };

        /// <summary>
        /// Shows an icon, left positioning and a wrapped SxInput child; the matching markup is
        /// _disabledCode.
        /// </summary>
        private RenderFragment RenderDisabled => builder =>
        {
            builder.OpenComponent<SxLabel>(0);
            builder.AddComponentParameter(1, "Text", "输入框");
            builder.AddComponentParameter(2, "Icon", "tag");
            builder.AddComponentParameter(3, "Position", LabelPosition.Left);
            builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(label =>
            {
                label.OpenComponent<SxInput>(5);
                label.AddComponentParameter(6, "Placeholder", "输入内容...");
                label.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Two labels stacked vertically that differ only in Weight, mirrored by _sizeCode.
        /// </summary>
        private RenderFragment RenderSize => builder =>
        {
            builder.OpenComponent<SxStack>(0);
            builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
            builder.AddComponentParameter(2, "Gap", ControlSize.Sm);
            builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<SxLabel>(4);
                stack.AddComponentParameter(5, "Text", "普通");
                stack.AddComponentParameter(6, "Weight", FontWeight.Normal);
                stack.CloseComponent();

                stack.OpenComponent<SxLabel>(7);
                stack.AddComponentParameter(8, "Text", "加粗");
                stack.AddComponentParameter(9, "Weight", FontWeight.Bold);
                stack.CloseComponent();
            }));
            builder.CloseComponent();
        };

        // 分割线：以上为预览区与状态，以下为生成代码区

        private void UpdateSnippets()
        {
            // Fixed strings; this page generates only the Razor snippet.
            _htmlSnippet = "<!-- HTML preview not available for SxLabel -->";
            _configSnippet = "No additional config preview.";

            // Each attribute piece is either empty or starts with one leading space, so joining
            // them yields single-spaced markup. Values are inserted as typed. For example, text
            // "Name", icon "tag", required, and default for/position/weight produce <SxLabel
            // Text="Name" Icon="tag" Required="true" For="sx-label-target" />.
            var textAttr = string.IsNullOrEmpty(_text) ? "" : $" Text=\"{_text}\"";
            var iconAttr = string.IsNullOrEmpty(_icon) ? "" : $" Icon=\"{_icon}\"";
            var requiredAttr = _required ? $" Required=\"true\"" : "";
            // Top and Normal are treated as the defaults and left out. Left, for example, yields
            // Position="LabelPosition.Left".
            var posAttr = _position != LabelPosition.Top ? $" Position=\"LabelPosition.{_position}\"" : "";
            var weightAttr = _weight != FontWeight.Normal ? $" Weight=\"FontWeight.{_weight}\"" : "";
            var forAttr = string.IsNullOrEmpty(_for) ? "" : $" For=\"{_for}\"";
            var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
            var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
            var styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
            var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

            // Attribute order is fixed here, whatever order the edits were made in.
            _currentCode = $"<SxLabel{textAttr}{iconAttr}{requiredAttr}{posAttr}{weightAttr}{forAttr}{idAttr}{classAttr}{styleAttr}{titleAttr} />";
        }

        /// <summary>
        /// Hand-written markup mirroring RenderDefault, RenderRequired, RenderDisabled and
        /// RenderSize. The literals have no surrounding whitespace, so Trim leaves them as written.
        /// </summary>
        private readonly string _defaultCode = "<SxLabel Text=\"标签文本\" />".Trim();
        private readonly string _requiredCode = "<SxLabel Text=\"必填标签\" Required=\"true\" />".Trim();
        private readonly string _disabledCode = "<SxLabel Text=\"输入框\" Icon=\"tag\" Position=\"LabelPosition.Left\">\n    <SxInput Placeholder=\"输入内容...\" />\n</SxLabel>".Trim();
        private readonly string _sizeCode = "<SxLabel Text=\"普通\" Weight=\"FontWeight.Normal\" />\n<SxLabel Text=\"加粗\" Weight=\"FontWeight.Bold\" />".Trim();
    }
}
