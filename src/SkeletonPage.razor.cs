/*
 * Builds, without Razor markup, a gallery page for SxSkeleton: a header, then a playground that
 * gets four fixed example scenarios, a live preview, code snippets and two groups of inspector
 * properties. The private fields hold the preview's current settings; OnInitialized copies them
 * once into the inspector groups and calls UpdateSnippets so the code preview is filled before the
 * first render. Each inspector edit comes back through HandleUpdate, which writes one field and
 * regenerates _currentCode. Because the callback's receiver is this page, Blazor then re-renders
 * it, and RenderBlazor and the CurrentCode parameter read the new values in the same pass.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxSkeleton")]
public class SkeletonPage : ComponentBase
{
    /// <summary>
    /// These fields mirror SxSkeleton parameters. Their initial values must agree with the null
    /// fallbacks in HandleUpdate and with the omission rules in UpdateSnippets; for example,
    /// Rectangle is the shape left out of the generated code.
    /// </summary>
    private bool _animation = true;
    private SkeletonShape _shape = SkeletonShape.Rectangle;
    private string _width = "100%";
    private string _height = "20px";
    /// <summary>
    /// An empty string here means "not set": the prop helper drops it from the snippet, but the
    /// live preview still receives it as a parameter.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Built once in OnInitialized; HandleUpdate changes only the fields, never the Value entries
    /// stored in these items.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// Fixed texts, assigned again on every UpdateSnippets call.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    /// <summary>
    /// Regenerated from the fields after every inspector edit; the playground receives it as
    /// CurrentCode.
    /// </summary>
    private string _currentCode = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Static sample code shown beside each showcase scenario; each string must be kept in step by
    /// hand with the fragment that renders the same example.
    /// </summary>
    readonly string _defaultCode = """
<SxSkeleton Width="100%" Height="20px" />
""".Trim();
    readonly string _shapeCode = """
<SxSkeleton Shape="SkeletonShape.Circle" Width="48px" Height="48px" />
<SxSkeleton Shape="SkeletonShape.Rectangle" Width="100%" Height="20px" />
""".Trim();
    readonly string _sizeCode = """
<SxSkeleton Width="40%" Height="16px" />
<SxSkeleton Width="100%" Height="12px" />
<SxSkeleton Width="65%" Height="12px" />
""".Trim();
    /// <summary>
    /// The Razor comments inside are part of the displayed sample text only.
    /// </summary>
    readonly string _animationCode = """
@* 默认带动画 *@
<SxSkeleton Width="100%" Height="12px" />

@* 禁用动画 *@
<SxSkeleton Animation="false" Width="100%" Height="12px" />
""".Trim();

    /// <summary>
    /// Sequence numbers are literal and distinct across all fragments so the renderer's diff can
    /// match frames between renders; generating them at runtime or reusing them would break that
    /// matching.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, nameof(SxPageHeader.Title), "SxSkeleton 骨架屏");
        builder.AddComponentParameter(2, nameof(SxPageHeader.Description), "内容加载时的占位视觉元素。");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, nameof(SxSection.GutterSize), ControlSize.None);
        builder.AddComponentParameter(6, nameof(SxSection.Fill), true);
        // Child content is passed as a nested RenderFragment lambda, so builder2 and builder3
        // write into the child components' trees, not into this builder directly.
        builder.AddAttribute(7, nameof(SxSection.ChildContent), (RenderFragment)(builder2 => {
            builder2.OpenComponent<SxPageBox>(8);
            builder2.AddComponentParameter(9, nameof(SxPageBox.Fill), true);
            builder2.AddComponentParameter(10, nameof(SxPageBox.PaddingSize), ControlSize.None);
            builder2.AddComponentParameter(11, nameof(SxPageBox.EnableSafeArea), false);
            builder2.AddAttribute(12, nameof(SxPageBox.ChildContent), (RenderFragment)(builder3 => {
                builder3.OpenComponent<SxComponentPlayground>(13);
                builder3.AddComponentParameter(14, nameof(SxComponentPlayground.ComponentName), "SxSkeleton");
                // These fragments read the page fields at the time the playground renders them, so
                // the preview reflects the latest values after each re-render.
                builder3.AddComponentParameter(15, nameof(SxComponentPlayground.Showcase), RenderShowcase);
                builder3.AddComponentParameter(16, nameof(SxComponentPlayground.BlazorPreview), RenderBlazor);
                // Strings are handed over as they are at render time; the playground sees new
                // snippets only after this page re-renders.
                builder3.AddComponentParameter(17, nameof(SxComponentPlayground.HtmlPreview), _htmlSnippet);
                builder3.AddComponentParameter(18, nameof(SxComponentPlayground.ConfigPreview), _configSnippet);
                builder3.AddComponentParameter(19, nameof(SxComponentPlayground.CurrentCode), _currentCode);
                builder3.AddComponentParameter(20, nameof(SxComponentPlayground.CodeLanguage), _codeLang);
                builder3.AddComponentParameter(21, nameof(SxComponentPlayground.InspectorGroups), _inspectorGroups);
                // Using this as the callback receiver makes Blazor re-render this page after
                // HandleUpdate returns, which is what pushes the new field values into the preview
                // and the code.
                builder3.AddComponentParameter(22, nameof(SxComponentPlayground.OnPropertyUpdate), EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                builder3.CloseComponent();
            }));
            builder2.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Shape options come from Enum.GetNames and its Value is the field's ToString, so the
        // inspector works with enum member names; HandleUpdate turns them back into the enum with
        // Enum.Parse.
        _inspectorGroups = new()
        {
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "配置",
                Properties = new()
                {
                    new SxPropertyInspector.PropertyItem { Id = "animation", Label = "动画 (Animation)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _animation },
                    new SxPropertyInspector.PropertyItem { Id = "shape", Label = "形状 (Shape)", Type = SxPropertyInspector.PropertyType.Enum, Value = _shape.ToString(), Options = System.Enum.GetNames<SkeletonShape>().ToList() },
                    new SxPropertyInspector.PropertyItem { Id = "width", Label = "宽度 (Width)", Type = SxPropertyInspector.PropertyType.String, Value = _width },
                    new SxPropertyInspector.PropertyItem { Id = "height", Label = "高度 (Height)", Type = SxPropertyInspector.PropertyType.String, Value = _height }
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new()
                {
                    new SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                    new SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                    new SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                    new SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                    new SxPropertyInspector.PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };

        // Without this call _currentCode would stay empty until the first edit.
        UpdateSnippets();
    }

    /// <summary>
    /// Ids with no case, such as the read-only additionalAttributes item, change nothing but still
    /// regenerate the snippets.
    /// </summary>
    void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null value resets to true; any non-null value must be a boxed bool, otherwise the
            // cast throws InvalidCastException.
            case "animation": _animation = (bool)(args.Value ?? true); break;
            // Enum.Parse here is case-sensitive and throws ArgumentException for a name that isn't
            // a SkeletonShape member; null falls back to Rectangle.
            case "shape": _shape = System.Enum.Parse<SkeletonShape>(args.Value?.ToString() ?? "Rectangle"); break;
            // Only null falls back to the default; an empty string is stored as given, and the
            // snippet then omits Width while the preview passes an empty width.
            case "width": _width = args.Value?.ToString() ?? "100%"; break;
            case "height": _height = args.Value?.ToString() ?? "20px"; break;
            // Null clears the field, so the attribute disappears from the generated code.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// Live preview: every field is passed to SxSkeleton, including empty strings and default
    /// values that UpdateSnippets leaves out.
    /// </summary>
    RenderFragment RenderBlazor => builder => {
        builder.OpenComponent<SxArtboard>(23);
        builder.AddComponentParameter(24, nameof(SxArtboard.ContentMode), ArtboardContentMode.Center);
        builder.AddAttribute(25, nameof(SxArtboard.ChildContent), (RenderFragment)(builder2 => {
            builder2.OpenElement(26, "div");
            builder2.AddAttribute(27, "class", "sx-skeleton-preview");
            builder2.OpenComponent<SxSkeleton>(29);
            builder2.AddComponentParameter(30, nameof(SxSkeleton.Animation), _animation);
            builder2.AddComponentParameter(31, nameof(SxSkeleton.Shape), _shape);
            builder2.AddComponentParameter(32, nameof(SxSkeleton.Width), _width);
            builder2.AddComponentParameter(33, nameof(SxSkeleton.Height), _height);
            builder2.AddComponentParameter(34, nameof(SxSkeleton.Id), _id);
            builder2.AddComponentParameter(35, nameof(SxSkeleton.Class), _class);
            builder2.AddComponentParameter(36, nameof(SxSkeleton.Style), _style);
            builder2.AddComponentParameter(37, nameof(SxSkeleton.Title), _title);
            builder2.CloseComponent();
            builder2.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Stacks four scenario groups vertically; each pairs a fixed fragment with its matching sample
    /// string and language.
    /// </summary>
    RenderFragment RenderShowcase => builder => {
        builder.OpenComponent<SxStack>(38);
        builder.AddComponentParameter(39, nameof(SxStack.Orientation), StackOrientation.Vertical);
        builder.AddComponentParameter(40, nameof(SxStack.Gap), ControlSize.Large);
        builder.AddAttribute(41, nameof(SxStack.ChildContent), (RenderFragment)(builder2 => {
            builder2.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(42);
            builder2.AddComponentParameter(43, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Title), "默认用法");
            // The Effect parameter is named by a string literal, not nameof, so renaming that
            // parameter on WorkbenchScenarioGroup would only fail at runtime.
            builder2.AddComponentParameter(44, "Effect", RenderDefault);
            builder2.AddComponentParameter(45, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Code), _defaultCode);
            builder2.AddComponentParameter(46, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Language), "razor");
            builder2.CloseComponent();

            // Whitespace markup between groups, kept as it would be emitted from a Razor template.
            builder2.AddMarkupContent(47, "\n            ");

            builder2.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(48);
            builder2.AddComponentParameter(49, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Title), "形状");
            builder2.AddComponentParameter(50, "Effect", RenderShape);
            builder2.AddComponentParameter(51, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Code), _shapeCode);
            builder2.AddComponentParameter(52, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Language), "razor");
            builder2.CloseComponent();

            builder2.AddMarkupContent(53, "\n            ");

            builder2.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(54);
            builder2.AddComponentParameter(55, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Title), "尺寸");
            builder2.AddComponentParameter(56, "Effect", RenderSize);
            builder2.AddComponentParameter(57, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Code), _sizeCode);
            builder2.AddComponentParameter(58, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Language), "razor");
            builder2.CloseComponent();

            builder2.AddMarkupContent(59, "\n            ");

            builder2.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(60);
            builder2.AddComponentParameter(61, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Title), "动画");
            builder2.AddComponentParameter(62, "Effect", RenderAnimation);
            builder2.AddComponentParameter(63, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Code), _animationCode);
            builder2.AddComponentParameter(64, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Language), "razor");
            builder2.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Renders the same markup as _defaultCode inside a preview wrapper div.
    /// </summary>
    RenderFragment RenderDefault => builder => {
        builder.OpenElement(65, "div");
        builder.AddAttribute(66, "class", "sx-skeleton-preview");
        builder.OpenComponent<SxSkeleton>(68);
        builder.AddComponentParameter(69, nameof(SxSkeleton.Width), "100%");
        builder.AddComponentParameter(70, nameof(SxSkeleton.Height), "20px");
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Renders _shapeCode's two skeletons inside card, row and lines divs: a 48px circle beside a
    /// full-width 20px bar.
    /// </summary>
    RenderFragment RenderShape => builder => {
        builder.OpenElement(71, "div");
        builder.AddAttribute(72, "class", "sx-skeleton-card");
        builder.OpenElement(74, "div");
        builder.AddAttribute(75, "class", "sx-skeleton-row");
        builder.OpenComponent<SxSkeleton>(77);
        builder.AddComponentParameter(78, nameof(SxSkeleton.Shape), SkeletonShape.Circle);
        builder.AddComponentParameter(79, nameof(SxSkeleton.Width), "48px");
        builder.AddComponentParameter(80, nameof(SxSkeleton.Height), "48px");
        builder.CloseComponent();
        builder.AddMarkupContent(81, "\n                ");
        builder.OpenElement(82, "div");
        builder.AddAttribute(83, "class", "sx-skeleton-lines");
        builder.OpenComponent<SxSkeleton>(85);
        builder.AddComponentParameter(86, nameof(SxSkeleton.Shape), SkeletonShape.Rectangle);
        builder.AddComponentParameter(87, nameof(SxSkeleton.Width), "100%");
        builder.AddComponentParameter(88, nameof(SxSkeleton.Height), "20px");
        builder.CloseComponent();
        // Closes lines, row and card in that order; every OpenElement needs a matching
        // CloseElement in reverse order or the tree is malformed.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    };

    /// <summary>
    /// Three bars stacked in one block, 40%, 100% and 65% wide, matching _sizeCode.
    /// </summary>
    RenderFragment RenderSize => builder => {
        builder.OpenElement(89, "div");
        builder.AddAttribute(90, "class", "sx-skeleton-card");
        builder.OpenElement(92, "div");
        builder.AddAttribute(93, "class", "sx-skeleton-block");
        builder.OpenComponent<SxSkeleton>(95);
        builder.AddComponentParameter(96, nameof(SxSkeleton.Width), "40%");
        builder.AddComponentParameter(97, nameof(SxSkeleton.Height), "16px");
        builder.CloseComponent();
        builder.AddMarkupContent(98, "\n                ");
        builder.OpenComponent<SxSkeleton>(99);
        builder.AddComponentParameter(100, nameof(SxSkeleton.Width), "100%");
        builder.AddComponentParameter(101, nameof(SxSkeleton.Height), "12px");
        builder.CloseComponent();
        builder.AddMarkupContent(102, "\n                ");
        builder.OpenComponent<SxSkeleton>(103);
        builder.AddComponentParameter(104, nameof(SxSkeleton.Width), "65%");
        builder.AddComponentParameter(105, nameof(SxSkeleton.Height), "12px");
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
    };

    /// <summary>
    /// Two identical 12px bars; the second sets Animation to false, so only the first is animated,
    /// as in _animationCode.
    /// </summary>
    RenderFragment RenderAnimation => builder => {
        builder.OpenElement(106, "div");
        builder.AddAttribute(107, "class", "sx-skeleton-card");
        builder.OpenElement(109, "div");
        builder.AddAttribute(110, "class", "sx-skeleton-block");
        builder.OpenComponent<SxSkeleton>(112);
        builder.AddComponentParameter(113, nameof(SxSkeleton.Width), "100%");
        builder.AddComponentParameter(114, nameof(SxSkeleton.Height), "12px");
        builder.CloseComponent();
        builder.AddMarkupContent(115, "\n                ");
        builder.OpenComponent<SxSkeleton>(116);
        builder.AddComponentParameter(117, nameof(SxSkeleton.Animation), false);
        builder.AddComponentParameter(118, nameof(SxSkeleton.Width), "100%");
        builder.AddComponentParameter(119, nameof(SxSkeleton.Height), "12px");
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
    };

    /// <summary>
    /// Rebuilds the snippets from the current fields; it must run after any field change for the
    /// code preview to match the live preview.
    /// </summary>
    void UpdateSnippets()
    {
        // HTML and config previews are constant texts for this component.
        _htmlSnippet = @"<!-- HTML preview not available for SxSkeleton -->";
        _configSnippet = "No additional config preview.";

        // Returns a leading-space attribute, or nothing when the value is null or empty; for
        // example, prop("Width", "50%") yields Width="50%" preceded by a space.
        string prop(string name, string val) => string.IsNullOrEmpty(val) ? "" : $" {name}=\"{val}\"";

        // Animation is written only when false and Shape only when not Rectangle; Width and Height
        // appear whenever non-empty, even at their defaults. With Animation off, Shape Circle and
        // both sizes at 48px, this yields <SxSkeleton Animation="false"
        // Shape="SkeletonShape.Circle" Width="48px" Height="48px" />; the shape is printed qualified
        // with the enum type name.
        _currentCode = $@"<SxSkeleton"
            + (!_animation ? " Animation=\"false\"" : "")
            + (_shape != SkeletonShape.Rectangle ? $" Shape=\"SkeletonShape.{_shape}\"" : "")
            + prop("Width", _width)
            + prop("Height", _height)
            + prop("Id", _id)
            + prop("Class", _class)
            + prop("Style", _style)
            + prop("Title", _title)
            + " />";
    }
}
