/*
 * Runs the SxAnimate gallery page: a fixed default scenario, plus a live preview whose animation,
 * timing, card text and base attributes come from private fields. OnInitialized seeds the property
 * panel from those fields and builds the first snippet. The playground then reports each edit to
 * HandleUpdate, which writes the matching field and regenerates the markup text through
 * UpdateSnippets. The preview fragments read the fields when they run, and the callback re-renders
 * this page afterwards, so the preview and the code snippet both show the latest edit. The
 * showcase scenario is static and ignores all edits.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;
using System.Collections.Generic;
using System.Linq;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxAnimate")]
public class AnimatePage : ComponentBase
{
    /// <summary>
    /// Preview state edited through the inspector. Each field feeds both RenderBlazor and
    /// UpdateSnippets, and its initial value also seeds the matching inspector item.
    /// </summary>
    private AnimationType _animation = AnimationType.Fade;
    private int _duration = 400;
    private int _delay = 0;
    private string _content = "动画内容";
    /// <summary>
    /// An empty string means the attribute is left out of the generated snippet, although
    /// RenderBlazor still passes the empty value to the component.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    /// <summary>
    /// Stays an empty list until OnInitialized fills it.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    private string _codeLang = "razor";

    /// <summary>
    /// UpdateSnippets recomputes these, and BuildRenderTree passes their current values to the
    /// playground on every render.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";

    /// <summary>
    /// Code shown beside the fixed scenario. It mirrors the tree that RenderDefault builds, so the
    /// two must be edited together.
    /// </summary>
    private readonly string _defaultCode = """
<SxAnimate Animation="AnimationType.Fade">
    <SxCard>
        <SxTypography Variant="TypographyVariant.Body">内容</SxTypography>
    </SxCard>
</SxAnimate>
""".Trim();

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Blazor's diffing matches frames between renders by these sequence numbers, so each call
        // site keeps a constant number rather than a computed one.
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxAnimate (动画控制器)");
        __builder.AddComponentParameter(2, "Description", "用于控制入场动画的轻量组件。");
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\n\n");
        __builder.OpenComponent<SxSection>(4);
        __builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(6, "Fill", true);
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(8);
            section.AddComponentParameter(9, "Fill", true);
            section.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(11, "EnableSafeArea", false);
            section.AddAttribute(12, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(13);
                box.AddComponentParameter(14, "ComponentName", "SxAnimate");
                // Each read of a fragment property creates a new delegate, and that delegate reads
                // the fields only when the playground invokes it.
                box.AddComponentParameter(15, "Showcase", RenderShowcase);
                box.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(19, "CurrentCode", _currentCode);
                box.AddComponentParameter(20, "CodeLanguage", _codeLang);
                box.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // The callback is bound to this component, so Blazor re-renders this page after
                // HandleUpdate returns, and the playground then receives the new _currentCode.
                box.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Each Id here must equal a case label in HandleUpdate. Each Value is taken from its field
        // at this point, before any edit.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                // The animation options are the enum's member names, which is exactly what
                // HandleUpdate parses back with Enum.Parse.
                Title = "动画配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "content", Label = "内容 (Content)", Type = SxPropertyInspector.PropertyType.Text, Value = _content },
                    new() { Id = "animation", Label = "动画类型 (Animation)", Type = SxPropertyInspector.PropertyType.Enum, Value = _animation.ToString(), Options = System.Enum.GetNames(typeof(AnimationType)).ToList() },
                    new() { Id = "duration", Label = "持续时间 (Duration)", Type = SxPropertyInspector.PropertyType.Number, Value = _duration },
                    new() { Id = "delay", Label = "延迟 (Delay)", Type = SxPropertyInspector.PropertyType.Number, Value = _delay }
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _id },
                    new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class },
                    new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style },
                    new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title },
                    new() { Id = "tabIndex", Label = "TabIndex", Type = SxPropertyInspector.PropertyType.Text, Value = "Not implemented", IsReadOnly = true, Hint = "TabIndex is not used on SxAnimate." },
                    new() { Id = "accessKey", Label = "AccessKey", Type = SxPropertyInspector.PropertyType.Text, Value = "Not implemented", IsReadOnly = true, Hint = "AccessKey is not used on SxAnimate." },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };

        // Builds the first snippet before the first render. Without this call, CurrentCode would
        // stay empty until the first edit.
        UpdateSnippets();
    }

    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // Unknown ids, including the read-only tabIndex, accessKey and additionalAttributes rows,
        // match no case: they leave the state unchanged but still regenerate the snippet.
        switch (args.Id)
        {
            case "content":
                // A null value gives empty card text.
                _content = args.Value?.ToString() ?? "";
                break;
            case "animation":
                // A null value falls back to Fade. A name that is not in AnimationType makes
                // Enum.Parse throw, so the options list must hold only enum names.
                _animation = System.Enum.Parse<AnimationType>(args.Value?.ToString() ?? "Fade");
                break;
            case "duration":
                // Convert.ToInt32 turns null into 0, rounds a double such as 250.6 to 251, and
                // throws on non-numeric text.
                _duration = System.Convert.ToInt32(args.Value);
                break;
            case "delay":
                _delay = System.Convert.ToInt32(args.Value);
                break;
            case "id":
                // A null or empty value removes the Id attribute from the snippet. The same holds
                // for class, style and title below.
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

        UpdateSnippets();
    }

    /// <summary>
    /// Every inspector-driven field is passed to SxAnimate here, including empty Id, Class, Style
    /// and Title strings that the snippet omits.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(0);
        __builder.AddAttribute(1, "ContentMode", ArtboardContentMode.Fit);
        __builder.AddAttribute(2, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenComponent<SxAnimate>(3);
            artboard.AddAttribute(4, "Animation", _animation);
            artboard.AddAttribute(5, "Duration", _duration);
            artboard.AddAttribute(6, "Delay", _delay);
            artboard.AddAttribute(7, "Id", _id);
            artboard.AddAttribute(8, "Class", _class);
            artboard.AddAttribute(9, "Style", _style);
            artboard.AddAttribute(10, "Title", _title);
            artboard.AddAttribute(11, "ChildContent", (RenderFragment)(animate =>
            {
                animate.OpenComponent<SxCard>(12);
                animate.AddAttribute(13, "Class", "sx-animate-demo-card");
                animate.AddAttribute(14, "ChildContent", (RenderFragment)(card =>
                {
                    card.OpenComponent<SxTypography>(15);
                    card.AddAttribute(16, "Variant", TypographyVariant.Body);
                    // AddContent with a string emits a text frame, so any markup in _content is
                    // shown as text rather than parsed.
                    card.AddAttribute(17, "ChildContent", (RenderFragment)(typography =>
                    {
                        typography.AddContent(18, _content);
                    }));
                    card.CloseComponent();
                }));
                animate.CloseComponent();
            }));
            artboard.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Lists the single fixed scenario. Its Effect and Code come from RenderDefault and
    /// _defaultCode, and neither of them reads the inspector fields.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(23);
        __builder.AddComponentParameter(24, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(25, "Gap", ControlSize.Small);
        __builder.AddAttribute(26, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(27);
            stack.AddComponentParameter(28, "Title", "默认用法");
            stack.AddComponentParameter(29, "Effect", RenderDefault);
            stack.AddComponentParameter(30, "Code", _defaultCode);
            stack.AddComponentParameter(31, "Language", "razor");
            stack.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Uses the literal Fade and fixed markup text instead of fields, so it stays identical to
    /// _defaultCode whatever the inspector holds.
    /// </summary>
    private RenderFragment RenderDefault => __builder =>
    {
        __builder.OpenComponent<SxAnimate>(32);
        __builder.AddComponentParameter(33, "Animation", AnimationType.Fade);
        __builder.AddAttribute(34, "ChildContent", (RenderFragment)(animate =>
        {
            animate.OpenComponent<SxCard>(35);
            animate.AddComponentParameter(36, "Class", "sx-animate-demo-card");
            animate.AddAttribute(37, "ChildContent", (RenderFragment)(card =>
            {
                card.OpenComponent<SxTypography>(38);
                card.AddComponentParameter(39, "Variant", TypographyVariant.Body);
                card.AddAttribute(40, "ChildContent", (RenderFragment)(typography =>
                {
                    typography.AddMarkupContent(41, "内容");
                }));
                card.CloseComponent();
            }));
            animate.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    private void UpdateSnippets()
    {
        // HtmlPreview is always empty and ConfigPreview is always a fixed notice, so only
        // _currentCode depends on state.
        _htmlSnippet = "";
        _configSnippet = "No additional config preview.";

        // Animation and Duration are always written. With the defaults they give
        // Animation="AnimationType.Fade" Duration="400".
        var animAttr = $" Animation=\"AnimationType.{_animation}\"";
        var durAttr = $" Duration=\"{_duration}\"";
        // Delay appears only when positive: 0 gives nothing, while 150 gives Delay="150". Empty
        // Id, Class, Style and Title are omitted the same way, and each fragment carries its own
        // leading space so that the pieces join cleanly.
        var delayAttr = _delay > 0 ? $" Delay=\"{_delay}\"" : "";
        var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // The closing quotes sit at column 0, so the raw literal keeps the four- and eight-space
        // indentation of the inner lines. With the defaults, the first line reads <SxAnimate
        // Animation="AnimationType.Fade" Duration="400">.
        _currentCode = $"""
<SxAnimate{animAttr}{durAttr}{delayAttr}{idAttr}{classAttr}{styleAttr}{titleAttr}>
    <SxCard>
        <SxTypography Variant="TypographyVariant.Body">{_content}</SxTypography>
    </SxCard>
</SxAnimate>
""";
    }
}
