/*
 * Builds the boxplot chart workbench page: a header, then a playground holding a resizable live
 * preview, three fixed example scenarios with their source text, an editable property list and a
 * generated markup snippet. OnInitialized fills the inspector list from the five editable fields
 * and builds the snippets before the first render. Each inspector edit arrives in HandleUpdate,
 * which writes one field and rebuilds the snippets. The render fragments read the fields whenever
 * they run, so the preview and code panel show the latest values after the re-render that the
 * event callback triggers.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;
using System.Collections.Generic;
using System.Linq;

namespace BrinoRex.Workbench.Pages
{
      [Route("/components/SxBoxplotChart")]
      public class BoxplotChartPage : ComponentBase
      {
            /// <summary>
            /// These are the five editable values. An empty string or false counts as unset:
            /// nothing is emitted for it in the snippet, and the preview passes null for an empty
            /// id, class or title.
            /// </summary>
            private string _id = "";
            private string _class = "";
            private string _style = "";
            private string _title = "";
            private bool _disabled = false;
            /// <summary>
            /// Assigned only in OnInitialized, so the playground keeps receiving the same list
            /// instance on every render.
            /// </summary>
            private List<PropertyResultGroup> _inspectorGroups = new();
            /// <summary>
            /// Always razor here; it is passed to the playground as the language of the generated
            /// snippet.
            /// </summary>
            private string _codeLang = "razor";
            /// <summary>
            /// Reset to an empty object literal on every UpdateSnippets call and shown as the
            /// config preview.
            /// </summary>
            private string _configSnippet = "";
            /// <summary>
            /// Holds the markup snippet that UpdateSnippets rebuilds from the current field values.
            /// </summary>
            private string _currentCode = "";

            /// <summary>
            /// Sequence numbers are fixed literals, one per source position, because Blazor's
            /// diffing uses them to match frames between renders. Nested fragments get their own
            /// builders but keep distinct numbers.
            /// </summary>
            protected override void BuildRenderTree(RenderTreeBuilder builder)
            {
                  builder.OpenComponent<SxPageHeader>(0);
                  builder.AddComponentParameter(1, "Title", "SxBoxplotChart 箱线图");
                  builder.AddComponentParameter(2, "Description", "基于 ECharts 的箱线图组件，用于展示数据分布的统计信息。箱线图显示中位数、四分位数和异常值。");
                  builder.CloseComponent();
                  builder.AddMarkupContent(3, "\n\n");
                  builder.OpenComponent<SxSection>(4);
                  builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
                  builder.AddComponentParameter(6, "Fill", true);
                  builder.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
                  {
                        section.OpenComponent<SxPageBox>(8);
                        section.AddComponentParameter(9, "Fill", true);
                        section.AddComponentParameter(10, "PaddingSize", ControlSize.None);
                        section.AddComponentParameter(11, "EnableSafeArea", false);
                        section.AddAttribute(12, "ChildContent", (RenderFragment)(box =>
                        {
                              box.OpenComponent<SxComponentPlayground>(13);
                              box.AddComponentParameter(14, "ComponentName", "SxBoxplotChart");
                              // Showcase and BlazorPreview are passed as fragments rather than
                              // rendered here, so the playground decides where they appear, and
                              // they read the fields only when they run.
                              box.AddComponentParameter(15, "Showcase", RenderShowcase);
                              box.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                              // The snippet strings are copied into parameters at this render, so
                              // they reflect the last UpdateSnippets call made before it.
                              box.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                              box.AddComponentParameter(18, "CurrentCode", _currentCode);
                              box.AddComponentParameter(19, "CodeLanguage", _codeLang);
                              box.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                              // Created with this page as the receiver, so the page re-renders
                              // after HandleUpdate returns and the new values reach the preview
                              // and snippet.
                              box.AddComponentParameter(21, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                              box.CloseComponent();
                        }));
                        section.CloseComponent();
                  }));
                  builder.CloseComponent();
            }

            protected override void OnInitialized()
            {
                  // Each item's Value is copied from its field once here, so the inspector starts
                  // with the initial values and later edits come back only through HandleUpdate.
                  // Item Ids must equal the case labels in HandleUpdate, or edits to that item are
                  // ignored.
                  _inspectorGroups = new List<PropertyResultGroup>
                  {
                        new PropertyResultGroup
                        {
                              Title = "基础属性",
                              Properties = new List<PropertyItem>
                              {
                                    new PropertyItem { Id = "id", Label = "Id", Type = PropertyType.String, Value = _id },
                                    new PropertyItem { Id = "class", Label = "Class", Type = PropertyType.String, Value = _class },
                                    new PropertyItem { Id = "style", Label = "Style", Type = PropertyType.String, Value = _style },
                                    new PropertyItem { Id = "title", Label = "Title", Type = PropertyType.String, Value = _title },
                                    new PropertyItem { Id = "disabled", Label = "Disabled", Type = PropertyType.Boolean, Value = _disabled }
                              }
                        }
                  };

                  // Runs before the first render, so the code panel starts with the bare tag
                  // rather than an empty string.
                  UpdateSnippets();
            }

            private void HandleUpdate(PropertyUpdateArgs args)
            {
                  // An unknown id falls through without changing anything, yet the snippets are
                  // still rebuilt.
                  switch (args.Id)
                  {
                        // A null value becomes an empty string, which drops the attribute from the
                        // snippet and passes null to the preview.
                        case "id": _id = args.Value?.ToString() ?? ""; break;
                        case "class": _class = args.Value?.ToString() ?? ""; break;
                        case "style": _style = args.Value?.ToString() ?? ""; break;
                        case "title": _title = args.Value?.ToString() ?? ""; break;
                        // Only a bool replaces the flag; any other value, including null, leaves
                        // the previous state.
                        case "disabled": if (args.Value is bool b) _disabled = b; break;
                  }
                  UpdateSnippets();
            }

            // --- 预览模板 ---
            RenderFragment RenderBlazor => builder =>
            {
                  // Expression-bodied, so every access returns a new delegate that reads the
                  // fields when it runs. The artboard starts at 600 by 320, can shrink to 50 by 50
                  // and fits its content inside.
                  builder.OpenComponent<SxArtboard>(22);
                  builder.AddComponentParameter(23, "DefaultWidth", 600d);
                  builder.AddComponentParameter(24, "DefaultHeight", 320d);
                  builder.AddComponentParameter(25, "MinWidth", 50d);
                  builder.AddComponentParameter(26, "MinHeight", 50d);
                  builder.AddComponentParameter(27, "ContentMode", ArtboardContentMode.FitInside);
                  builder.AddAttribute(28, "ChildContent", (RenderFragment)(artboard =>
                  {
                        artboard.OpenComponent<SxBoxplotChart>(29);
                        // Empty strings become null so the chart treats these parameters as unset
                        // rather than as empty values.
                        artboard.AddComponentParameter(30, "Id", string.IsNullOrEmpty(_id) ? null : _id);
                        artboard.AddComponentParameter(31, "Class", string.IsNullOrEmpty(_class) ? null : _class);
                        // Style is fixed to fill the artboard so the chart follows its size; the
                        // edited style appears only in the generated snippet.
                        artboard.AddComponentParameter(32, "Style", "width: 100%; height: 100%;");
                        artboard.AddComponentParameter(33, "Title", string.IsNullOrEmpty(_title) ? null : _title);
                        artboard.AddComponentParameter(34, "Disabled", _disabled);
                        artboard.CloseComponent();
                  }));
                  builder.CloseComponent();
            };

            RenderFragment RenderShowcase => builder =>
            {
                  // Stacks three scenarios vertically. Each pairs a live effect fragment with its
                  // source text from the readonly fields below, and none of them depends on the
                  // inspector fields.
                  builder.OpenComponent<SxStack>(35);
                  builder.AddComponentParameter(36, "Orientation", StackOrientation.Vertical);
                  builder.AddComponentParameter(37, "Gap", ControlSize.Large);
                  builder.AddAttribute(38, "ChildContent", (RenderFragment)(stack =>
                  {
                        stack.OpenComponent<WorkbenchScenarioGroup>(39);
                        stack.AddComponentParameter(40, "Title", "基础箱线图");
                        stack.AddComponentParameter(41, "Effect", RenderBasicEffect);
                        stack.AddComponentParameter(42, "Code", _blazorBasicCode);
                        stack.AddComponentParameter(43, "Language", "razor");
                        stack.CloseComponent();
                        stack.AddMarkupContent(44, "\n            ");

                        stack.OpenComponent<WorkbenchScenarioGroup>(45);
                        stack.AddComponentParameter(46, "Title", "多组箱线图");
                        stack.AddComponentParameter(47, "Effect", RenderMultiGroupEffect);
                        stack.AddComponentParameter(48, "Code", _blazorMultiGroupCode);
                        stack.AddComponentParameter(49, "Language", "razor");
                        stack.CloseComponent();
                        stack.AddMarkupContent(50, "\n            ");

                        stack.OpenComponent<WorkbenchScenarioGroup>(51);
                        stack.AddComponentParameter(52, "Title", "水平箱线图");
                        stack.AddComponentParameter(53, "Effect", RenderHorizontalEffect);
                        stack.AddComponentParameter(54, "Code", _blazorHorizontalCode);
                        stack.AddComponentParameter(55, "Language", "razor");
                        stack.CloseComponent();
                  }));
                  builder.CloseComponent();
            };

            /// <summary>
            /// These strings are only displayed, never compiled, so changing a live effect does not
            /// change its shown code; the two must be kept in step by hand.
            /// </summary>
            private readonly string _blazorBasicCode = "<SxBoxplotChart />\n\n// 默认显示示例箱线图数据\n// 数据格式: [最小值, Q1, 中位数, Q3, 最大值]";

            private readonly string _blazorMultiGroupCode = "<SxBoxplotChart Options=\"@multiGroupOptions\" />\n\n@code {\n    private object multiGroupOptions = new {\n        title = new { text = \"Performance Comparison\" },\n        xAxis = new { type = \"category\", data = new[] { \"Team A\", \"Team B\", \"Team C\", \"Team D\", \"Team E\" } },\n        yAxis = new { type = \"value\" },\n        series = new[] { new {\n            type = \"boxplot\",\n            data = new[] {\n                new[] { 655, 850, 940, 980, 1175 },\n                new[] { 672, 760, 840, 920, 1028 },\n                new[] { 780, 850, 930, 990, 1100 },\n                new[] { 720, 800, 880, 960, 1050 },\n                new[] { 690, 820, 900, 970, 1090 }\n            }\n        } }\n    };\n}";

            private readonly string _blazorHorizontalCode = "\n<!-- 水平箱线图 - 交换 X 和 Y 轴 -->\n<SxBoxplotChart Options=\"@horizontalOptions\" ChartTitle=\"水平箱线图\" />\n\n@code {\n    private object horizontalOptions = new {\n        yAxis = new { type = \"category\", data = new[] { \"实验组A\", \"实验组B\", \"实验组C\", \"对照组\" } },\n        xAxis = new { type = \"value\" },\n        series = new[] { new {\n            type = \"boxplot\",\n            data = new[] {\n                new[] { 655, 850, 940, 980, 1175 },\n                new[] { 672, 760, 840, 920, 1028 },\n                new[] { 780, 850, 930, 990, 1100 },\n                new[] { 720, 800, 880, 960, 1050 }\n            }\n        } }\n    };\n}";

            RenderFragment RenderBasicEffect => builder =>
            {
                  // The basic scenario passes no options, so the chart shows whatever it renders
                  // by default inside a 300px-high container.
                  builder.OpenElement(56, "div");
                  builder.AddAttribute(57, "style", "height: 300px; width: 100%;");
                  builder.OpenComponent<SxBoxplotChart>(58);
                  builder.CloseComponent();
                  builder.CloseElement();
            };

            RenderFragment RenderMultiGroupEffect => builder =>
            {
                  // A new anonymous object is built on each run. Each series row is an ECharts
                  // boxplot tuple of minimum, Q1, median, Q3 and maximum, so Team A spans 655 to
                  // 1175 with median 940. Rows follow the category order on the x axis.
                  var multiGroupOptions = new {
                      title = new { text = "Performance Comparison" },
                      tooltip = new { trigger = "item", axisPointer = new { type = "shadow" } },
                      xAxis = new { type = "category", data = new[] { "Team A", "Team B", "Team C", "Team D", "Team E" } },
                      yAxis = new { type = "value" },
                      series = new[] { new {
                          type = "boxplot",
                          data = new[] {
                              new[] { 655, 850, 940, 980, 1175 },
                              new[] { 672, 760, 840, 920, 1028 },
                              new[] { 780, 850, 930, 990, 1100 },
                              new[] { 720, 800, 880, 960, 1050 },
                              new[] { 690, 820, 900, 970, 1090 }
                          }
                      } }
                  };

                  builder.OpenElement(59, "div");
                  builder.AddAttribute(60, "style", "height: 350px; width: 100%;");
                  builder.OpenComponent<SxBoxplotChart>(61);
                  builder.AddComponentParameter(62, "Options", multiGroupOptions);
                  builder.CloseComponent();
                  builder.CloseElement();
            };

            RenderFragment RenderHorizontalEffect => builder =>
            {
                  // The horizontal layout comes from swapping the axes: the category axis is y and
                  // the value axis is x, so each box lies along x at its group's place on y.
                  var horizontalOptions = new {
                      tooltip = new { trigger = "item", axisPointer = new { type = "shadow" } },
                      yAxis = new { type = "category", data = new[] { "实验组A", "实验组B", "实验组C", "对照组" } },
                      xAxis = new { type = "value" },
                      series = new object[] { new {
                          type = "boxplot",
                          data = new[] {
                              new[] { 655, 850, 940, 980, 1175 },
                              new[] { 672, 760, 840, 920, 1028 },
                              new[] { 780, 850, 930, 990, 1100 },
                              new[] { 720, 800, 880, 960, 1050 }
                          }
                      } }
                  };

                  builder.OpenElement(63, "div");
                  builder.AddAttribute(64, "style", "height: 350px; width: 100%;");
                  builder.OpenComponent<SxBoxplotChart>(65);
                  builder.AddComponentParameter(66, "Options", horizontalOptions);
                  // ChartTitle is passed separately because this options object has no title of
                  // its own.
                  builder.AddComponentParameter(67, "ChartTitle", "水平箱线图");
                  builder.CloseComponent();
                  builder.CloseElement();
            };

            private void UpdateSnippets()
            {
                  // Always reset to an empty JSON object, since no field feeds it.
                  _configSnippet = "{}";

                  // Attributes are added in a fixed order (id, class, style, title, disabled),
                  // each only when set, and values are inserted exactly as typed.
                  var attrs = new List<string>();
                  if (!string.IsNullOrEmpty(_id)) attrs.Add($"Id=\"{_id}\"");
                  if (!string.IsNullOrEmpty(_class)) attrs.Add($"Class=\"{_class}\"");
                  if (!string.IsNullOrEmpty(_style)) attrs.Add($"Style=\"{_style}\"");
                  if (!string.IsNullOrEmpty(_title)) attrs.Add($"Title=\"{_title}\"");
                  if (_disabled) attrs.Add($"Disabled=\"true\"");

                  // For example, _id = "c1" with _disabled = true gives <SxBoxplotChart Id="c1"
                  // Disabled="true" />. With every field unset the list is empty and the bare tag
                  // is used, which avoids a stray space before the slash.
                  _currentCode = attrs.Count > 0 ? $"<SxBoxplotChart {string.Join(" ", attrs)} />" : "<SxBoxplotChart />";
            }
      }
}
