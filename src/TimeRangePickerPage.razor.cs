/*
 * Renders the demo page for the time range picker, using the same flow as the single picker page.
 * OnInitialized fills the inspector groups and the first snippet. HandleUpdate applies each
 * inspector edit to one field and rebuilds the snippet, and the playground reads the fields on
 * every render. No selected range is held here: the preview gets no value or change callback, and
 * the showcase offers a single default scenario.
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
    /// The sequence numbers in BuildRenderTree and the fragments are constants per call site, which
    /// Blazor's diff uses to match frames across renders.
    /// </summary>
    [Microsoft.AspNetCore.Components.Route("/components/SxTimeRangePicker")]
    public class TimeRangePickerPage : ComponentBase
    {
        /// <summary>
        /// Starting label, the same text the default scenario uses. The snippet drops the attribute
        /// once the inspector clears it.
        /// </summary>
        private string _label = "工作时段";
        private bool _disabled = false;
        /// <summary>
        /// Default format. UpdateSnippets writes no TimeFormat attribute for it, and HandleUpdate
        /// falls back to it on input it cannot parse.
        /// </summary>
        private TimeFormat _timeFormat = TimeFormat.TwelveHour;

        private string _id = "";
        private string _class = "";
        private string _style = "";
        private string _title = "";

        /// <summary>
        /// Replaced in OnInitialized before the first render hands it to the playground.
        /// </summary>
        private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<SxPageHeader>(0);
            __builder.AddComponentParameter(1, "Title", "SxTimeRangePicker 时间范围选择");
            __builder.AddComponentParameter(2, "Description", "用于选择一天内的时间段。支持 12/24 小时制。");
            __builder.CloseComponent();
            __builder.AddMarkupContent(3, "\n\n");
            __builder.OpenComponent<SxSection>(4);
            __builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
            __builder.AddComponentParameter(6, "Fill", true);
            __builder.AddAttribute(7, "ChildContent", (RenderFragment)(sectionBuilder =>
            {
                sectionBuilder.OpenComponent<SxPageBox>(8);
                sectionBuilder.AddComponentParameter(9, "Fill", true);
                sectionBuilder.AddComponentParameter(10, "PaddingSize", ControlSize.None);
                sectionBuilder.AddComponentParameter(11, "EnableSafeArea", false);
                sectionBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(boxBuilder =>
                {
                    boxBuilder.OpenComponent<SxComponentPlayground>(13);
                    boxBuilder.AddComponentParameter(14, "ComponentName", "SxTimeRangePicker");
                    boxBuilder.AddComponentParameter(15, "Showcase", RenderShowcase);
                    boxBuilder.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                    // The snippet fields are read on each render, so the playground shows whatever
                    // UpdateSnippets last produced.
                    boxBuilder.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                    boxBuilder.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                    boxBuilder.AddComponentParameter(19, "CurrentCode", _currentCode);
                    boxBuilder.AddComponentParameter(20, "CodeLanguage", _codeLang);
                    boxBuilder.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                    boxBuilder.AddComponentParameter(22, "OnPropertyUpdate",
                        EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                    boxBuilder.CloseComponent();
                }));
                sectionBuilder.CloseComponent();
            }));
            __builder.CloseComponent();
        }

        protected override void OnInitialized()
        {
            // Entry values copy the current fields only once; later edits update the fields alone.
            // The timeFormat options are the enum names that HandleUpdate parses back.
            _inspectorGroups = new()
            {
                new()
                {
                    Title = "配置",
                    Properties = new()
                    {
                        new() { Id = "label", Label = "标签 (Label)", Type = SxPropertyInspector.PropertyType.String, Value = _label },
                        new() { 
                            Id = "timeFormat", 
                            Label = "时间格式 (TimeFormat)", 
                            Type = SxPropertyInspector.PropertyType.Enum, 
                            Value = _timeFormat.ToString(),
                            Options = System.Enum.GetNames<TimeFormat>().ToList()
                        },
                        new() { Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Bool, Value = _disabled },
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

            // Fills _currentCode before the first render so the code panel does not start empty.
            UpdateSnippets();
        }

        /// <summary>
        /// Unknown ids, including the read-only additionalAttributes entry, fall through the
        /// switch, yet the snippet is still rebuilt. Null strings become empty and so drop their
        /// attribute.
        /// </summary>
        private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
        {
            switch (args.Id)
            {
                case "label":   _label = args.Value?.ToString() ?? ""; break;
                case "timeFormat":
                    // A null value or one that is not an enum name gives TwelveHour, not the prior
                    // format.
                    _timeFormat = System.Enum.TryParse<TimeFormat>(args.Value?.ToString(), out var tf) ? tf : TimeFormat.TwelveHour;
                    break;
                // The value must be a boxed bool or null; null means not disabled.
                case "disabled": _disabled = (bool)(args.Value ?? false); break;
                case "id": _id = args.Value?.ToString() ?? ""; break;
                case "class": _class = args.Value?.ToString() ?? ""; break;
                case "style": _style = args.Value?.ToString() ?? ""; break;
                case "title": _title = args.Value?.ToString() ?? ""; break;
            }
            UpdateSnippets();
        }

        private string _htmlSnippet = "";
        private string _configSnippet = "";
        private string _currentCode = "";
        private string _codeLang = "razor";
        
        /// <summary>
        /// Preview built only from the inspector fields. No Value or ValueChanged is passed, so
        /// this page neither sets nor records the chosen range.
        /// </summary>
        private RenderFragment RenderBlazor => __builder =>
        {
            __builder.OpenComponent<SxArtboard>(23);
            __builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.CenterHorizontal);
            __builder.AddAttribute(25, "ChildContent", (RenderFragment)(artboardBuilder =>
            {
                artboardBuilder.OpenComponent<SxTimeRangePicker>(26);
                artboardBuilder.AddComponentParameter(27, "Label", _label);
                artboardBuilder.AddComponentParameter(28, "Disabled", _disabled);
                artboardBuilder.AddComponentParameter(29, "TimeFormat", _timeFormat);
                artboardBuilder.AddComponentParameter(30, "Id", _id);
                artboardBuilder.AddComponentParameter(31, "Class", _class);
                artboardBuilder.AddComponentParameter(32, "Style", _style);
                artboardBuilder.AddComponentParameter(33, "Title", _title);
                artboardBuilder.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Holds one scenario group. Its rendered example and code string are fixed and ignore
        /// inspector edits.
        /// </summary>
        private RenderFragment RenderShowcase => __builder =>
        {
            __builder.OpenComponent<SxStack>(34);
            __builder.AddComponentParameter(35, "Orientation", StackOrientation.Vertical);
            __builder.AddComponentParameter(36, "Gap", ControlSize.Medium);
            __builder.AddAttribute(37, "ChildContent", (RenderFragment)(stackBuilder =>
            {
                stackBuilder.OpenComponent<WorkbenchScenarioGroup>(38);
                stackBuilder.AddComponentParameter(39, "Title", "默认用法");
                stackBuilder.AddComponentParameter(40, "Effect", RenderDefault);
                stackBuilder.AddComponentParameter(41, "Code", _defaultCode);
                stackBuilder.AddComponentParameter(42, "Language", "razor");
                stackBuilder.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        private RenderFragment RenderDefault =>
            __builder =>
            {
                __builder.OpenComponent<SxTimeRangePicker>(43);
                __builder.AddComponentParameter(44, "Label", "工作时段");
                __builder.CloseComponent();
            };

        /// <summary>
        /// Trim strips the leading line break of the verbatim string. The doubled quotes read as
        /// single quotes, and the result matches RenderDefault's label.
        /// </summary>
        private readonly string _defaultCode = @"
<SxTimeRangePicker Label=""工作时段"" />".Trim();

        /// <summary>
        /// Builds the code preview. The HTML preview is always empty and the config preview holds
        /// fixed text.
        /// </summary>
        private void UpdateSnippets()
        {
            _htmlSnippet = "";
            _configSnippet = "No additional config preview.";

            // Every part is either empty or begins with a space, so leaving a property unset adds
            // nothing to the tag.
            var labelAttr = string.IsNullOrEmpty(_label) ? "" : $" Label=\"{_label}\"";
            var disabledAttr = _disabled ? " Disabled=\"true\"" : "";
            var tfAttr = _timeFormat == TimeFormat.TwentyFourHour ? $" TimeFormat=\"TimeFormat.TwentyFourHour\"" : "";
            var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
            var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
            var styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
            var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

            // Attributes come out in the order Label, TimeFormat, Disabled, Id, Class, Style,
            // Title. Example: the default fields plus Class card give <SxTimeRangePicker
            // Label="工作时段" Class="card" />. Switching to TwentyFourHour inserts
            // TimeFormat="TimeFormat.TwentyFourHour" right after the label.
            _currentCode = $"<SxTimeRangePicker{labelAttr}{tfAttr}{disabledAttr}{idAttr}{classAttr}{styleAttr}{titleAttr} />";
        }
    }
}
