/*
 * Renders a workbench page for the SxProgress component: a header section, then a playground with
 * fixed showcase scenarios, a live preview, generated Razor code and an editable property
 * inspector. The private fields hold the live property state. OnInitialized seeds the inspector
 * from those fields and generates the first code snippet. When the inspector reports an edit,
 * HandleUpdate writes the matching field and regenerates the snippets. Because that callback is
 * bound to this component, the page then re-renders, and RenderBlazor reads the updated fields.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;


namespace BrinoRex.Workbench.Pages;

/// <summary>
/// Makes the page routable at /components/SxProgress; as a plain ComponentBase subclass it supplies
/// its UI only through BuildRenderTree below.
/// </summary>
[Route("/components/SxProgress")]
public class SxProgressPage : ComponentBase
{
    /// <summary>
    /// Nullable because a null value is the indeterminate state shown by the second scenario;
    /// starting at 45 makes the live preview open as a determinate bar.
    /// </summary>
    private double? _value = 45;
    /// <summary>
    /// Min and Max start at 0 and 100; UpdateSnippets leaves each out of the generated code while
    /// it still equals this starting value.
    /// </summary>
    private double _min = 0;
    private double _max = 100;
    private bool _showValue = false;
    private bool _paused = false;
    private ControlSize _size = ControlSize.Medium;
    private string _color = "var(--sx-colorBrandBackground1)"; // 默认使用主题色或者留空

    /// <summary>
    /// Inherited base attributes forwarded to the preview; an empty string keeps the attribute out
    /// of the generated code.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Filled in OnInitialized from the fields' starting values; the empty list keeps it non-null
    /// until then.
    /// </summary>
    private List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup> _inspectorGroups = [];

    /// <summary>
    /// Passed to the playground on every render but recomputed only by UpdateSnippets, so any path
    /// that changes a state field must call it afterwards.
    /// </summary>
    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Trim drops the newlines the verbatim literal's layout adds around the tag, so the shown code
    /// is just the tag; the text mirrors RenderDeterminate.
    /// </summary>
    private readonly string _determinateCode = @"
<SxProgress Value=""60"" ShowValue=""true"" />
".Trim();

    private readonly string _indeterminateCode = @"
<SxProgress Value=""@null"" />
".Trim();


    /// <summary>
    /// Builds two sections, a header with title and subtitle, then a filled section hosting
    /// SxComponentPlayground. The playground parameters are read from the fields each time this
    /// runs, so a re-render after HandleUpdate hands the playground the regenerated code.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxSection>(0);
        builder.AddComponentParameter(1, nameof(SxSection.Background), "var(--sx-colorNeutralBackground2)");
        builder.AddComponentParameter(2, nameof(SxSection.GutterSize), ControlSize.None);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(4);
            sectionBuilder.AddComponentParameter(5, nameof(SxPageBox.PaddingSize), ControlSize.Medium);
            sectionBuilder.AddAttribute(6, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxTypography>(7);
                boxBuilder.AddComponentParameter(8, nameof(SxTypography.Variant), TypographyVariant.Title1);
                boxBuilder.AddAttribute(9, "ChildContent", (RenderFragment)(textBuilder =>
                {
                    textBuilder.AddMarkupContent(10, "SxProgress (进度条)");
                }));
                boxBuilder.CloseComponent();

                boxBuilder.AddMarkupContent(11, "\n        ");

                boxBuilder.OpenComponent<SxTypography>(12);
                boxBuilder.AddComponentParameter(13, nameof(SxTypography.Variant), TypographyVariant.Subtitle2);
                boxBuilder.AddAttribute(14, "ChildContent", (RenderFragment)(textBuilder =>
                {
                    textBuilder.AddMarkupContent(15, "用于展示任务进度或加载状态。");
                }));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        builder.AddMarkupContent(16, "\n\n");

        builder.OpenComponent<SxSection>(17);
        builder.AddComponentParameter(18, nameof(SxSection.GutterSize), ControlSize.None);
        builder.AddComponentParameter(19, nameof(SxSection.Fill), true);
        builder.AddAttribute(20, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(21);
            sectionBuilder.AddComponentParameter(22, nameof(SxPageBox.Fill), true);
            sectionBuilder.AddComponentParameter(23, nameof(SxPageBox.PaddingSize), ControlSize.None);
            sectionBuilder.AddComponentParameter(24, nameof(SxPageBox.EnableSafeArea), false);
            sectionBuilder.AddAttribute(25, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxComponentPlayground>(26);
                boxBuilder.AddComponentParameter(27, nameof(SxComponentPlayground.ComponentName), "SxProgress");
                // RenderShowcase and RenderBlazor are properties, so each render passes a newly
                // created delegate; the fragments read the fields only when the playground invokes
                // them.
                boxBuilder.AddComponentParameter(28, nameof(SxComponentPlayground.Showcase), RenderShowcase);
                boxBuilder.AddComponentParameter(29, nameof(SxComponentPlayground.BlazorPreview), RenderBlazor);
                boxBuilder.AddComponentParameter(30, nameof(SxComponentPlayground.HtmlPreview), _htmlSnippet);
                boxBuilder.AddComponentParameter(31, nameof(SxComponentPlayground.ConfigPreview), _configSnippet);
                boxBuilder.AddComponentParameter(32, nameof(SxComponentPlayground.CurrentCode), _currentCode);
                boxBuilder.AddComponentParameter(33, nameof(SxComponentPlayground.CodeLanguage), _codeLang);
                boxBuilder.AddComponentParameter(34, nameof(SxComponentPlayground.InspectorGroups), _inspectorGroups);
                // Creating the callback with this as receiver makes Blazor re-render this
                // component after HandleUpdate returns, which pushes the new snippets and preview
                // state into the playground.
                boxBuilder.AddComponentParameter(35, nameof(SxComponentPlayground.OnPropertyUpdate), EventCallback.Factory.Create<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// The snippets are generated once here so the very first render already shows code.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups =
        [
            new()
            {
                // Each property Id must match a case label in HandleUpdate. The value entry shows
                // 0 while _value is null, since it receives _value ?? 0. Size options come from
                // Enum.GetNames, so every offered name parses back in HandleUpdate.
                Title = "进度配置",
                Properties =
                [
                    new() { Id = "value", Label = "当前值 (Value)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Number, Value = _value ?? 0 },
                    new() { Id = "min", Label = "最小值 (Min)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Number, Value = _min },
                    new() { Id = "max", Label = "最大值 (Max)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Number, Value = _max },
                    new() { Id = "showValue", Label = "显示数值 (ShowValue)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value = _showValue },
                    new() { Id = "paused", Label = "暂停动画", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value = _paused },
                    new() { Id = "size", Label = "尺寸 (Size)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Enum, Value = _size.ToString(), Options = [.. Enum.GetNames(typeof(ControlSize))] },
                    new() { Id = "color", Label = "颜色 (Color)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _color }
                ]
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties =
                [
                    new() { Id = "id", Label = "Id", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _id },
                    new() { Id = "class", Label = "Class", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _class },
                    new() { Id = "style", Label = "Style", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _style },
                    new() { Id = "title", Label = "Title", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _title },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                ]
            }
        ];

        UpdateSnippets();
    }

    /// <summary>
    /// Routes an inspector edit to its field by Id. Ids without a case, such as the read-only
    /// additionalAttributes, change nothing, though snippets are still rebuilt. A null value falls
    /// back to 0 for value and min, 100 for max, false for flags and empty text for strings.
    /// </summary>
    private void HandleUpdate(BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "value": _value = Convert.ToDouble(args.Value ?? 0); break;
            case "min": _min = Convert.ToDouble(args.Value ?? 0); break;
            case "max": _max = Convert.ToDouble(args.Value ?? 100); break;
            // The cast needs a boxed bool; any other type throws InvalidCastException.
            case "showValue": _showValue = (bool)(args.Value ?? false); break;
            case "paused": _paused = (bool)(args.Value ?? false); break;
            // Enum.Parse throws ArgumentException for a name outside ControlSize; for example
            // "Large" parses to ControlSize.Large.
            case "size": _size = Enum.Parse<ControlSize>(args.Value?.ToString() ?? nameof(ControlSize.Medium)); break;
            case "color": _color = args.Value?.ToString() ?? ""; break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }

        // Regenerates only the code text; the re-render comes from the EventCallback receiver.
        UpdateSnippets();
    }

    /// <summary>
    /// Wraps one SxProgress in a div with class sx-progress-preview and passes every state field,
    /// including the nullable _value, so null reaches SxProgress unchanged.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-progress-preview");

        builder.OpenComponent<SxProgress>(2);
        builder.AddComponentParameter(3, nameof(SxProgress.Value), _value);
        builder.AddComponentParameter(4, nameof(SxProgress.Min), _min);
        builder.AddComponentParameter(5, nameof(SxProgress.Max), _max);
        builder.AddComponentParameter(6, nameof(SxProgress.ShowValue), _showValue);
        builder.AddComponentParameter(7, nameof(SxProgress.Paused), _paused);
        builder.AddComponentParameter(8, nameof(SxProgress.Size), _size);
        builder.AddComponentParameter(9, nameof(SxProgress.Color), _color);

        builder.AddComponentParameter(10, nameof(SxProgress.Id), _id);
        builder.AddComponentParameter(11, nameof(SxProgress.Class), _class);
        builder.AddComponentParameter(12, nameof(SxProgress.Style), _style);
        builder.AddComponentParameter(13, nameof(SxProgress.Title), _title);
        builder.CloseComponent();

        builder.CloseElement();
    };

    /// <summary>
    /// Stacks the two fixed scenario groups vertically; each pairs a rendered effect with its
    /// matching code text.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, nameof(SxStack.Orientation), StackOrientation.Vertical);
        builder.AddComponentParameter(2, nameof(SxStack.Gap), ControlSize.Large);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(childBuilder =>
        {
            childBuilder.OpenComponent<Workbench.Components.WorkbenchScenarioGroup>(0);
            childBuilder.AddComponentParameter(1, nameof(Workbench.Components.WorkbenchScenarioGroup.Title), "确定进度");
            childBuilder.AddComponentParameter(2, nameof(Workbench.Components.WorkbenchScenarioGroup.Effect), RenderDeterminate);
            childBuilder.AddComponentParameter(3, nameof(Workbench.Components.WorkbenchScenarioGroup.Code), _determinateCode);
            childBuilder.AddComponentParameter(4, nameof(Workbench.Components.WorkbenchScenarioGroup.Language), "razor");
            childBuilder.CloseComponent();

            childBuilder.AddContent(5, "\n            ");

            childBuilder.OpenComponent<Workbench.Components.WorkbenchScenarioGroup>(6);
            childBuilder.AddComponentParameter(7, nameof(Workbench.Components.WorkbenchScenarioGroup.Title), "不确定进度");
            childBuilder.AddComponentParameter(8, nameof(Workbench.Components.WorkbenchScenarioGroup.Effect), RenderIndeterminate);
            childBuilder.AddComponentParameter(9, nameof(Workbench.Components.WorkbenchScenarioGroup.Code), _indeterminateCode);
            childBuilder.AddComponentParameter(10, nameof(Workbench.Components.WorkbenchScenarioGroup.Language), "razor");
            childBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Fixed determinate sample: 60 as a double with ShowValue on, matching _determinateCode.
    /// </summary>
    private RenderFragment RenderDeterminate => builder =>
    {
        builder.OpenComponent<SxProgress>(0);
        builder.AddComponentParameter(1, nameof(SxProgress.Value), 60.0);
        builder.AddComponentParameter(2, nameof(SxProgress.ShowValue), true);
        builder.CloseComponent();
    };

    private RenderFragment RenderIndeterminate => builder =>
    {
        builder.OpenComponent<SxProgress>(0);
        // The cast types the null as double?, the same type as _value, giving the indeterminate
        // sample that matches _indeterminateCode.
        builder.AddComponentParameter(1, nameof(SxProgress.Value), (double?)null);
        builder.CloseComponent();
    };

    /// <summary>
    /// Builds one Razor tag from the state. An attribute is added only when it differs from the
    /// page's starting state or, for strings, is non-empty.
    /// </summary>
    private void UpdateSnippets()
    {
        // Value is always written: the number when set, otherwise the Razor literal @null.
        // FormattableString.Invariant keeps a dot as decimal separator under any culture, so 12.5
        // prints as 12.5, not 12,5.
        string valAttr = _value.HasValue ? FormattableString.Invariant($" Value=\"{_value}\"") : " Value=\"@null\"";
        string minAttr = _min != 0 ? FormattableString.Invariant($" Min=\"{_min}\"") : "";
        string maxAttr = _max != 100 ? FormattableString.Invariant($" Max=\"{_max}\"") : "";
        string showVal = _showValue ? " ShowValue=\"true\"" : "";
        string pausedAttr = _paused ? " Paused=\"true\"" : "";
        // Written as an enum expression, e.g. Large gives Size="ControlSize.Large".
        string sizeAttr = _size != ControlSize.Medium ? $" Size=\"ControlSize.{_size}\"" : "";
        string colorAttr = string.IsNullOrEmpty(_color) ? "" : $" Color=\"{_color}\"";
        string idAttr = System.String.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        string classAttr = System.String.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        string styleAttr = System.String.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        string titleAttr = System.String.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // Attributes join in fixed order, each carrying its own leading space. With the starting
        // state this yields <SxProgress Value="45" Color="var(--sx-colorBrandBackground1)" />.
        _currentCode = $@"<SxProgress{valAttr}{minAttr}{maxAttr}{showVal}{pausedAttr}{sizeAttr}{colorAttr}{idAttr}{classAttr}{styleAttr}{titleAttr} />";

        // The HTML and config previews are fixed texts whatever the state.
        _htmlSnippet = $"<!-- HTML preview not available for SxProgress -->";
        _configSnippet = "No additional config preview.";
    }
}
