/*
 * Renders a gallery page for the file-upload control by building its render tree by hand: a
 * header, then a section and page box that host a component playground. The inspector groups are
 * built once in OnInitialized from the fields' starting values. The playground reports each edit
 * through HandleUpdate, which sets the matching field and rebuilds the markup snippet. The
 * re-render that follows passes the new values to both the live preview fragment and the snippet
 * strings. The three fixed examples each pair a render fragment with a literal markup string that
 * shows the same settings.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;

namespace BrinoRex.Workbench.Pages
{
    [Route("/components/SxFileUpload")]
    public class FileUploadPage : ComponentBase
    {
        private bool _multiple = true;
        private string _accept = "image/*";
        /// <summary>
        /// The value 10 is repeated as the null fallback in HandleUpdate and as the "leave out"
        /// default in UpdateSnippets, so all three must change together.
        /// </summary>
        private int _maxCount = 10;
        /// <summary>
        /// 10 * 1024 * 1024 = 10485760 bytes, the literal that HandleUpdate and UpdateSnippets use,
        /// so these three values must stay equal.
        /// </summary>
        private long _maxSize = 10 * 1024 * 1024;
        private bool _disabled;

        /// <summary>
        /// An empty string keeps the attribute out of the generated snippet, but the live preview
        /// still receives the empty value.
        /// </summary>
        private string _id = "";
        private string _class = "";
        private string _style = "";
        private string _title = "";

        /// <summary>
        /// Replaced in OnInitialized; the items capture the fields' values at that moment, and
        /// HandleUpdate never writes back into them.
        /// </summary>
        private List<PropertyResultGroup> _inspectorGroups = new();
        /// <summary>
        /// The three snippet fields are only recomputed by UpdateSnippets and are read when the
        /// tree is built, so they must be current before each render.
        /// </summary>
        private string _htmlSnippet = "";
        private string _configSnippet = "";
        private string _currentCode = "";
        private string _codeLang = "razor";

        /// <summary>
        /// Sequence numbers only need to be unique and stable within one builder; each nested
        /// ChildContent lambda gets its own builder.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<SxPageHeader>(0);
            builder.AddComponentParameter(1, "Title", "SxFileUpload 文件上传");
            builder.AddComponentParameter(2, "Description", "提供点击及拖拽上传文件的交互，支持单文件、多文件模式及上传列表展示。");
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\n\n");
            builder.OpenComponent<SxSection>(4);
            builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
            builder.AddComponentParameter(6, "Fill", true);
            builder.AddAttribute(7, "ChildContent", (RenderFragment)(b =>
            {
                b.OpenComponent<SxPageBox>(8);
                b.AddComponentParameter(9, "Fill", true);
                b.AddComponentParameter(10, "PaddingSize", ControlSize.None);
                b.AddComponentParameter(11, "EnableSafeArea", false);
                b.AddAttribute(12, "ChildContent", (RenderFragment)(box =>
                {
                    box.OpenComponent<BrinoRex.App.Components.SxComponentPlayground>(13);
                    box.AddComponentParameter(14, "ComponentName", "SxFileUpload");
                    box.AddComponentParameter(15, "Showcase", RenderShowcase);
                    box.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                    box.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                    box.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                    box.AddComponentParameter(19, "CurrentCode", _currentCode);
                    box.AddComponentParameter(20, "CodeLanguage", _codeLang);
                    box.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                    // Creating the callback with this as receiver makes Blazor re-render this page
                    // after HandleUpdate returns, which pushes the refreshed fields and snippets
                    // to the playground.
                    box.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                    box.CloseComponent();
                }));
                b.CloseComponent();
            }));
            builder.CloseComponent();
        }

        protected override void OnInitialized()
        {
            // OnInitialized runs once before the first render, so the inspector starts with the
            // same defaults the preview and snippet use.
            _inspectorGroups = new List<PropertyResultGroup>
            {
                new PropertyResultGroup
                {
                    Title = "配置",
                    Properties = new List<PropertyItem>
                    {
                        new PropertyItem { Id = "multiple", Label = "支持多文件 (Multiple)", Type = PropertyType.Boolean, Value = _multiple },
                        new PropertyItem { Id = "accept", Label = "类型限制 (Accept)", Type = PropertyType.String, Value = _accept },
                        new PropertyItem { Id = "maxCount", Label = "最大数量 (MaximumFileCount)", Type = PropertyType.Number, Value = _maxCount },
                        new PropertyItem { Id = "maxSize", Label = "最大大小 (MaximumFileSize)", Type = PropertyType.Number, Value = _maxSize },
                        new PropertyItem { Id = "disabled", Label = "禁用 (Disabled)", Type = PropertyType.Boolean, Value = _disabled }
                    }
                },
                new PropertyResultGroup
                {
                    Title = "基础属性 (继承)",
                    Properties = new List<PropertyItem>
                    {
                        new PropertyItem { Id = "id", Label = "Id", Type = PropertyType.String, Value = _id },
                        new PropertyItem { Id = "class", Label = "Class", Type = PropertyType.String, Value = _class },
                        new PropertyItem { Id = "style", Label = "Style", Type = PropertyType.String, Value = _style },
                        new PropertyItem { Id = "title", Label = "Title", Type = PropertyType.String, Value = _title },
                        new PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                    }
                }
            };

            // Without this call _currentCode would stay empty until the first edit.
            UpdateSnippets();
        }

        private void HandleUpdate(PropertyUpdateArgs args)
        {
            // An Id with no matching case changes no field, but UpdateSnippets still runs.
            switch (args.Id)
            {
                // The value must be a boxed bool: null falls back to false, and any other type,
                // such as the string "true", makes the cast throw.
                case "multiple": _multiple = (bool)(args.Value ?? false); break;
                case "accept": _accept = args.Value?.ToString() ?? ""; break;
                // Convert.ToInt32 takes any numeric type or numeric string, so a double 5.7
                // becomes 6. Values outside the int range throw, and null falls back to 10.
                case "maxCount": _maxCount = Convert.ToInt32(args.Value ?? 10); break;
                // Null falls back to 10485760, the same value as the field's start value.
                case "maxSize": _maxSize = Convert.ToInt64(args.Value ?? 10485760); break;
                case "disabled": _disabled = (bool)(args.Value ?? false); break;
                case "id": _id = args.Value?.ToString() ?? ""; break;
                case "class": _class = args.Value?.ToString() ?? ""; break;
                case "style": _style = args.Value?.ToString() ?? ""; break;
                case "title": _title = args.Value?.ToString() ?? ""; break;
            }
            UpdateSnippets();
        }

        /// <summary>
        /// A new delegate is returned on each access, and it reads the fields only when it runs, so
        /// the preview always shows the values current at render time.
        /// </summary>
        private RenderFragment RenderBlazor => builder =>
        {
            builder.OpenComponent<SxArtboard>(0);
            builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Fill);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(b =>
            {
                b.OpenComponent<SxFileUpload>(0);
                b.AddComponentParameter(1, "Multiple", _multiple);
                b.AddComponentParameter(2, "Accept", _accept);
                b.AddComponentParameter(3, "MaximumFileCount", _maxCount);
                b.AddComponentParameter(4, "MaximumFileSize", _maxSize);
                b.AddComponentParameter(5, "Disabled", _disabled);
                b.AddComponentParameter(6, "Id", _id);
                b.AddComponentParameter(7, "Class", _class);
                b.AddComponentParameter(8, "Style", _style);
                b.AddComponentParameter(9, "Title", _title);
                b.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Stacks the three fixed scenarios vertically, each with a title, a live effect and its
        /// matching code in razor.
        /// </summary>
        private RenderFragment RenderShowcase => builder =>
        {
            builder.OpenComponent<SxStack>(0);
            builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
            builder.AddComponentParameter(2, "Gap", ControlSize.Large);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(b =>
            {
                b.OpenComponent<Workbench.Components.WorkbenchScenarioGroup>(0);
                b.AddComponentParameter(1, "Title", "默认用法");
                b.AddComponentParameter(2, "Effect", RenderDefault);
                b.AddComponentParameter(3, "Code", _defaultCode);
                b.AddComponentParameter(4, "Language", "razor");
                b.CloseComponent();

                b.OpenComponent<Workbench.Components.WorkbenchScenarioGroup>(5);
                b.AddComponentParameter(6, "Title", "多文件");
                b.AddComponentParameter(7, "Effect", RenderMultiple);
                b.AddComponentParameter(8, "Code", _multipleCode);
                b.AddComponentParameter(9, "Language", "razor");
                b.CloseComponent();

                b.OpenComponent<Workbench.Components.WorkbenchScenarioGroup>(10);
                b.AddComponentParameter(11, "Title", "拖拽");
                b.AddComponentParameter(12, "Effect", RenderDrag);
                b.AddComponentParameter(13, "Code", _dragCode);
                b.AddComponentParameter(14, "Language", "razor");
                b.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// The examples use constant values and do not follow the inspector state.
        /// </summary>
        private RenderFragment RenderDefault => builder =>
        {
            builder.OpenComponent<SxFileUpload>(0);
            builder.AddComponentParameter(1, "Accept", "image/*");
            builder.CloseComponent();
        };
        private readonly string _defaultCode = @"<SxFileUpload Accept=""image/*"" />".Trim();

        private RenderFragment RenderMultiple => builder =>
        {
            builder.OpenComponent<SxFileUpload>(0);
            builder.AddComponentParameter(1, "Multiple", true);
            builder.AddComponentParameter(2, "MaximumFileCount", 5);
            builder.CloseComponent();
        };
        private readonly string _multipleCode = @"<SxFileUpload Multiple=""true"" MaximumFileCount=""5"" />".Trim();

        private RenderFragment RenderDrag => builder =>
        {
            builder.OpenComponent<SxFileUpload>(0);
            builder.AddComponentParameter(1, "Multiple", true);
            builder.AddComponentParameter(2, "Accept", "image/*");
            builder.CloseComponent();
        };
        private readonly string _dragCode = @"<SxFileUpload Multiple=""true"" Accept=""image/*"" />".Trim();

        private void UpdateSnippets()
        {
            _htmlSnippet = "<!-- HTML preview not available for SxFileUpload -->";
            _configSnippet = "No additional config preview.";
            
            // Multiple is emitted only when true, so turning it off simply drops the attribute.
            string multipleStr = _multiple ? " Multiple=\"true\"" : "";
            string acceptStr = string.IsNullOrEmpty(_accept) ? "" : $" Accept=\"{_accept}\"";
            // The comparison uses the literal defaults, so 10 and 10485760 are left out of the
            // snippet even if the user typed them explicitly.
            string maxCountStr = _maxCount != 10 ? $" MaximumFileCount=\"{_maxCount}\"" : "";
            string maxSizeStr = _maxSize != 10485760 ? $" MaximumFileSize=\"{_maxSize}\"" : "";
            string disabledStr = _disabled ? " Disabled=\"true\"" : "";
            string idStr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
            string classStr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
            string styleStr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
            string titleStr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";
            
            // Attribute order is fixed here, regardless of the order in which the user edited the
            // options.
            _currentCode = $"<SxFileUpload{multipleStr}{acceptStr}{maxCountStr}{maxSizeStr}{disabledStr}{idStr}{classStr}{styleStr}{titleStr} />";
        }
    }
}
