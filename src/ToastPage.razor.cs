/*
 * Builds a gallery page where a user fires sample pop-up notifications through the injected toast
 * service and reads matching Razor code. Settings chosen in the property inspector arrive in
 * HandleUpdate, which writes them into private fields and then calls UpdateSnippets to rebuild the
 * code text. OnInitialized seeds the inspector from those same fields and builds the first snippet
 * before the first render. BuildRenderTree hands the playground the snippet strings and the
 * preview fragments. Every button handler reads the fields at click time, so a notification
 * reflects whatever was last set. Fixed scenario groups pair demo buttons with hard-coded code
 * samples.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Services;
using BrinoRex.Workbench.Components;
using System.Collections.Generic;
using System.Linq;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// A routable component. The attribute maps the gallery path to this page, and the class builds its
/// markup in code through BuildRenderTree instead of from a template.
/// </summary>
[Route("/components/SxToast")]
public class ToastPage : ComponentBase
{
    /// <summary>
    /// Filled by dependency injection before OnInitialized runs. The default! initializer only
    /// silences the nullable warning. Every Show method sends its notification through this
    /// service.
    /// </summary>
    [Inject] private BrinoRex.Blazor.Services.ISxToastService ToastService { get; set; } = default!;

    /// <summary>
    /// Current playground settings. HandleUpdate writes them and UpdateSnippets and the Show
    /// methods read them. OnInitialized copies these starting values into the inspector.
    /// </summary>
    private string _title = "操作成功";
    private string _message = "您的设置已成功保存并同步到云端。";
    private int _duration = 3000;
    private ToastAppearance _appearance = ToastAppearance.Success;
    /// <summary>
    /// Has no initializer, so it starts at the enum's default value. UpdateSnippets also treats
    /// that value as the one to leave out of the generated call.
    /// </summary>
    private ToastPosition _position;
    private bool _pauseOnHover = true;

    /// <summary>
    /// Values for the inspector's inherited-attribute group. HandleUpdate keeps them as strings and
    /// falls back to empty when the incoming value is null.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _titleAttr = "";

    /// <summary>
    /// Replaced in OnInitialized before the first render, so the empty list from this initializer
    /// never reaches the inspector. The list is built once and is not rebuilt when values change.
    /// </summary>
    private List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

    /// <summary>
    /// Nests header, section, page box and playground. The playground receives the snippet strings
    /// by value, so they must be current whenever this runs.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxToast 通知");
        builder.AddComponentParameter(2, "Description", "用于轻量级状态反馈，常用于操作完成或警告提示。");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(5, "Fill", true);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(b2 =>
        {
            b2.OpenComponent<SxPageBox>(0);
            b2.AddComponentParameter(1, "Fill", true);
            b2.AddComponentParameter(2, "PaddingSize", ControlSize.None);
            b2.AddComponentParameter(3, "EnableSafeArea", false);
            b2.AddAttribute(4, "ChildContent", (RenderFragment)(b3 =>
            {
                b3.OpenComponent<SxComponentPlayground>(0);
                b3.AddComponentParameter(1, "ComponentName", "SxToast");
                // RenderShowcase and RenderBlazor are properties that return a new delegate on
                // each read. Each delegate reads the fields when the playground invokes it, not
                // when it is passed here.
                b3.AddComponentParameter(2, "Showcase", RenderShowcase);
                b3.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                b3.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
                b3.AddComponentParameter(5, "ConfigPreview", _configSnippet);
                b3.AddComponentParameter(6, "CurrentCode", _currentCode);
                b3.AddComponentParameter(7, "CodeLanguage", _codeLang);
                b3.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
                // Routes every inspector change to HandleUpdate. With this page as the callback
                // receiver, Blazor re-renders the page after the handler returns, which passes the
                // rebuilt _currentCode down to the playground.
                b3.AddComponentParameter(9, "OnPropertyUpdate", EventCallback.Factory.Create<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                b3.CloseComponent();
            }));
            b2.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Each property's Id is the key HandleUpdate switches on. The select options are the enum
        // member names, so a chosen option always parses back with Enum.Parse. Values are copied
        // from the fields as they stand here.
        _inspectorGroups = new List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                // Two groups: notification settings first, then inherited base attributes. The
                // last entry is read-only and has no matching case in HandleUpdate, so it only
                // displays a placeholder and a hint.
                Title = "通知配置",
                Properties = new()
                {
                    new() { Id="appearance", Label="风格 (Appearance)", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Select, Value=_appearance.ToString(), Options=System.Enum.GetNames<ToastAppearance>().ToList() },
                    new() { Id="position", Label="位置 (Position)", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Select, Value=_position.ToString(), Options=System.Enum.GetNames<ToastPosition>().ToList() },
                    new() { Id="title", Label="标题 (Title)", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value=_title },
                    new() { Id="message", Label="内容 (Message)", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value=_message },
                    new() { Id="duration", Label="停留时长 (Timeout)", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Number, Value=_duration },
                    new() { Id="pauseOnHover", Label="悬停暂停 (PauseOnHover)", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value=_pauseOnHover },
                }
            },
            new()
            {
                Title = "基础属性 (继承)", Properties = new()
                {
                    new() { Id="id", Label="Id", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value=_id },
                    new() { Id="class", Label="Class", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value=_class },
                    new() { Id="style", Label="Style", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value=_style },
                    new() { Id="titleAttr", Label="Title", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value=_titleAttr },
                    new() { Id="additionalAttributes", Label="AdditionalAttributes", Type=BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value="Dictionary", IsReadOnly=true, Hint="Inspector does not support dictionary editing." }
                }
            }
        };
        // Builds the initial code text so the playground has a snippet on the first render, before
        // any inspector change.
        UpdateSnippets();
    }

    /// <summary>
    /// Handles one inspector change by its property Id, then rebuilds the snippets. An Id with no
    /// case changes no field but still triggers the rebuild.
    /// </summary>
    private void HandleUpdate(BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // Enum.Parse throws on a name that is not a member. The inspector offers only member
            // names, and a null value falls back to a fixed name.
            case "appearance": _appearance = System.Enum.Parse<ToastAppearance>(args.Value?.ToString() ?? "Success"); break;
            case "position": _position = System.Enum.Parse<ToastPosition>(args.Value?.ToString() ?? "TopRight"); break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
            case "message": _message = args.Value?.ToString() ?? ""; break;
            // Convert.ToInt32 accepts a boxed number of another numeric type or a numeric string,
            // so 5000.0 becomes 5000. A null value restores 3000.
            case "duration": _duration = System.Convert.ToInt32(args.Value ?? 3000); break;
            // The unboxing cast requires the value to be a boxed bool. A null value falls back to
            // true.
            case "pauseOnHover": _pauseOnHover = (bool)(args.Value ?? true); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "titleAttr": _titleAttr = args.Value?.ToString() ?? ""; break;
        }
        // Runs after every case so the displayed code never lags behind the field that just
        // changed.
        UpdateSnippets();
    }

    /// <summary>
    /// Fires one notification with the current _title, _message and _duration; an empty _title
    /// falls back to a title chosen by appearance. A missing position falls back to _position: for
    /// example, Warning with no position sends _title, _message, _duration and _position.
    /// </summary>
    private void ShowToast(ToastAppearance appearance, ToastPosition? position = null)
    {
        // Any appearance without its own arm, such as Neutral, gets the generic notice title.
        var defaultTitle = appearance switch
        {
            ToastAppearance.Success => "操作成功",
            ToastAppearance.Error => "发生错误",
            ToastAppearance.Warning => "系统警告",
            ToastAppearance.Accent => "重点提示",
            _ => "系统通知"
        };
        var title = string.IsNullOrEmpty(_title) ? defaultTitle : _title;
        ToastService.Notify(_message, title, appearance, _duration, position ?? _position);
    }

    // 全部风格示范
    private void ShowNeutral() => ToastService.Notify("消息内容", "系统通知", ToastAppearance.Neutral, 3000, _position);
    /// <summary>
    /// The style demos pass fixed text and a 3000 ms timeout, but they still use the selected
    /// _position. Changing the position in the inspector therefore moves these samples too.
    /// </summary>
    private void ShowAccent() => ToastService.Notify("消息内容", "重点提示", ToastAppearance.Accent, 3000, _position);
    private void ShowSuccess() => ToastService.Notify("保存成功", "操作成功", ToastAppearance.Success, 3000, _position);
    private void ShowWarning() => ToastService.Notify("请注意检查", "系统警告", ToastAppearance.Warning, 3000, _position);
    private void ShowError() => ToastService.Notify("操作失败，请重试", "发生错误", ToastAppearance.Error, 3000, _position);

    // 位置示范
    private void ShowAtPosition(ToastPosition pos) => ToastService.Notify($"来自 {pos} 的通知", pos.ToString(), ToastAppearance.Accent, 3000, pos);

    // PauseOnHover 示范
    private void ShowPauseDemo() => ToastService.Notify("鼠标悬停在此通知上将暂停自动关闭计时器", "悬停暂停演示", ToastAppearance.Accent, 5000, _position);

    // 时长示范
    private void ShowDuration1s() => ToastService.Notify("一闪即逝", "快速", ToastAppearance.Neutral, 1000, _position);
    /// <summary>
    /// Like the 1-second demo above, these duration demos differ only in text, style and timeout
    /// (1000, 3000 or 8000 ms), so display times can be compared side by side.
    /// </summary>
    private void ShowDuration3s() => ToastService.Notify("默认时长", "标准", ToastAppearance.Success, 3000, _position);
    private void ShowDuration8s() => ToastService.Notify("持续较长时间的通知，适合重要信息", "长通知", ToastAppearance.Warning, 8000, _position);

    // 无标题通知
    private void ShowNoTitleSuccess() => ToastService.Notify("文件已保存", appearance: ToastAppearance.Success, position: _position);
    /// <summary>
    /// Named arguments skip the title and the timeout and leave both to the optional parameter
    /// defaults of Notify. Only the message, style and position are given.
    /// </summary>
    private void ShowNoTitleWarning() => ToastService.Notify("请检查输入", appearance: ToastAppearance.Warning, position: _position);
    private void ShowNoTitleNeutral() => ToastService.Notify("网络连接已恢复", appearance: ToastAppearance.Neutral, position: _position);

    // ===== Preview Renders =====

    private RenderFragment RenderBlazor => builder =>
    {
        // Live preview for the inspector settings. The button calls ShowToast with the selected
        // appearance and no explicit position, so ShowToast falls back to _position.
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Contained);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(b2 =>
        {
            b2.OpenElement(0, "div");
            b2.AddAttribute(1, "class", "sx-toast-preview");

            b2.OpenComponent<SxButton>(0);
            b2.AddComponentParameter(1, "Appearance", ButtonAppearance.Accent);
            b2.AddComponentParameter(2, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ShowToast(_appearance)));
            b2.AddAttribute(3, "ChildContent", (RenderFragment)(b3 => b3.AddMarkupContent(0, "触发通知")));
            b2.CloseComponent();

            b2.OpenComponent<SxTypography>(0);
            b2.AddComponentParameter(1, "Variant", TypographyVariant.Small);
            // The interpolation runs at render time, so the text names the position chosen last.
            // The embedded newlines and spaces are emitted as part of the markup.
            b2.AddAttribute(2, "ChildContent", (RenderFragment)(b3 => b3.AddMarkupContent(0, $"\n                    通知将显示在页面 {_position} 位置\n                ")));
            b2.CloseComponent();

            b2.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Stacks five scenario groups. Each pairs an Effect fragment that fires live notifications
    /// with a fixed code string, all labelled as razor.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.L);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(b2 =>
        {
            b2.OpenComponent<WorkbenchScenarioGroup>(0);
            b2.AddComponentParameter(1, "Title", "全部风格 (All Appearances)");
            b2.AddComponentParameter(2, "Effect", RenderAllAppearances);
            b2.AddComponentParameter(3, "Code", _allAppearancesCode);
            b2.AddComponentParameter(4, "Language", "razor");
            b2.CloseComponent();

            b2.OpenComponent<WorkbenchScenarioGroup>(0);
            b2.AddComponentParameter(1, "Title", "位置展示 (Positions)");
            b2.AddComponentParameter(2, "Effect", RenderPositions);
            b2.AddComponentParameter(3, "Code", _positionsCode);
            b2.AddComponentParameter(4, "Language", "razor");
            b2.CloseComponent();

            b2.OpenComponent<WorkbenchScenarioGroup>(0);
            b2.AddComponentParameter(1, "Title", "悬停暂停 (PauseOnHover)");
            b2.AddComponentParameter(2, "Effect", RenderPauseOnHover);
            b2.AddComponentParameter(3, "Code", _pauseOnHoverCode);
            b2.AddComponentParameter(4, "Language", "razor");
            b2.CloseComponent();

            b2.OpenComponent<WorkbenchScenarioGroup>(0);
            b2.AddComponentParameter(1, "Title", "自定义时长");
            b2.AddComponentParameter(2, "Effect", RenderCustomDuration);
            b2.AddComponentParameter(3, "Code", _customDurationCode);
            b2.AddComponentParameter(4, "Language", "razor");
            b2.CloseComponent();

            b2.OpenComponent<WorkbenchScenarioGroup>(0);
            b2.AddComponentParameter(1, "Title", "无标题通知");
            b2.AddComponentParameter(2, "Effect", RenderNoTitle);
            b2.AddComponentParameter(3, "Code", _noTitleCode);
            b2.AddComponentParameter(4, "Language", "razor");
            b2.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// One button per style, each wired to its fixed Show method. Only the Accent button uses the
    /// accent button appearance; the rest use neutral.
    /// </summary>
    private RenderFragment RenderAllAppearances => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-toast-actions");

        builder.OpenComponent<SxButton>(0);
        builder.AddComponentParameter(1, "Appearance", ButtonAppearance.Neutral);
        builder.AddComponentParameter(2, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowNeutral));
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(b2 => b2.AddContent(0, "Neutral")));
        builder.CloseComponent();

        builder.OpenComponent<SxButton>(0);
        builder.AddComponentParameter(1, "Appearance", ButtonAppearance.Accent);
        builder.AddComponentParameter(2, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowAccent));
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(b2 => b2.AddContent(0, "Accent")));
        builder.CloseComponent();

        builder.OpenComponent<SxButton>(0);
        builder.AddComponentParameter(1, "Appearance", ButtonAppearance.Neutral);
        builder.AddComponentParameter(2, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowSuccess));
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(b2 => b2.AddContent(0, "Success")));
        builder.CloseComponent();

        builder.OpenComponent<SxButton>(0);
        builder.AddComponentParameter(1, "Appearance", ButtonAppearance.Neutral);
        builder.AddComponentParameter(2, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowWarning));
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(b2 => b2.AddContent(0, "Warning")));
        builder.CloseComponent();

        builder.OpenComponent<SxButton>(0);
        builder.AddComponentParameter(1, "Appearance", ButtonAppearance.Neutral);
        builder.AddComponentParameter(2, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowError));
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(b2 => b2.AddContent(0, "Error")));
        builder.CloseComponent();

        builder.CloseElement();
    };

    private RenderFragment RenderPositions => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-toast-actions");

        // Enumerates every ToastPosition member, so each member gets a button labelled with its
        // name. The sequence numbers repeat on each pass because every pass emits the same
        // structure.
        foreach (var pos in System.Enum.GetValues<ToastPosition>())
        {
            var p = pos; // capture loop variable
            builder.OpenComponent<SxButton>(0);
            builder.AddComponentParameter(1, "Appearance", ButtonAppearance.Neutral);
            // The lambda captures p, so each button sends its own position. ShowAtPosition uses
            // that position as both the title and the placement, with the Accent style and 3000
            // ms.
            builder.AddComponentParameter(2, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ShowAtPosition(p)));
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(b2 => b2.AddContent(0, p.ToString())));
            builder.CloseComponent();
        }

        builder.CloseElement();
    };

    /// <summary>
    /// A single accent button fires the 5000 ms demo. The longer timeout leaves time to hover over
    /// the notification.
    /// </summary>
    private RenderFragment RenderPauseOnHover => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-toast-actions");

        builder.OpenComponent<SxButton>(0);
        builder.AddComponentParameter(1, "Appearance", ButtonAppearance.Accent);
        builder.AddComponentParameter(2, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowPauseDemo));
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(b2 => b2.AddMarkupContent(0, "触发 5 秒通知（悬停暂停）")));
        builder.CloseComponent();

        builder.CloseElement();
        // Opened after the action div is closed, so the description renders as a sibling below the
        // buttons, not inside the action row.
        builder.OpenComponent<SxTypography>(0);
        builder.AddComponentParameter(1, "Variant", TypographyVariant.Small);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(b2 => b2.AddMarkupContent(0, "\n            默认启用 PauseOnHover，鼠标悬停在通知上时暂停自动关闭计时器。\n        ")));
        builder.CloseComponent();
    };

    /// <summary>
    /// Three buttons map to the fixed 1000, 3000 and 8000 ms demos. Their labels give those times
    /// in seconds.
    /// </summary>
    private RenderFragment RenderCustomDuration => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-toast-actions");

        builder.OpenComponent<SxButton>(0);
        builder.AddComponentParameter(1, "Appearance", ButtonAppearance.Neutral);
        builder.AddComponentParameter(2, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowDuration1s));
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(b2 => b2.AddMarkupContent(0, "1 秒")));
        builder.CloseComponent();

        builder.OpenComponent<SxButton>(0);
        builder.AddComponentParameter(1, "Appearance", ButtonAppearance.Neutral);
        builder.AddComponentParameter(2, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowDuration3s));
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(b2 => b2.AddMarkupContent(0, "3 秒 (默认)")));
        builder.CloseComponent();

        builder.OpenComponent<SxButton>(0);
        builder.AddComponentParameter(1, "Appearance", ButtonAppearance.Neutral);
        builder.AddComponentParameter(2, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowDuration8s));
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(b2 => b2.AddMarkupContent(0, "8 秒")));
        builder.CloseComponent();

        builder.CloseElement();
    };

    /// <summary>
    /// Three buttons for untitled notices in different styles. All of them follow the currently
    /// selected _position.
    /// </summary>
    private RenderFragment RenderNoTitle => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-toast-actions");

        builder.OpenComponent<SxButton>(0);
        builder.AddComponentParameter(1, "Appearance", ButtonAppearance.Neutral);
        builder.AddComponentParameter(2, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowNoTitleSuccess));
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(b2 => b2.AddMarkupContent(0, "无标题 Success")));
        builder.CloseComponent();

        builder.OpenComponent<SxButton>(0);
        builder.AddComponentParameter(1, "Appearance", ButtonAppearance.Neutral);
        builder.AddComponentParameter(2, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowNoTitleWarning));
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(b2 => b2.AddMarkupContent(0, "无标题 Warning")));
        builder.CloseComponent();

        builder.OpenComponent<SxButton>(0);
        builder.AddComponentParameter(1, "Appearance", ButtonAppearance.Neutral);
        builder.AddComponentParameter(2, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowNoTitleNeutral));
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(b2 => b2.AddMarkupContent(0, "无标题 Neutral")));
        builder.CloseComponent();

        builder.CloseElement();
    };

    /// <summary>
    /// Rebuilds the code text from the current fields. It writes only the arguments that differ
    /// from Neutral style, 3000 ms and the enum's default position. For example, Success, 3000 and
    /// the default position give a call ending in ToastAppearance.Success); with 8000 ms,
    /// ", timeout: 8000" follows that style part.
    /// </summary>
    private void UpdateSnippets()
    {
        // The HTML and config previews are fixed text, set again on each call.
        _htmlSnippet = "<!-- HTML preview not available for SxToast -->";
        _configSnippet = "No additional config preview.";
        var appearancePart = _appearance != ToastAppearance.Neutral ? $", ToastAppearance.{_appearance}" : "";
        var durationPart = _duration != 3000 ? $", timeout: {_duration}" : "";
        var positionPart = _position != default(ToastPosition) ? $", position: ToastPosition.{_position}" : "";
        // The snippet always includes the message and title, even when either is empty. It then
        // adds the optional parts in the order style, duration, position, each prefixed by a
        // comma.
        _currentCode = $"@inject ISxToastService ToastService\n\n@* 触发通知 *@\nToastService.Notify(\"{_message}\", \"{_title}\"{appearancePart}{durationPart}{positionPart});";
    }

    /// <summary>
    /// Filled by UpdateSnippets. OnInitialized replaces these empty initial values before the first
    /// render.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    /// <summary>
    /// Language tag passed to the playground together with _currentCode. Nothing in the class
    /// changes it.
    /// </summary>
    private string _codeLang = "razor";

    /// <summary>
    /// Fixed code samples for the scenario groups, written as verbatim strings with doubled quotes.
    /// Trim drops the line break after the opening quote. They are display text only and are not
    /// generated from the live handlers.
    /// </summary>
    private readonly string _allAppearancesCode = @"
@inject ISxToastService ToastService

<SxButton OnClick=""() => ToastService.Notify(\""消息内容\"", \""通知\"", ToastAppearance.Neutral)"">Neutral</SxButton>
<SxButton OnClick=""() => ToastService.Notify(\""消息内容\"", \""提示\"", ToastAppearance.Accent)"">Accent</SxButton>
<SxButton OnClick=""() => ToastService.Notify(\""保存成功\"", \""成功\"", ToastAppearance.Success)"">Success</SxButton>
<SxButton OnClick=""() => ToastService.Notify(\""请注意\"", \""警告\"", ToastAppearance.Warning)"">Warning</SxButton>
<SxButton OnClick=""() => ToastService.Notify(\""操作失败\"", \""错误\"", ToastAppearance.Error)"">Error</SxButton>".Trim();

    /// <summary>
    /// Lists one call per position using the named position argument, so style and timeout stay at
    /// the Notify defaults.
    /// </summary>
    private readonly string _positionsCode = @"
@inject ISxToastService ToastService

<SxButton OnClick=""() => ToastService.Notify(\""右上角\"", \""通知\"", position: ToastPosition.TopRight)"">TopRight</SxButton>
<SxButton OnClick=""() => ToastService.Notify(\""左上角\"", \""通知\"", position: ToastPosition.TopLeft)"">TopLeft</SxButton>
<SxButton OnClick=""() => ToastService.Notify(\""顶部居中\"", \""通知\"", position: ToastPosition.TopCenter)"">TopCenter</SxButton>
<SxButton OnClick=""() => ToastService.Notify(\""右下角\"", \""通知\"", position: ToastPosition.BottomRight)"">BottomRight</SxButton>
<SxButton OnClick=""() => ToastService.Notify(\""左下角\"", \""通知\"", position: ToastPosition.BottomLeft)"">BottomLeft</SxButton>
<SxButton OnClick=""() => ToastService.Notify(\""底部居中\"", \""通知\"", position: ToastPosition.BottomCenter)"">BottomCenter</SxButton>".Trim();

    /// <summary>
    /// Shows the markup-side PauseOnHover parameter on the component instead of a service call, in
    /// both its enabled and disabled forms.
    /// </summary>
    private readonly string _pauseOnHoverCode = @"
@* SxToast 默认启用 PauseOnHover，鼠标悬停时暂停自动关闭计时器 *@
<SxToast PauseOnHover=""true"" />

@* 禁用悬停暂停 *@
<SxToast PauseOnHover=""false"" />".Trim();

    /// <summary>
    /// Uses the named timeout argument, once with a title and once without.
    /// </summary>
    private readonly string _customDurationCode = @"
@inject ISxToastService ToastService

@* 1 秒快速通知 *@
<SxButton OnClick=""() => ToastService.Notify(\""闪过\"", timeout: 1000)"">1 秒</SxButton>

@* 10 秒持久通知 *@
<SxButton OnClick=""() => ToastService.Notify(\""持续显示\"", \""长通知\"", timeout: 10000)"">10 秒</SxButton>".Trim();

    /// <summary>
    /// Shows the untitled form: a message plus a named appearance, with title and timeout left out.
    /// </summary>
    private readonly string _noTitleCode = @"
@inject ISxToastService ToastService

@* 无标题的简洁通知 *@
<SxButton OnClick=""() => ToastService.Notify(\""文件已保存\"", appearance: ToastAppearance.Success)"">无标题通知</SxButton>".Trim();
}
