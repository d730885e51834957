/*
 * Renders the message-bar documentation page by building its Blazor render tree by hand: a header,
 * then a section, a page box and a component playground, each nested as the ChildContent fragment
 * of the one before. A set of private fields holds the live settings, and two paths read them:
 * RenderBlazor passes them to a real SxMessageBar, and UpdateSnippets turns them into a markup
 * string. OnInitialized builds the inspector items from the fields' starting values and then
 * builds the first snippet. HandleUpdate writes each inspector edit back into its field and
 * rebuilds the snippet, and the page re-renders with the new values. The showcase fragments use
 * fixed values, and each is paired with a literal code string that has to be kept in step with it
 * by hand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using PropertyItem = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem;
using PropertyResultGroup = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup;
using PropertyType = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType;
using PropertyUpdateArgs = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxMessageBar")]
public class MessageBarPage : ComponentBase
{
    /// <summary>
    /// These starting values are copied into the inspector items in OnInitialized, so changing one
    /// here changes both the first preview and what the inspector shows.
    /// </summary>
    private string _message = "系统维护将在今晚 23:00 开始。";
    private string _title = "系统通知";
    /// <summary>
    /// Info is the starting intent, and UpdateSnippets leaves the Intent attribute out of the
    /// snippet while the field still holds it.
    /// </summary>
    private MessageIntent _intent = MessageIntent.Info;
    /// <summary>
    /// Starts true, so the snippet writes IsDismissable="false" only after the user turns it off.
    /// </summary>
    private bool _dismissable = true;
    private bool _allowHtml = false;
    private bool _disabled = false;

    /// <summary>
    /// An empty value leaves the attribute out of the snippet, but RenderBlazor still passes the
    /// empty string to the preview.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";

    /// <summary>
    /// Built once in OnInitialized. HandleUpdate changes only the backing fields, not the Value of
    /// these items.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = [];

    /// <summary>
    /// Rebuilt by UpdateSnippets after every edit. The HTML and config strings below it are also
    /// set there, but always to the same fixed text. Nothing in this class changes the code
    /// language.
    /// </summary>
    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Must match what RenderIntentVariants draws, because the scenario group shows this text
    /// beside that fragment and nothing links the two. Trim strips any leading or trailing
    /// whitespace left around the raw literal.
    /// </summary>
    private readonly string _intentCode = """
                                          <SxMessageBar Intent="MessageIntent.Info" Message="系统维护将在今晚 23:00 开始。" />
                                          <SxMessageBar Intent="MessageIntent.Success" Message="操作已完成" />
                                          <SxMessageBar Intent="MessageIntent.Warning" Message="请检查输入" />
                                          <SxMessageBar Intent="MessageIntent.Error" Message="保存失败" />
                                          """.Trim();

    private readonly string _titleMessageCode = """
                                                <SxMessageBar Title="系统通知" Message="系统维护将在今晚 23:00 开始，届时所有服务将暂停约 30 分钟。" />
                                                <SxMessageBar Intent="MessageIntent.Success" Title="操作成功" Message="您的数据已保存。" />
                                                <SxMessageBar Intent="MessageIntent.Warning" Title="注意" Message="您的会话将在 5 分钟后过期。" />
                                                <SxMessageBar Intent="MessageIntent.Error" Title="错误" Message="无法连接到服务器，请稍后重试。" />
                                                """.Trim();

    private readonly string _multilineCode = """
                                             <SxMessageBar Message="这是一段比较长的提示信息，用于验证多行文本时图标和关闭按钮与第一行对齐的效果。当文字内容超过一行时，后续行应该自然换行，而不影响图标和关闭按钮的位置。" />
                                             """.Trim();

    private readonly string _customCode = """
                                          <SxMessageBar Title="自定义内容">
                                              <SxTypography Variant="TypographyVariant.Body">
                                                  这里可以放置任意内容。
                                              </SxTypography>
                                          </SxMessageBar>
                                          """.Trim();

    /// <summary>
    /// Sequence numbers are fixed literals so Blazor's diffing can match frames from one render to
    /// the next. The "\n\n" markup keeps the whitespace between the header and the section.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxMessageBar (信息栏)");
        builder.AddComponentParameter(2, "Description", "用于展示重要通知、警告与操作结果。");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.Large);
        builder.AddComponentParameter(6, "Fill", true);
        // The method group is cast to RenderFragment so it matches the delegate type the
        // ChildContent parameter expects.
        builder.AddComponentParameter(7, "ChildContent", (RenderFragment)RenderPageBox);
        builder.CloseComponent();
    }

    private void RenderPageBox(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageBox>(0);
        builder.AddComponentParameter(1, "Fill", true);
        builder.AddComponentParameter(2, "PaddingSize", ControlSize.Large);
        builder.AddComponentParameter(3, "EnableSafeArea", false);
        builder.AddComponentParameter(4, "ChildContent", (RenderFragment)RenderPlayground);
        builder.CloseComponent();
    }

    private void RenderPlayground(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxComponentPlayground>(0);
        builder.AddComponentParameter(1, "ComponentName", "SxMessageBar");
        // RenderShowcase and RenderBlazor are properties, so every render of the playground
        // receives a new lambda, and each lambda reads the fields when it runs.
        builder.AddComponentParameter(2, "Showcase", RenderShowcase);
        builder.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
        // These snippet fields are read at render time. They show an edit only because
        // HandleUpdate rebuilds them before the page re-renders.
        builder.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
        builder.AddComponentParameter(5, "ConfigPreview", _configSnippet);
        builder.AddComponentParameter(6, "CurrentCode", _currentCode);
        builder.AddComponentParameter(7, "CodeLanguage", _codeLang);
        builder.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
        // The EventCallback is created with this page as its receiver, so after HandleUpdate runs
        // Blazor re-renders this component, and the new field and snippet values reach the
        // playground and the preview.
        builder.AddComponentParameter(9, "OnPropertyUpdate",
            EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs once, before the first render. UpdateSnippets is called last so that _currentCode is
    /// filled before the playground first shows it.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups =
        [
            new PropertyResultGroup
            {
                Title = "信息栏配置",
                Properties =
                [
                    new PropertyItem { Id = "message", Label = "消息 (Message)", Type = PropertyType.String, Value = _message },
                    new PropertyItem { Id = "title", Label = "标题 (Title)", Type = PropertyType.String, Value = _title },
                    new PropertyItem
                    {
                        Id = "intent",
                        Label = "类型 (Intent)",
                        Type = PropertyType.Enum,
                        Value = _intent.ToString(),
                        Options = Enum.GetNames<MessageIntent>().ToList()
                    },
                    new PropertyItem { Id = "dismissable", Label = "可关闭 (IsDismissable)", Type = PropertyType.Boolean, Value = _dismissable },
                    new PropertyItem { Id = "allowHtml", Label = "允许 HTML (AllowHtml)", Type = PropertyType.Boolean, Value = _allowHtml },
                    new PropertyItem { Id = "disabled", Label = "禁用 (Disabled)", Type = PropertyType.Boolean, Value = _disabled },
                ]
            },
            new PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties =
                [
                    new PropertyItem { Id = "id", Label = "Id", Type = PropertyType.String, Value = _id },
                    new PropertyItem { Id = "class", Label = "Class", Type = PropertyType.String, Value = _class },
                    new PropertyItem { Id = "style", Label = "Style", Type = PropertyType.String, Value = _style },
                    new PropertyItem
                    {
                        Id = "additionalAttributes",
                        Label = "AdditionalAttributes",
                        Type = PropertyType.String,
                        Value = "Dictionary",
                        IsReadOnly = true,
                        Hint = "Inspector does not support dictionary editing."
                    }
                ]
            }
        ];

        UpdateSnippets();
    }

    /// <summary>
    /// Maps the edited item's Id to its field. An unknown Id changes no field but still rebuilds
    /// the snippets.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "message":
                _message = args.Value?.ToString() ?? "";
                break;
            case "title":
                _title = args.Value?.ToString() ?? "";
                break;
            case "intent":
                // A null value falls back to "Info". Enum.Parse is case-sensitive here and throws
                // ArgumentException for a name that is not in MessageIntent; for example "Warning"
                // becomes MessageIntent.Warning.
                _intent = Enum.Parse<MessageIntent>(args.Value?.ToString() ?? nameof(MessageIntent.Info));
                break;
            case "dismissable":
                // Null becomes false. The cast unboxes, so any value that is not a boxed bool
                // throws InvalidCastException. The two boolean cases below follow the same rule.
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

        UpdateSnippets();
    }

    /// <summary>
    /// Each attribute part is either empty or starts with a space, so joining them in a fixed order
    /// gives valid markup. For example, an empty title, message "Hi", intent Warning and
    /// dismissable false give &lt;SxMessageBar Message="Hi" Intent="MessageIntent.Warning"
    /// IsDismissable="false" /&gt;.
    /// </summary>
    private void UpdateSnippets()
    {
        var titlePart = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";
        var messagePart = string.IsNullOrEmpty(_message) ? "" : $" Message=\"{_message}\"";
        // Attributes are written only when they differ from the fields' starting values, which
        // keeps the snippet short: Intent is written when it is not Info, IsDismissable only when
        // false, and AllowHtml and Disabled only when true.
        var intentPart = _intent != MessageIntent.Info ? $" Intent=\"MessageIntent.{_intent}\"" : "";
        var dismissPart = _dismissable ? "" : " IsDismissable=\"false\"";
        var htmlPart = _allowHtml ? " AllowHtml=\"true\"" : "";
        var disabledPart = _disabled ? " Disabled=\"true\"" : "";
        var idPart = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classPart = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var stylePart = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";

        _currentCode =
            $"<SxMessageBar{titlePart}{messagePart}{intentPart}{dismissPart}{htmlPart}{disabledPart}{idPart}{classPart}{stylePart} />";

        // These two are the same on every call and do not depend on any field.
        _htmlSnippet = "<!-- HTML preview not available for SxMessageBar -->";
        _configSnippet = "No additional config preview.";
    }

    /// <summary>
    /// Unlike the snippet, this preview always passes all nine parameters, including empty strings
    /// and the Info intent. The inner lambda restarts its sequence numbers at 0 because each
    /// RenderFragment has its own sequence space.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.MinHeight);
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(content =>
        {
            // The bar sits inside a plain div carrying the sx-message-bar-preview class, within
            // the artboard's content.
            content.OpenElement(0, "div");
            content.AddAttribute(1, "class", "sx-message-bar-preview");
            content.OpenComponent<SxMessageBar>(2);
            content.AddComponentParameter(3, "Message", _message);
            content.AddComponentParameter(4, "Title", _title);
            content.AddComponentParameter(5, "Intent", _intent);
            content.AddComponentParameter(6, "IsDismissable", _dismissable);
            content.AddComponentParameter(7, "AllowHtml", _allowHtml);
            content.AddComponentParameter(8, "Disabled", _disabled);
            content.AddComponentParameter(9, "Id", _id);
            content.AddComponentParameter(10, "Class", _class);
            content.AddComponentParameter(11, "Style", _style);
            content.CloseComponent();
            content.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Stacks four scenario groups. Each group takes an Effect fragment that draws the bars and a
    /// Code string to display. The string is not generated from the fragment, so when one of them
    /// is edited the other has to be edited to match.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Medium);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<WorkbenchScenarioGroup>(0);
            content.AddComponentParameter(1, "Title", "严重级别（带图标颜色）");
            content.AddComponentParameter(2, "Effect", RenderIntentVariants);
            content.AddComponentParameter(3, "Code", _intentCode);
            content.AddComponentParameter(4, "Language", "razor");
            content.CloseComponent();
            // Whitespace markup between the groups takes its own sequence number, which is why the
            // group numbers jump by six rather than five.
            content.AddMarkupContent(5, "\n            ");
            content.OpenComponent<WorkbenchScenarioGroup>(6);
            content.AddComponentParameter(7, "Title", "标题 + 消息");
            content.AddComponentParameter(8, "Effect", RenderTitleMessage);
            content.AddComponentParameter(9, "Code", _titleMessageCode);
            content.AddComponentParameter(10, "Language", "razor");
            content.CloseComponent();
            content.AddMarkupContent(11, "\n            ");
            content.OpenComponent<WorkbenchScenarioGroup>(12);
            content.AddComponentParameter(13, "Title", "多行消息（无标题）");
            content.AddComponentParameter(14, "Effect", RenderMultiline);
            content.AddComponentParameter(15, "Code", _multilineCode);
            content.AddComponentParameter(16, "Language", "razor");
            content.CloseComponent();
            content.AddMarkupContent(17, "\n            ");
            content.OpenComponent<WorkbenchScenarioGroup>(18);
            content.AddComponentParameter(19, "Title", "自定义内容");
            content.AddComponentParameter(20, "Effect", RenderCustomContent);
            content.AddComponentParameter(21, "Code", _customCode);
            content.AddComponentParameter(22, "Language", "razor");
            content.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Draws the same four bars that _intentCode shows: one per intent, each with a message and no
    /// title.
    /// </summary>
    private RenderFragment RenderIntentVariants => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Small);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<SxMessageBar>(0);
            content.AddComponentParameter(1, "Intent", MessageIntent.Info);
            content.AddComponentParameter(2, "Message", "系统维护将在今晚 23:00 开始。");
            content.CloseComponent();
            content.AddMarkupContent(3, "\n            ");
            content.OpenComponent<SxMessageBar>(4);
            content.AddComponentParameter(5, "Intent", MessageIntent.Success);
            content.AddComponentParameter(6, "Message", "操作已完成");
            content.CloseComponent();
            content.AddMarkupContent(7, "\n            ");
            content.OpenComponent<SxMessageBar>(8);
            content.AddComponentParameter(9, "Intent", MessageIntent.Warning);
            content.AddComponentParameter(10, "Message", "请检查输入");
            content.CloseComponent();
            content.AddMarkupContent(11, "\n            ");
            content.OpenComponent<SxMessageBar>(12);
            content.AddComponentParameter(13, "Intent", MessageIntent.Error);
            content.AddComponentParameter(14, "Message", "保存失败");
            content.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Mirrors _titleMessageCode. The first bar sets no Intent, matching the snippet line that has
    /// none.
    /// </summary>
    private RenderFragment RenderTitleMessage => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Small);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<SxMessageBar>(0);
            content.AddComponentParameter(1, "Title", "系统通知");
            content.AddComponentParameter(2, "Message", "系统维护将在今晚 23:00 开始，届时所有服务将暂停约 30 分钟。");
            content.CloseComponent();
            content.AddMarkupContent(3, "\n            ");
            content.OpenComponent<SxMessageBar>(4);
            content.AddComponentParameter(5, "Intent", MessageIntent.Success);
            content.AddComponentParameter(6, "Title", "操作成功");
            content.AddComponentParameter(7, "Message", "您的数据已保存。");
            content.CloseComponent();
            content.AddMarkupContent(8, "\n            ");
            content.OpenComponent<SxMessageBar>(9);
            content.AddComponentParameter(10, "Intent", MessageIntent.Warning);
            content.AddComponentParameter(11, "Title", "注意");
            content.AddComponentParameter(12, "Message", "您的会话将在 5 分钟后过期。");
            content.CloseComponent();
            content.AddMarkupContent(13, "\n            ");
            content.OpenComponent<SxMessageBar>(14);
            content.AddComponentParameter(15, "Intent", MessageIntent.Error);
            content.AddComponentParameter(16, "Title", "错误");
            content.AddComponentParameter(17, "Message", "无法连接到服务器，请稍后重试。");
            content.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// A single bar with only a long Message, as in _multilineCode, so that the text wraps across
    /// several lines.
    /// </summary>
    private RenderFragment RenderMultiline => builder =>
    {
        builder.OpenComponent<SxMessageBar>(0);
        builder.AddComponentParameter(1, "Message", "这是一段比较长的提示信息，用于验证多行文本时图标和关闭按钮与第一行对齐的效果。当文字内容超过一行时，后续行应该自然换行，而不影响图标和关闭按钮的位置。");
        builder.CloseComponent();
    };

    /// <summary>
    /// Nested custom content: SxMessageBar receives a ChildContent fragment holding an
    /// SxTypography, which in turn receives its own ChildContent. Both are set alongside the Title,
    /// as in _customCode.
    /// </summary>
    private RenderFragment RenderCustomContent => builder =>
    {
        builder.OpenComponent<SxMessageBar>(0);
        builder.AddComponentParameter(1, "Title", "自定义内容");
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<SxTypography>(0);
            content.AddComponentParameter(1, "Variant", TypographyVariant.Body);
            content.AddComponentParameter(2, "ChildContent", (RenderFragment)(text =>
            {
                // The text keeps the newlines and indentation around it as they appear in
                // _customCode. It is added as markup content rather than as plain text.
                text.AddMarkupContent(0, "\n                这里可以放置任意内容。\n            ");
            }));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    };
}
