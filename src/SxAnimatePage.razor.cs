/*
 * Renders a demo page for an entrance-animation wrapper: a header, then a playground that shows a
 * live preview, generated code and fixed scenario samples. The page keeps the editable state in
 * private fields. OnInitialized builds the inspector groups from those fields and produces the
 * first snippets. Each inspector edit arrives in HandleUpdate, which changes one field and
 * rebuilds the snippets; the page then renders again and passes the new strings and fragments to
 * the playground. The render tree is built by hand, so every element carries a literal sequence
 * number.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;
/// <summary>
/// The page is served at this route. BuildRenderTree is written by hand rather than from markup, so
/// the sequence numbers below must stay constant from one render to the next for Blazor's diffing
/// to match frames correctly.
/// </summary>
[Route("/components/SxAnimate")]
public class SxAnimatePage : ComponentBase
{
    /// <summary>
    /// Fade is the starting animation, and HandleUpdate also falls back to it when a null value
    /// arrives for the animation property.
    /// </summary>
    private BrinoRex.Blazor.Components.AnimationType _animation = BrinoRex.Blazor.Components.AnimationType.Fade;
    /// <summary>
    /// UpdateSnippets always writes _duration into the generated code. It writes _delay only when
    /// it is above zero, so the default of 0 leaves Delay out.
    /// </summary>
    private int _duration = 400;
    private string _content = "动画内容";
    private int _delay = 0;
    /// <summary>
    /// These four basic attributes start empty. UpdateSnippets treats null or empty as absent, but
    /// RenderBlazor still passes them to the live preview as they are.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Stays an empty list until OnInitialized replaces it with the two property groups.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// No shown code changes this, so it stays "razor", which matches the Blazor-flavoured markup
    /// that UpdateSnippets writes into _currentCode.
    /// </summary>
    private string _codeLang = "razor";
    /// <summary>
    /// BuildRenderTree only reads these three strings. UpdateSnippets must run after every state
    /// change, or the playground keeps showing the previous code.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";

    /// <summary>
    /// The doubled quotes in a verbatim string each produce one quote character. Trim drops the
    /// leading newline, so the sample starts at its opening tag.
    /// </summary>
    private readonly string _blazorBasicCode = @"
<SxAnimate Animation=""AnimationType.Fade"">
    <SxCard>
        <SxTypography Variant=""TypographyVariant.Body"">内容</SxTypography>
    </SxCard>
</SxAnimate>".Trim();

    /// <summary>
    /// Each Blazor sample has a matching live effect in a RenderBlazor*Effect fragment with the
    /// same settings. Here that is Slide, 600 and 120, so changing one means changing the other to
    /// keep them in step.
    /// </summary>
    private readonly string _blazorStateCode = @"
<SxAnimate Animation=""AnimationType.Slide"" Duration=""600"" Delay=""120"">
    <SxCard>
        <SxTypography Variant=""TypographyVariant.Body"">延迟出现</SxTypography>
    </SxCard>
</SxAnimate>".Trim();

    private readonly string _blazorAdvancedCode = @"
<SxAnimate Animation=""AnimationType.Zoom"" Duration=""500"">
    <SxCard>
        <SxTypography Variant=""TypographyVariant.Body"">缩放进入</SxTypography>
    </SxCard>
</SxAnimate>".Trim();

    /// <summary>
    /// The HTML samples do double duty. They are displayed as code, and the RenderHtml*Effect
    /// fragments cast them to MarkupString and emit them as raw markup.
    /// </summary>
    private readonly string _htmlBasicCode = @"
<sx-animate animation=""fade"">
  <div>内容</div>
</sx-animate>".Trim();

    private readonly string _htmlStateCode = @"
<sx-animate animation=""slide"" duration=""600"" delay=""120"">
  <div>延迟出现</div>
</sx-animate>".Trim();

    private readonly string _htmlAdvancedCode = @"
<sx-animate animation=""zoom"" duration=""500"">
  <div>缩放进入</div>
</sx-animate>".Trim();

    /// <summary>
    /// Builds two stacked sections on every render: a header with the title and description, and a
    /// filling section that hosts the playground with the current state.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The header section uses a neutral background variable and no gutter, and a padded page
        // box inside holds the two typography blocks.
        builder.OpenComponent(0, typeof(BrinoRex.Blazor.Components.SxSection));
        builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        builder.AddComponentParameter(2, "GutterSize", BrinoRex.Blazor.Components.ControlSize.None);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent(4, typeof(BrinoRex.Blazor.Components.SxPageBox));
            section.AddComponentParameter(5, "PaddingSize", BrinoRex.Blazor.Components.ControlSize.Xs);
            section.AddAttribute(6, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent(7, typeof(BrinoRex.Blazor.Components.SxTypography));
                box.AddComponentParameter(8, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Title);
                box.AddAttribute(9, "ChildContent", (RenderFragment)(text =>
                {
                    text.AddMarkupContent(10, "SxAnimate (动画控制器)");
                }));
                box.CloseComponent();

                box.OpenComponent(12, typeof(BrinoRex.Blazor.Components.SxTypography));
                box.AddComponentParameter(13, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body);
                box.AddAttribute(14, "ChildContent", (RenderFragment)(text =>
                {
                    text.AddMarkupContent(15, "用于控制入场动画的轻量组件。");
                }));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();

        // Fill is set on both the section and the box so the playground can take the remaining
        // height. Safe-area padding is turned off here.
        builder.OpenComponent(17, typeof(BrinoRex.Blazor.Components.SxSection));
        builder.AddComponentParameter(18, "GutterSize", BrinoRex.Blazor.Components.ControlSize.None);
        builder.AddComponentParameter(19, "Fill", true);
        builder.AddAttribute(20, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent(21, typeof(BrinoRex.Blazor.Components.SxPageBox));
            section.AddComponentParameter(22, "Fill", true);
            section.AddComponentParameter(23, "PaddingSize", BrinoRex.Blazor.Components.ControlSize.None);
            section.AddComponentParameter(24, "EnableSafeArea", false);
            section.AddAttribute(25, "ChildContent", (RenderFragment)(box =>
            {
                // The preview and showcase fragments are read from properties that build a new
                // delegate each time. The delegates read the fields only when invoked, so they
                // always render the state current at that moment.
                box.OpenComponent(26, typeof(BrinoRex.App.Components.SxComponentPlayground));
                box.AddComponentParameter(27, "ComponentName", "SxAnimate");
                box.AddComponentParameter(28, "Showcase", RenderShowcase);
                box.AddComponentParameter(29, "BlazorPreview", RenderBlazor);
                // These strings are passed by value at render time, so they reflect whatever the
                // last UpdateSnippets call produced.
                box.AddComponentParameter(30, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(31, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(32, "CurrentCode", _currentCode);
                box.AddComponentParameter(33, "CodeLanguage", _codeLang);
                box.AddComponentParameter(34, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this page as receiver makes ComponentBase re-render
                // the page after HandleUpdate returns. That re-render is what pushes the new
                // snippets and preview down to the playground.
                box.AddComponentParameter(35, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds the inspector model and then the snippets, so the first render already has code to
    /// show.
    /// </summary>
    protected override void OnInitialized()
    {
        // The second group ends with three read-only items. HandleUpdate has no case for their
        // ids, so they only describe properties that the inspector does not edit.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                // Item ids are the keys HandleUpdate switches on, so renaming one here needs the
                // same change there. The animation options come from Enum.GetNames, so every
                // choice is a name that Enum.Parse can turn back into an AnimationType. Each
                // item's Value is read from the fields once, at this point.
                Title = "动画配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "content", Label = "内容 (Content)", Type = SxPropertyInspector.PropertyType.String, Value = _content },
                    new() { Id = "animation", Label = "动画类型 (Animation)", Type = SxPropertyInspector.PropertyType.Dropdown, Value = _animation.ToString(), Options = System.Enum.GetNames<BrinoRex.Blazor.Components.AnimationType>().ToList() },
                    new() { Id = "duration", Label = "持续时间 (Duration)", Type = SxPropertyInspector.PropertyType.Number, Value = _duration },
                    new() { Id = "delay", Label = "延迟 (Delay)", Type = SxPropertyInspector.PropertyType.Number, Value = _delay }
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                    new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                    new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                    new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                    new() { Id = "tabIndex", Label = "TabIndex", Type = SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true, Hint = "TabIndex is not used on SxAnimate." },
                    new() { Id = "accessKey", Label = "AccessKey", Type = SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true, Hint = "AccessKey is not used on SxAnimate." },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };
        // Without this call the snippet fields would still be empty on first render, and the
        // playground would show no code until the first edit.
        UpdateSnippets();
    }

    /// <summary>
    /// Applies one inspector edit to the matching field, then rebuilds the snippets. The re-render
    /// that follows comes from the EventCallback, not from this method.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // Any id not listed here falls through without changing state, including the read-only
        // ids. The snippets are still rebuilt afterwards.
        switch (args.Id)
        {
            // A null value becomes an empty string, which UpdateSnippets later treats as absent.
            case "content": _content = args.Value?.ToString() ?? ""; break;
            // Enum.Parse is case-sensitive here and throws ArgumentException for a name that
            // AnimationType does not define. A null value parses as Fade.
            case "animation": _animation = System.Enum.Parse<BrinoRex.Blazor.Components.AnimationType>(args.Value?.ToString() ?? "Fade"); break;
            // Convert.ToInt32 turns null into 0 and parses numeric strings, throwing
            // FormatException otherwise. Doubles are rounded to the nearest even integer, so 2.5
            // becomes 2. No range check is made, so negative values are kept.
            case "duration": _duration = Convert.ToInt32(args.Value); break;
            // A negative delay is stored and still reaches the live preview. UpdateSnippets leaves
            // it out of the code, because it only writes Delay when the value is above zero.
            case "delay": _delay = Convert.ToInt32(args.Value); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // This runs for every id, known or not, so the snippets always match the fields after an
        // edit.
        UpdateSnippets();
    }

    /// <summary>
    /// Builds the live preview from the current fields. All seven parameters are always passed,
    /// even empty strings, and the card keeps the same demo class as the scenario effects.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent(0, typeof(BrinoRex.Blazor.Components.SxAnimate));
        builder.AddAttribute(1, "Animation", _animation);
        builder.AddAttribute(2, "Duration", _duration);
        builder.AddAttribute(3, "Delay", _delay);
        builder.AddAttribute(4, "Id", _id);
        builder.AddAttribute(5, "Class", _class);
        builder.AddAttribute(6, "Style", _style);
        builder.AddAttribute(7, "Title", _title);
        builder.AddAttribute(8, "ChildContent", (RenderFragment)(b =>
        {
            b.OpenComponent(9, typeof(BrinoRex.Blazor.Components.SxCard));
            b.AddAttribute(10, "Class", "sx-animate-demo-card");
            b.AddAttribute(11, "ChildContent", (RenderFragment)(b2 =>
            {
                b2.OpenComponent(12, typeof(BrinoRex.Blazor.Components.SxTypography));
                b2.AddAttribute(13, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body);
                b2.AddAttribute(14, "ChildContent", (RenderFragment)(text => text.AddContent(0, _content)));
                b2.CloseComponent();
            }));
            b.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Builds two tabs, Blazor and HTML. Each tab holds three scenario groups that pair a rendered
    /// effect with its code sample and language. Sequence numbers continue from 36 so they do not
    /// collide with the outer tree's numbers.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent(36, typeof(BrinoRex.Blazor.Components.SxStack));
        builder.AddComponentParameter(37, "Orientation", BrinoRex.Blazor.Components.StackOrientation.Vertical);
        builder.AddComponentParameter(38, "Gap", BrinoRex.Blazor.Components.ControlSize.Md);
        builder.AddAttribute(39, "ChildContent", (RenderFragment)(groups =>
        {
            // The tab panels are told apart by their Id values, "blazor-group" and "html-group",
            // with ContentPadding giving vertical spacing only.
            groups.OpenComponent(40, typeof(BrinoRex.Blazor.Components.SxTabs));
            groups.AddComponentParameter(41, "Appearance", BrinoRex.Blazor.Components.TabsAppearance.Standard);
            groups.AddAttribute(42, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent(43, typeof(BrinoRex.Blazor.Components.SxTabPanel));
                content.AddComponentParameter(44, "Id", "blazor-group");
                content.AddComponentParameter(45, "Label", "Blazor");
                content.AddComponentParameter(46, "ContentPadding", "var(--sx-spacing-md) 0");
                content.AddAttribute(47, "ChildContent", (RenderFragment)(panelContent =>
                {
                    panelContent.OpenComponent(48, typeof(BrinoRex.Blazor.Components.SxStack));
                    panelContent.AddComponentParameter(49, "Orientation", BrinoRex.Blazor.Components.StackOrientation.Vertical);
                    panelContent.AddComponentParameter(50, "Gap", BrinoRex.Blazor.Components.ControlSize.Sm);
                    panelContent.AddComponentParameter(51, "HorizontalAlignment", BrinoRex.Blazor.Components.HorizontalAlignment.Stretch);
                    panelContent.AddAttribute(52, "ChildContent", (RenderFragment)(stackContent =>
                    {
                        // Each scenario group gets a title, an effect fragment, the matching code
                        // string and a language tag for display. Order is basic, then state, then
                        // advanced.
                        stackContent.OpenComponent(53, typeof(WorkbenchScenarioGroup));
                        stackContent.AddComponentParameter(54, "Title", "基础使用场景");
                        stackContent.AddComponentParameter(55, "Effect", RenderBlazorBasicEffect);
                        stackContent.AddComponentParameter(56, "Code", _blazorBasicCode);
                        stackContent.AddComponentParameter(57, "Language", "razor");
                        stackContent.CloseComponent();
                        
                        stackContent.OpenComponent(59, typeof(WorkbenchScenarioGroup));
                        stackContent.AddComponentParameter(60, "Title", "状态与异常场景");
                        stackContent.AddComponentParameter(61, "Effect", RenderBlazorStateEffect);
                        stackContent.AddComponentParameter(62, "Code", _blazorStateCode);
                        stackContent.AddComponentParameter(63, "Language", "razor");
                        stackContent.CloseComponent();

                        stackContent.OpenComponent(65, typeof(WorkbenchScenarioGroup));
                        stackContent.AddComponentParameter(66, "Title", "组合与高级场景");
                        stackContent.AddComponentParameter(67, "Effect", RenderBlazorAdvancedEffect);
                        stackContent.AddComponentParameter(68, "Code", _blazorAdvancedCode);
                        stackContent.AddComponentParameter(69, "Language", "razor");
                        stackContent.CloseComponent();
                    }));
                    panelContent.CloseComponent();
                }));
                content.CloseComponent();

                // The HTML tab repeats the Blazor tab's layout but uses the html samples, whose
                // effects are raw markup rather than components.
                content.OpenComponent(71, typeof(BrinoRex.Blazor.Components.SxTabPanel));
                content.AddComponentParameter(72, "Id", "html-group");
                content.AddComponentParameter(73, "Label", "HTML");
                content.AddComponentParameter(74, "ContentPadding", "var(--sx-spacing-md) 0");
                content.AddAttribute(75, "ChildContent", (RenderFragment)(panelContent =>
                {
                    panelContent.OpenComponent(76, typeof(BrinoRex.Blazor.Components.SxStack));
                    panelContent.AddComponentParameter(77, "Orientation", BrinoRex.Blazor.Components.StackOrientation.Vertical);
                    panelContent.AddComponentParameter(78, "Gap", BrinoRex.Blazor.Components.ControlSize.Sm);
                    panelContent.AddComponentParameter(79, "HorizontalAlignment", BrinoRex.Blazor.Components.HorizontalAlignment.Stretch);
                    panelContent.AddAttribute(80, "ChildContent", (RenderFragment)(stackContent =>
                    {
                        stackContent.OpenComponent(81, typeof(WorkbenchScenarioGroup));
                        stackContent.AddComponentParameter(82, "Title", "基础使用场景");
                        stackContent.AddComponentParameter(83, "Effect", RenderHtmlBasicEffect);
                        stackContent.AddComponentParameter(84, "Code", _htmlBasicCode);
                        stackContent.AddComponentParameter(85, "Language", "html");
                        stackContent.CloseComponent();
                        
                        stackContent.OpenComponent(87, typeof(WorkbenchScenarioGroup));
                        stackContent.AddComponentParameter(88, "Title", "状态与异常场景");
                        stackContent.AddComponentParameter(89, "Effect", RenderHtmlStateEffect);
                        stackContent.AddComponentParameter(90, "Code", _htmlStateCode);
                        stackContent.AddComponentParameter(91, "Language", "html");
                        stackContent.CloseComponent();

                        stackContent.OpenComponent(93, typeof(WorkbenchScenarioGroup));
                        stackContent.AddComponentParameter(94, "Title", "组合与高级场景");
                        stackContent.AddComponentParameter(95, "Effect", RenderHtmlAdvancedEffect);
                        stackContent.AddComponentParameter(96, "Code", _htmlAdvancedCode);
                        stackContent.AddComponentParameter(97, "Language", "html");
                        stackContent.CloseComponent();
                    }));
                    panelContent.CloseComponent();
                }));
                content.CloseComponent();
            }));
            groups.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// The scenario effects are fixed and never read page state, so edits in the inspector leave
    /// them unchanged. This one matches _blazorBasicCode: Fade with default duration and the text
    /// inside.
    /// </summary>
    private RenderFragment RenderBlazorBasicEffect => builder =>
    {
        builder.OpenComponent(98, typeof(BrinoRex.Blazor.Components.SxAnimate));
        builder.AddComponentParameter(99, "Animation", BrinoRex.Blazor.Components.AnimationType.Fade);
        builder.AddAttribute(100, "ChildContent", (RenderFragment)(b =>
        {
            b.OpenComponent(101, typeof(BrinoRex.Blazor.Components.SxCard));
            b.AddComponentParameter(102, "Class", "sx-animate-demo-card");
            b.AddAttribute(103, "ChildContent", (RenderFragment)(b2 =>
            {
                b2.OpenComponent(104, typeof(BrinoRex.Blazor.Components.SxTypography));
                b2.AddComponentParameter(105, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body);
                b2.AddAttribute(106, "ChildContent", (RenderFragment)(b3 =>
                {
                    b3.AddContent(107, "内容");
                }));
                b2.CloseComponent();
            }));
            b.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Matches _blazorStateCode: Slide with Duration 600 and Delay 120.
    /// </summary>
    private RenderFragment RenderBlazorStateEffect => builder =>
    {
        builder.OpenComponent(108, typeof(BrinoRex.Blazor.Components.SxAnimate));
        builder.AddComponentParameter(109, "Animation", BrinoRex.Blazor.Components.AnimationType.Slide);
        builder.AddComponentParameter(110, "Duration", 600);
        builder.AddComponentParameter(111, "Delay", 120);
        builder.AddAttribute(112, "ChildContent", (RenderFragment)(b =>
        {
            b.OpenComponent(113, typeof(BrinoRex.Blazor.Components.SxCard));
            b.AddComponentParameter(114, "Class", "sx-animate-demo-card");
            b.AddAttribute(115, "ChildContent", (RenderFragment)(b2 =>
            {
                b2.OpenComponent(116, typeof(BrinoRex.Blazor.Components.SxTypography));
                b2.AddComponentParameter(117, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body);
                b2.AddAttribute(118, "ChildContent", (RenderFragment)(b3 =>
                {
                    b3.AddContent(119, "延迟出现");
                }));
                b2.CloseComponent();
            }));
            b.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Matches _blazorAdvancedCode: Zoom with Duration 500 and no delay.
    /// </summary>
    private RenderFragment RenderBlazorAdvancedEffect => builder =>
    {
        builder.OpenComponent(120, typeof(BrinoRex.Blazor.Components.SxAnimate));
        builder.AddComponentParameter(121, "Animation", BrinoRex.Blazor.Components.AnimationType.Zoom);
        builder.AddComponentParameter(122, "Duration", 500);
        builder.AddAttribute(123, "ChildContent", (RenderFragment)(b =>
        {
            b.OpenComponent(124, typeof(BrinoRex.Blazor.Components.SxCard));
            b.AddComponentParameter(125, "Class", "sx-animate-demo-card");
            b.AddAttribute(126, "ChildContent", (RenderFragment)(b2 =>
            {
                b2.OpenComponent(127, typeof(BrinoRex.Blazor.Components.SxTypography));
                b2.AddComponentParameter(128, "Variant", BrinoRex.Blazor.Components.TypographyVariant.Body);
                b2.AddAttribute(129, "ChildContent", (RenderFragment)(b3 =>
                {
                    b3.AddContent(130, "缩放进入");
                }));
                b2.CloseComponent();
            }));
            b.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Casting the sample to MarkupString writes the sx-animate element into the DOM as markup
    /// instead of as escaped text. The same string is also shown as code in the scenario group.
    /// </summary>
    private RenderFragment RenderHtmlBasicEffect => builder =>
    {
        builder.OpenComponent(131, typeof(BrinoRex.Blazor.Components.SxStack));
        builder.AddComponentParameter(132, "Orientation", BrinoRex.Blazor.Components.StackOrientation.Vertical);
        builder.AddComponentParameter(133, "Gap", BrinoRex.Blazor.Components.ControlSize.Xxs);
        builder.AddAttribute(134, "ChildContent", (RenderFragment)(b =>
        {
            b.AddContent(135, (MarkupString)_htmlBasicCode);
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Same pattern, emitting the slide sample with duration 600 and delay 120 as raw markup.
    /// </summary>
    private RenderFragment RenderHtmlStateEffect => builder =>
    {
        builder.OpenComponent(136, typeof(BrinoRex.Blazor.Components.SxStack));
        builder.AddComponentParameter(137, "Orientation", BrinoRex.Blazor.Components.StackOrientation.Vertical);
        builder.AddComponentParameter(138, "Gap", BrinoRex.Blazor.Components.ControlSize.Xxs);
        builder.AddAttribute(139, "ChildContent", (RenderFragment)(b =>
        {
            b.AddContent(140, (MarkupString)_htmlStateCode);
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Same pattern, emitting the zoom sample with duration 500 as raw markup.
    /// </summary>
    private RenderFragment RenderHtmlAdvancedEffect => builder =>
    {
        builder.OpenComponent(141, typeof(BrinoRex.Blazor.Components.SxStack));
        builder.AddComponentParameter(142, "Orientation", BrinoRex.Blazor.Components.StackOrientation.Vertical);
        builder.AddComponentParameter(143, "Gap", BrinoRex.Blazor.Components.ControlSize.Xxs);
        builder.AddAttribute(144, "ChildContent", (RenderFragment)(b =>
        {
            b.AddContent(145, (MarkupString)_htmlAdvancedCode);
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Rebuilds the three playground strings from the fields. The HTML and config previews are
    /// constant, while _currentCode is assembled from optional attribute fragments that each start
    /// with a space.
    /// </summary>
    private void UpdateSnippets()
    {
        // The HTML preview is always the basic sample and the config preview is fixed text,
        // whatever the current state is.
        _htmlSnippet = _htmlBasicCode;
        _configSnippet = "No additional config preview.";

        // Animation and Duration are always written, so the default state gives
        // Animation="AnimationType.Fade" Duration="400".
        var animAttr = $" Animation=\"AnimationType.{_animation}\"";
        var durAttr = $" Duration=\"{_duration}\"";
        // Only a delay above zero appears, so 0 and negative values both produce no Delay
        // attribute.
        var delayAttr = _delay > 0 ? $" Delay=\"{_delay}\"" : "";
        // Null or empty strings produce no attribute. Any other value is inserted between quotes
        // exactly as typed.
        var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // Example: Zoom, duration 500, delay 0, class "demo" and content "Hi" give <SxAnimate
        // Animation="AnimationType.Zoom" Duration="500" Class="demo">, then an SxCard line and an
        // SxTypography line holding Hi. Each nested line is indented four spaces deeper and joined
        // with \n.
        _currentCode = $"<SxAnimate{animAttr}{durAttr}{delayAttr}{idAttr}{classAttr}{styleAttr}{titleAttr}>\n    <SxCard>\n        <SxTypography Variant=\"TypographyVariant.Body\">{_content}</SxTypography>\n    </SxCard>\n</SxAnimate>";
    }
}
