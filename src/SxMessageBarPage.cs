/*
 * Renders a workbench page for the message bar component: a header section with a title and
 * description, then a playground that hosts a fixed showcase, a live preview and a property
 * inspector. The preview state lives in the private fields. OnInitialized seeds the inspector from
 * those fields and builds the first code snippet. Each inspector edit arrives at HandleUpdate,
 * which changes one field and rebuilds the snippet strings. The preview fragment reads the fields
 * whenever it renders, so it and the generated code agree as long as every edit goes through
 * HandleUpdate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxMessageBar")]
public class SxMessageBarPage : ComponentBase
{
    /// <summary>
    /// These fields are the one source for both the live preview and the generated code, and their
    /// starting values become the inspector's initial values in OnInitialized. Info as the starting
    /// intent matters because UpdateSnippets leaves the Intent attribute out when it is Info.
    /// </summary>
    private string _message = "系统维护将在今晚 23:00 开始。";
    private string _title = "系统通知";
    private MessageIntent _intent = MessageIntent.Info;
    private bool _dismissable = true;
    private bool _allowHtml = false;
    private bool _disabled = false;

    /// <summary>
    /// An empty string here means "not set": UpdateSnippets omits the matching attribute, while
    /// RenderBlazor still passes the empty string as a parameter.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";

    /// <summary>
    /// Replaced as a whole in OnInitialized and handed to the playground on every render, so edits
    /// to its items must be made before rendering or through a new list.
    /// </summary>
    private List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

    /// <summary>
    /// Derived text written only by UpdateSnippets; until that runs they stay empty, which is why
    /// OnInitialized calls it before the first render. _codeLang is never reassigned.
    /// </summary>
    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Literal Razor shown beside each showcase scenario. They are not generated from the render
    /// fragments below, so changing RenderBasic, RenderIntentVariants or RenderCustomContent means
    /// editing the matching string by hand. Trim drops any surrounding whitespace.
    /// </summary>
    private readonly string _basicCode = """
        <SxMessageBar Message="系统维护将在今晚 23:00 开始。" />
        """.Trim();

    private readonly string _intentCode = """
        <SxMessageBar Intent="MessageIntent.Success" Message="操作已完成" />
        <SxMessageBar Intent="MessageIntent.Warning" Message="请检查输入" />
        <SxMessageBar Intent="MessageIntent.Error" Message="保存失败" />
        """.Trim();

    private readonly string _customCode = """
        <SxMessageBar Title="自定义内容">
            <SxTypography Variant="TypographyVariant.Body">
                这里可以放置任意内容。
            </SxTypography>
        </SxMessageBar>
        """.Trim();

    /// <summary>
    /// Sequence numbers are hard-coded and must stay fixed for each call site, because the Blazor
    /// diff matches frames by sequence between renders. A new frame needs a number not used
    /// elsewhere in the same builder.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxSection>(0);
        builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(4);
            sectionBuilder.AddComponentParameter(5, "PaddingSize", ControlSize.Medium);
            sectionBuilder.AddAttribute(6, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxTypography>(7);
                boxBuilder.AddComponentParameter(8, "Variant", TypographyVariant.Title1);
                boxBuilder.AddAttribute(9, "ChildContent", (RenderFragment)(textBuilder =>
                {
                    textBuilder.AddMarkupContent(10, "SxMessageBar (信息栏)");
                }));
                boxBuilder.CloseComponent();
                boxBuilder.AddMarkupContent(11, "\n        ");
                boxBuilder.OpenComponent<SxTypography>(12);
                boxBuilder.AddComponentParameter(13, "Variant", TypographyVariant.Body);
                boxBuilder.AddAttribute(14, "ChildContent", (RenderFragment)(textBuilder =>
                {
                    textBuilder.AddMarkupContent(15, "用于展示重要通知、警告与操作结果。");
                }));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        // Plain whitespace markup between the header section and the playground section.
        builder.AddMarkupContent(16, "\n\n");
        builder.OpenComponent<SxSection>(17);
        builder.AddComponentParameter(18, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(19, "Fill", true);
        builder.AddAttribute(20, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(21);
            sectionBuilder.AddComponentParameter(22, "Fill", true);
            sectionBuilder.AddComponentParameter(23, "PaddingSize", ControlSize.None);
            sectionBuilder.AddComponentParameter(24, "EnableSafeArea", false);
            sectionBuilder.AddAttribute(25, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxComponentPlayground>(26);
                boxBuilder.AddComponentParameter(27, "ComponentName", "SxMessageBar");
                // Both fragments are properties that return a new lambda capturing this. The
                // playground therefore renders the current field values at render time rather than
                // a copy taken here.
                boxBuilder.AddComponentParameter(28, "Showcase", RenderShowcase);
                boxBuilder.AddComponentParameter(29, "BlazorPreview", RenderBlazor);
                // Unlike the fragments, these strings are passed by value on each render, so they
                // show whatever the last UpdateSnippets call produced.
                boxBuilder.AddComponentParameter(30, "HtmlPreview", _htmlSnippet);
                boxBuilder.AddComponentParameter(31, "ConfigPreview", _configSnippet);
                boxBuilder.AddComponentParameter(32, "CurrentCode", _currentCode);
                boxBuilder.AddComponentParameter(33, "CodeLanguage", _codeLang);
                boxBuilder.AddComponentParameter(34, "InspectorGroups", _inspectorGroups);
                // Created with this as the receiver, so after HandleUpdate finishes ComponentBase
                // re-renders this page. That re-render pushes the fresh snippets and preview into
                // the playground.
                boxBuilder.AddComponentParameter(35, "OnPropertyUpdate", EventCallback.Factory.Create<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Each item's Id must match a case label in HandleUpdate, or edits to it are silently ignored.
    /// Values are read from the fields once here, so later field changes made outside the inspector
    /// will not show in it.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup>
        {
            new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup
            {
                // The intent options come from Enum.GetNames, so whatever the inspector sends back
                // is a name Enum.Parse in HandleUpdate accepts. The additionalAttributes item is
                // read-only and has no case in HandleUpdate.
                Title = "信息栏配置", Properties = new List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "message", Label = "消息 (Message)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _message },
                    new() { Id = "title", Label = "标题 (Title)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _title },
                    new() { Id = "intent", Label = "类型 (Intent)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Enum, Value = _intent.ToString(), Options = Enum.GetNames<MessageIntent>().ToList() },
                    new() { Id = "dismissable", Label = "可关闭 (IsDismissable)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value = _dismissable },
                    new() { Id = "allowHtml", Label = "允许 HTML (AllowHtml)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value = _allowHtml },
                    new() { Id = "disabled", Label = "禁用 (Disabled)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value = _disabled }
                }
            },
            new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性 (继承)", Properties = new List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "id", Label = "Id", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _id },
                    new() { Id = "class", Label = "Class", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _class },
                    new() { Id = "style", Label = "Style", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _style },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };
        // Fills the snippet strings so the first render already shows code for the starting state.
        UpdateSnippets();
    }

    /// <summary>
    /// Applies one inspector edit to its backing field by Id. An Id with no case, such as
    /// additionalAttributes, changes nothing but still triggers the snippet rebuild below.
    /// </summary>
    private void HandleUpdate(BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "message":
                // A null value becomes an empty string, which UpdateSnippets then treats as "not
                // set".
                _message = args.Value?.ToString() ?? "";
                break;
            case "title":
                _title = args.Value?.ToString() ?? "";
                break;
            case "intent":
                // A null value falls back to "Info". The parse is case-sensitive and throws
                // ArgumentException for a name that MessageIntent lacks.
                _intent = Enum.Parse<MessageIntent>(args.Value?.ToString() ?? "Info");
                break;
            case "dismissable":
                // A null value becomes false. Any non-null value must be a boxed bool, or the
                // unboxing cast throws InvalidCastException.
                _dismissable = (bool)(args.Value ?? false);
                break;
            case "allowHtml":
                _allowHtml = (bool)(args.Value ?? false);
                break;
            case "disabled":
                _disabled = (bool)(args.Value ?? false);
                break;
            case "id":
                _id = args.Value?.ToString() ?? "";
                break;
            case "class":
                _class = args.Value?.ToString() ?? "";
                break;
            case "style":
                _style = args.Value?.ToString() ?? "";
                break;
        }
        // Runs for every update so the code tab never lags the fields.
        UpdateSnippets();
    }

    /// <summary>
    /// Builds a one-line Razor tag that lists only attributes differing from an empty or
    /// default-looking state. The order is fixed: Title, Message, Intent, the flags, then Id, Class
    /// and Style.
    /// </summary>
    private void UpdateSnippets()
    {
        string prop1 = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";
        string prop2 = string.IsNullOrEmpty(_message) ? "" : $" Message=\"{_message}\"";
        // For example, Warning gives ` Intent="MessageIntent.Warning"`, while Info gives nothing.
        string prop3 = _intent != MessageIntent.Info ? $" Intent=\"MessageIntent.{_intent}\"" : "";
        // Only false is written, since true is the page's starting value; AllowHtml and Disabled
        // are the reverse, written only when true.
        string prop4 = !_dismissable ? " IsDismissable=\"false\"" : "";
        string prop5 = _allowHtml ? " AllowHtml=\"true\"" : "";
        string prop6 = _disabled ? " Disabled=\"true\"" : "";
        string prop7 = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        string prop8 = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        string prop9 = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        // With the starting state this yields `<SxMessageBar Title="系统通知" Message="系统维护将在今晚 23:00
        // 开始。" />`, because the intent is Info, dismissable is true and the other values are false
        // or empty.
        _currentCode = $"<SxMessageBar{prop1}{prop2}{prop3}{prop4}{prop5}{prop6}{prop7}{prop8}{prop9} />";
        // These two are constant and are reassigned on each call.
        _htmlSnippet = "<!-- HTML preview not available for SxMessageBar -->";
        _configSnippet = "No additional config preview.";
    }

    /// <summary>
    /// Passes every field to the message bar, including empty strings and default flags. The
    /// rendered preview can therefore receive parameters that the generated code omits.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        // Wraps the bar in a div carrying a preview class, giving the playground one root element
        // for styling.
        builder.OpenElement(36, "div");
        builder.AddAttribute(37, "class", "sx-message-bar-preview");
        builder.OpenComponent<SxMessageBar>(39);
        builder.AddComponentParameter(40, "Message", _message);
        builder.AddComponentParameter(41, "Title", _title);
        builder.AddComponentParameter(42, "Intent", _intent);
        builder.AddComponentParameter(43, "IsDismissable", _dismissable);
        builder.AddComponentParameter(44, "AllowHtml", _allowHtml);
        builder.AddComponentParameter(45, "Disabled", _disabled);
        builder.AddComponentParameter(46, "Id", _id);
        builder.AddComponentParameter(47, "Class", _class);
        builder.AddComponentParameter(48, "Style", _style);
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Stacks three scenario groups vertically, each pairing a fixed render fragment with its
    /// literal code string and the razor language tag.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(49);
        builder.AddComponentParameter(50, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(51, "Gap", ControlSize.Large);
        builder.AddAttribute(52, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(53);
            stackBuilder.AddComponentParameter(54, "Title", "基础提示");
            stackBuilder.AddComponentParameter(55, "Effect", RenderBasic);
            stackBuilder.AddComponentParameter(56, "Code", _basicCode);
            stackBuilder.AddComponentParameter(57, "Language", "razor");
            stackBuilder.CloseComponent();
            stackBuilder.AddMarkupContent(58, "\n            ");
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(59);
            stackBuilder.AddComponentParameter(60, "Title", "严重级别");
            stackBuilder.AddComponentParameter(61, "Effect", RenderIntentVariants);
            stackBuilder.AddComponentParameter(62, "Code", _intentCode);
            stackBuilder.AddComponentParameter(63, "Language", "razor");
            stackBuilder.CloseComponent();
            stackBuilder.AddMarkupContent(64, "\n            ");
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(65);
            stackBuilder.AddComponentParameter(66, "Title", "自定义内容");
            stackBuilder.AddComponentParameter(67, "Effect", RenderCustomContent);
            stackBuilder.AddComponentParameter(68, "Code", _customCode);
            stackBuilder.AddComponentParameter(69, "Language", "razor");
            stackBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Must stay in step with _basicCode.
    /// </summary>
    private RenderFragment RenderBasic => builder =>
    {
        builder.OpenComponent<SxMessageBar>(70);
        builder.AddComponentParameter(71, "Message", "系统维护将在今晚 23:00 开始。");
        builder.CloseComponent();
    };

    /// <summary>
    /// Renders the same three intents and messages, in the same order, as _intentCode.
    /// </summary>
    private RenderFragment RenderIntentVariants => builder =>
    {
        builder.OpenComponent<SxStack>(72);
        builder.AddComponentParameter(73, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(74, "Gap", ControlSize.Small);
        builder.AddAttribute(75, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenComponent<SxMessageBar>(76);
            stackBuilder.AddComponentParameter(77, "Intent", MessageIntent.Success);
            stackBuilder.AddComponentParameter(78, "Message", "操作已完成");
            stackBuilder.CloseComponent();
            stackBuilder.AddMarkupContent(79, "\n            ");
            stackBuilder.OpenComponent<SxMessageBar>(80);
            stackBuilder.AddComponentParameter(81, "Intent", MessageIntent.Warning);
            stackBuilder.AddComponentParameter(82, "Message", "请检查输入");
            stackBuilder.CloseComponent();
            stackBuilder.AddMarkupContent(83, "\n            ");
            stackBuilder.OpenComponent<SxMessageBar>(84);
            stackBuilder.AddComponentParameter(85, "Intent", MessageIntent.Error);
            stackBuilder.AddComponentParameter(86, "Message", "保存失败");
            stackBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Supplies content through ChildContent instead of Message, matching _customCode.
    /// </summary>
    private RenderFragment RenderCustomContent => builder =>
    {
        builder.OpenComponent<SxMessageBar>(87);
        builder.AddComponentParameter(88, "Title", "自定义内容");
        builder.AddAttribute(89, "ChildContent", (RenderFragment)(barBuilder =>
        {
            barBuilder.OpenComponent<SxTypography>(90);
            barBuilder.AddComponentParameter(91, "Variant", TypographyVariant.Body);
            barBuilder.AddAttribute(92, "ChildContent", (RenderFragment)(textBuilder =>
            {
                // Inserted as raw markup, so the surrounding newlines and indentation are emitted
                // as written.
                textBuilder.AddMarkupContent(93, "\n                这里可以放置任意内容。\n            ");
            }));
            barBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

}
