/*
 * Renders a documentation page for the checkbox: a header, then a playground that shows fixed
 * usage scenarios beside a live SxCheckbox driven by private fields. OnInitialized builds the
 * property inspector groups from the fields' starting values and generates the first code snippet.
 * The inspector reports each edit through HandleUpdate, which writes the matching field and calls
 * UpdateSnippets again. Because that callback is bound to this component, Blazor re-renders
 * afterwards, and BuildRenderTree hands the playground the new field and snippet values. The live
 * preview and the default scenario share _value, so toggling either one changes both.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;
using System.Collections.Generic;

namespace BrinoRex.Workbench.Pages
{
    /// <summary>
    /// The page is served at this route. Its markup is built by hand in BuildRenderTree rather than
    /// from a Razor template.
    /// </summary>
    [Route("/components/SxCheckbox")]
    public class CheckboxPage : ComponentBase
    {
        /// <summary>
        /// State of the live preview. Each field is set by the inspector entry whose Id matches it
        /// in HandleUpdate, and UpdateSnippets turns it into an attribute.
        /// </summary>
        private bool _value;
        private bool _disabled;
        private bool _indeterminate;
        private bool _readOnly;
        private bool _required;
        private bool _autofocus;
        /// <summary>
        /// Starting label, copied into the inspector item and the first generated snippet at
        /// initialization.
        /// </summary>
        private string _label = "记住我";
        private string _name = "";
        private string _ariaLabel = "";
        private string _id = "";
        private string _class = "";
        private string _style = "";
        private string _title = "";
        /// <summary>
        /// Null means no tab index is set, so the preview receives null and the generated code
        /// leaves TabIndex out. Zero still counts as set.
        /// </summary>
        private int? _tabIndex;
        private string _accessKey = "";

        /// <summary>
        /// Replaced in OnInitialized. Each item's Value is taken from the field at that moment, so
        /// later edits to the fields do not rewrite the items.
        /// </summary>
        private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
        /// <summary>
        /// Outputs of UpdateSnippets, read by BuildRenderTree on every render.
        /// </summary>
        private string _htmlSnippet = "";
        private string _configSnippet = "";
        private string _currentCode = "";
        /// <summary>
        /// Never reassigned, so the playground always labels the current code as razor.
        /// </summary>
        private string _codeLang = "razor";

        /// <summary>
        /// Fixed sample code for the showcase scenarios. Trim removes the leading line break that
        /// the multi-line verbatim strings below start with.
        /// </summary>
        private readonly string _defaultCode = @"<SxCheckbox Label=""记住我"" />".Trim();
        private readonly string _checkedCode = @"<SxCheckbox Label=""已选中"" Value=""true"" />".Trim();
        private readonly string _indeterminateCode = @"<SxCheckbox Label=""半选状态"" Indeterminate=""true"" />".Trim();
        private readonly string _disabledCode = @"
<SxCheckbox Label=""禁用未选"" Disabled=""true"" />
<SxCheckbox Label=""禁用已选"" Disabled=""true"" Value=""true"" />".Trim();
        private readonly string _readOnlyCode = @"
<SxCheckbox Label=""只读未选"" ReadOnly=""true"" />
<SxCheckbox Label=""只读已选"" ReadOnly=""true"" Value=""true"" />".Trim();

        /// <summary>
        /// Nests a filling section, a page box without padding or safe area, and the playground.
        /// Sequence numbers restart at 0 inside each child-content lambda, because each fragment is
        /// diffed separately.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<SxPageHeader>(0);
            builder.AddComponentParameter(1, "Title", "SxCheckbox 复选框");
            builder.AddComponentParameter(2, "Description", "标准的复选框组件，支持禁用、只读与半选状态。");
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\n\n");
            builder.OpenComponent<SxSection>(4);
            builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
            builder.AddComponentParameter(6, "Fill", true);
            builder.AddComponentParameter(7, "ChildContent", (RenderFragment)(section =>
            {
                section.OpenComponent<SxPageBox>(0);
                section.AddComponentParameter(1, "Fill", true);
                section.AddComponentParameter(2, "PaddingSize", ControlSize.None);
                section.AddComponentParameter(3, "EnableSafeArea", false);
                section.AddComponentParameter(4, "ChildContent", (RenderFragment)(box =>
                {
                    box.OpenComponent<SxComponentPlayground>(0);
                    box.AddComponentParameter(1, "ComponentName", "SxCheckbox");
                    box.AddComponentParameter(2, "Showcase", RenderShowcase);
                    box.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                    // The snippet strings are read at render time, so the playground always
                    // receives whatever the last UpdateSnippets call produced.
                    box.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
                    box.AddComponentParameter(5, "ConfigPreview", _configSnippet);
                    box.AddComponentParameter(6, "CurrentCode", _currentCode);
                    box.AddComponentParameter(7, "CodeLanguage", _codeLang);
                    box.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
                    // Binding the callback to this component makes Blazor re-render the page after
                    // HandleUpdate returns, which pushes the new snippets to the playground.
                    box.AddComponentParameter(9, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                    box.CloseComponent();
                }));
                section.CloseComponent();
            }));
            builder.CloseComponent();
        }

        protected override void OnInitialized()
        {
            // The item Ids must match the case labels in HandleUpdate. The last three items are
            // read-only, have no case, and only display fixed text.
            _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
            {
                new()
                {
                    Title = "基础配置",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new SxPropertyInspector.PropertyItem { Id = "label", Label = "标签文本 (Label)", Type = SxPropertyInspector.PropertyType.String, Value = _label },
                        new SxPropertyInspector.PropertyItem { Id = "value", Label = "当前值 (Value)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _value },
                        new SxPropertyInspector.PropertyItem { Id = "indeterminate", Label = "半选状态 (Indeterminate)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _indeterminate },
                        new SxPropertyInspector.PropertyItem { Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled },
                        new SxPropertyInspector.PropertyItem { Id = "readOnly", Label = "只读 (ReadOnly)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _readOnly },
                        new SxPropertyInspector.PropertyItem { Id = "required", Label = "必填 (Required)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _required }
                    }
                },
                new()
                {
                    Title = "输入属性",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new SxPropertyInspector.PropertyItem { Id = "name", Label = "Name", Type = SxPropertyInspector.PropertyType.String, Value = _name },
                        new SxPropertyInspector.PropertyItem { Id = "autofocus", Label = "Autofocus", Type = SxPropertyInspector.PropertyType.Boolean, Value = _autofocus },
                        new SxPropertyInspector.PropertyItem { Id = "ariaLabel", Label = "AriaLabel", Type = SxPropertyInspector.PropertyType.String, Value = _ariaLabel }
                    }
                },
                new()
                {
                    Title = "基础属性 (继承)",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                        new SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                        new SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                        new SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                        new SxPropertyInspector.PropertyItem { Id = "tabIndex", Label = "TabIndex", Type = SxPropertyInspector.PropertyType.Int32, Value = _tabIndex },
                        new SxPropertyInspector.PropertyItem { Id = "accessKey", Label = "AccessKey", Type = SxPropertyInspector.PropertyType.String, Value = _accessKey },
                        new SxPropertyInspector.PropertyItem { Id = "displayName", Label = "DisplayName", Type = SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true },
                        new SxPropertyInspector.PropertyItem { Id = "valueExpression", Label = "ValueExpression", Type = SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true },
                        new SxPropertyInspector.PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                    }
                }
            };
            // Fills _currentCode so the playground has code to show before any edit.
            UpdateSnippets();
        }

        /// <summary>
        /// Copies one inspector edit into its field, then regenerates the code. An Id with no case
        /// leaves every field unchanged.
        /// </summary>
        private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
        {
            switch (args.Id)
            {
                // For string entries, null becomes an empty string, which UpdateSnippets then
                // leaves out of the generated code.
                case "label": _label = args.Value?.ToString() ?? ""; break;
                // For boolean entries, null is read as false. Any non-null value must be a boxed
                // bool, or the cast throws InvalidCastException.
                case "value": _value = (bool)(args.Value ?? false); break;
                case "indeterminate": _indeterminate = (bool)(args.Value ?? false); break;
                case "disabled": _disabled = (bool)(args.Value ?? false); break;
                case "readOnly": _readOnly = (bool)(args.Value ?? false); break;
                case "required": _required = (bool)(args.Value ?? false); break;

                case "name": _name = args.Value?.ToString() ?? ""; break;
                case "autofocus": _autofocus = (bool)(args.Value ?? false); break;
                case "ariaLabel": _ariaLabel = args.Value?.ToString() ?? ""; break;

                case "id": _id = args.Value?.ToString() ?? ""; break;
                case "class": _class = args.Value?.ToString() ?? ""; break;
                case "style": _style = args.Value?.ToString() ?? ""; break;
                case "title": _title = args.Value?.ToString() ?? ""; break;
                // Null clears the tab index. Other values go through Convert.ToInt32, so a number
                // or a numeric string such as "3" gives 3, while non-numeric text throws
                // FormatException.
                case "tabIndex": _tabIndex = args.Value != null ? Convert.ToInt32(args.Value) : null; break;
                case "accessKey": _accessKey = args.Value?.ToString() ?? ""; break;
            }
            // Runs for every Id, known or not, so the snippet is always built from the current
            // fields.
            UpdateSnippets();
        }

        /// <summary>
        /// Target of the preview's and the default scenario's ValueChanged: stores the checked
        /// state, shows it in the inspector's value item and regenerates the code.
        /// </summary>
        private void HandleValueChanged(bool value)
        {
            _value = value;
            _inspectorGroups.SelectMany(g => g.Properties).First(p => p.Id == "value").Value = value;
            UpdateSnippets();
        }

        /// <summary>
        /// Live preview: an artboard fitted to its content that holds one SxCheckbox. Its
        /// parameters are read from the fields each time the fragment renders.
        /// </summary>
        RenderFragment RenderBlazor => builder =>
        {
            builder.OpenComponent<SxArtboard>(0);
            builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Fit);
            builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(artboard =>
            {
                artboard.OpenComponent<SxCheckbox>(0);
                artboard.AddComponentParameter(1, "Label", _label);
                artboard.AddComponentParameter(2, "Disabled", _disabled);
                artboard.AddComponentParameter(3, "Indeterminate", _indeterminate);
                artboard.AddComponentParameter(4, "ReadOnly", _readOnly);
                artboard.AddComponentParameter(5, "Required", _required);
                artboard.AddComponentParameter(6, "Name", _name);
                artboard.AddComponentParameter(7, "Autofocus", _autofocus);
                artboard.AddComponentParameter(8, "AriaLabel", _ariaLabel);
                artboard.AddComponentParameter(9, "Id", _id);
                artboard.AddComponentParameter(10, "Class", _class);
                artboard.AddComponentParameter(11, "Style", _style);
                artboard.AddComponentParameter(12, "Title", _title);
                artboard.AddComponentParameter(13, "TabIndex", _tabIndex);
                artboard.AddComponentParameter(14, "AccessKey", _accessKey);
                artboard.AddComponentParameter(15, "Value", _value);
                // Clicking the preview writes back into _value, the same field RenderDefault
                // reads.
                artboard.AddComponentParameter(16, "ValueChanged", EventCallback.Factory.Create<bool>(this, HandleValueChanged));
                artboard.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Stacks the five fixed scenarios vertically. Each scenario pairs a rendered sample with
        /// its source string.
        /// </summary>
        RenderFragment RenderShowcase => builder =>
        {
            builder.OpenComponent<SxStack>(0);
            builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
            builder.AddComponentParameter(2, "Gap", ControlSize.Medium);
            builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(stack =>
            {
                // AddScenario uses five sequence numbers, from its start to start + 4. So the
                // starts are 0, 6, 12, 18 and 24, and the separators take 5, 11, 17 and 23, which
                // keeps every number in this fragment unique and unchanging between renders.
                AddScenario(stack, 0, "默认用法", RenderDefault, _defaultCode);
                stack.AddMarkupContent(5, "\n            ");
                AddScenario(stack, 6, "选中状态", RenderChecked, _checkedCode);
                stack.AddMarkupContent(11, "\n            ");
                AddScenario(stack, 12, "混合状态", RenderIndeterminate, _indeterminateCode);
                stack.AddMarkupContent(17, "\n            ");
                AddScenario(stack, 18, "禁用状态", RenderDisabled, _disabledCode);
                stack.AddMarkupContent(23, "\n            ");
                AddScenario(stack, 24, "只读状态", RenderReadOnly, _readOnlyCode);
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Adds one scenario group with its title, its rendered effect and its source code. The
        /// language is always razor.
        /// </summary>
        private static void AddScenario(RenderTreeBuilder builder, int sequence, string title, RenderFragment effect, string code)
        {
            builder.OpenComponent<WorkbenchScenarioGroup>(sequence);
            builder.AddComponentParameter(sequence + 1, "Title", title);
            builder.AddComponentParameter(sequence + 2, "Effect", effect);
            builder.AddComponentParameter(sequence + 3, "Code", code);
            builder.AddComponentParameter(sequence + 4, "Language", "razor");
            builder.CloseComponent();
        }

        /// <summary>
        /// This is the only scenario bound two ways to _value, so it always shows the same checked
        /// state as the live preview.
        /// </summary>
        RenderFragment RenderDefault => builder =>
        {
            builder.OpenComponent<SxCheckbox>(0);
            builder.AddComponentParameter(1, "Label", "记住我");
            builder.AddComponentParameter(2, "Value", _value);
            builder.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<bool>(this, HandleValueChanged));
            builder.CloseComponent();
        };

        /// <summary>
        /// Value is fixed to true with no ValueChanged, so clicking this sample never changes page
        /// state.
        /// </summary>
        RenderFragment RenderChecked => builder =>
        {
            builder.OpenComponent<SxCheckbox>(0);
            builder.AddComponentParameter(1, "Label", "已选中");
            builder.AddComponentParameter(2, "Value", true);
            builder.CloseComponent();
        };

        RenderFragment RenderIndeterminate => builder =>
        {
            builder.OpenComponent<SxCheckbox>(0);
            builder.AddComponentParameter(1, "Label", "半选状态");
            builder.AddComponentParameter(2, "Indeterminate", true);
            builder.CloseComponent();
        };

        /// <summary>
        /// Two checkboxes in a small-gap vertical stack, matching the two lines of _disabledCode.
        /// The second checkbox starts at sequence 4, after the separator at 3, so the frames stay
        /// distinct.
        /// </summary>
        RenderFragment RenderDisabled => builder =>
        {
            builder.OpenComponent<SxStack>(0);
            builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
            builder.AddComponentParameter(2, "Gap", ControlSize.Small);
            builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<SxCheckbox>(0);
                stack.AddComponentParameter(1, "Label", "禁用未选");
                stack.AddComponentParameter(2, "Disabled", true);
                stack.CloseComponent();
                stack.AddMarkupContent(3, "\n            ");
                stack.OpenComponent<SxCheckbox>(4);
                stack.AddComponentParameter(5, "Label", "禁用已选");
                stack.AddComponentParameter(6, "Disabled", true);
                stack.AddComponentParameter(7, "Value", true);
                stack.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Same layout as RenderDisabled, but with ReadOnly instead of Disabled, matching the two
        /// lines of _readOnlyCode.
        /// </summary>
        RenderFragment RenderReadOnly => builder =>
        {
            builder.OpenComponent<SxStack>(0);
            builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
            builder.AddComponentParameter(2, "Gap", ControlSize.Small);
            builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<SxCheckbox>(0);
                stack.AddComponentParameter(1, "Label", "只读未选");
                stack.AddComponentParameter(2, "ReadOnly", true);
                stack.CloseComponent();
                stack.AddMarkupContent(3, "\n            ");
                stack.OpenComponent<SxCheckbox>(4);
                stack.AddComponentParameter(5, "Label", "只读已选");
                stack.AddComponentParameter(6, "ReadOnly", true);
                stack.AddComponentParameter(7, "Value", true);
                stack.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Rebuilds the playground's code strings from the current fields. Only _currentCode
        /// depends on state.
        /// </summary>
        private void UpdateSnippets()
        {
            // The HTML and config previews are fixed text, whatever the fields hold.
            _htmlSnippet = "<!-- HTML preview not available for SxCheckbox -->";
            _configSnippet = "No additional config preview.";

            // Each piece is either empty or starts with a space, so joining the pieces gives
            // single spaces between attributes. Strings are written only when non-empty, and
            // booleans only when true.
            string labelAttr = string.IsNullOrEmpty(_label) ? "" : $" Label=\"{_label}\"";
            string valueAttr = _value ? " Value=\"true\"" : "";
            string indetAttr = _indeterminate ? " Indeterminate=\"true\"" : "";
            string disAttr = _disabled ? " Disabled=\"true\"" : "";
            string readAttr = _readOnly ? " ReadOnly=\"true\"" : "";
            string reqAttr = _required ? " Required=\"true\"" : "";
            string nameAttr = string.IsNullOrEmpty(_name) ? "" : $" Name=\"{_name}\"";
            string afAttr = _autofocus ? " Autofocus=\"true\"" : "";
            string ariaAttr = string.IsNullOrEmpty(_ariaLabel) ? "" : $" AriaLabel=\"{_ariaLabel}\"";
            string idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
            string clsAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
            string styAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
            string titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";
            // Tests HasValue rather than zero, so a tab index of 0 is still written as
            // TabIndex="0".
            string tabAttr = _tabIndex.HasValue ? $" TabIndex=\"{_tabIndex}\"" : "";
            string accAttr = string.IsNullOrEmpty(_accessKey) ? "" : $" AccessKey=\"{_accessKey}\"";

            // Attributes always appear in this fixed order. For example, label "A", _value true
            // and _tabIndex 3, with everything else empty or false, gives <SxCheckbox Label="A"
            // Value="true" TabIndex="3" />.
            _currentCode = $"<SxCheckbox{labelAttr}{valueAttr}{indetAttr}{disAttr}{readAttr}{reqAttr}{nameAttr}{afAttr}{ariaAttr}{idAttr}{clsAttr}{styAttr}{titleAttr}{tabAttr}{accAttr} />";
        }
    }
}
