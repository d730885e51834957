/*
 * Renders a documentation page for the user bar. The page has a header, a playground that hosts a
 * live preview, three fixed sample scenarios, a property inspector and a generated markup snippet,
 * plus a style block for the demo containers. All editable state lives in private fields. The
 * inspector reports each edit to HandleUpdate, which writes the matching field and rebuilds the
 * snippet through UpdateSnippets; the next render reads the fields again through RenderBlazor.
 * OnInitialized must run first: it subscribes to locale changes, seeds the inspector from the
 * initial field values and produces the first snippet.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Components.App;
using BrinoRex.Core;
using BrinoRex.Workbench.Components;
using System.Collections.Generic;
using System.Linq;
using System;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// Routable page whose markup is written by hand in BuildRenderTree rather than in a template, so
/// every frame's sequence number below is a fixed literal; keep them constant per call site so
/// Blazor's diff can match frames between renders.
/// </summary>
[Route("/components/SxUserBar")]
public class UserBarPage : ComponentBase, IDisposable
{
    /// <summary>
    /// Source of the current culture name and of the Changed event; the page subscribes in
    /// OnInitialized and must unsubscribe in Dispose.
    /// </summary>
    [Inject] private ILocaleState Locale { get; set; } = default!;

    /// <summary>
    /// Initial values of the preview fields; OnInitialized copies them into the inspector items, so
    /// the inspector and the first preview start out identical.
    /// </summary>
    private string _userName = "张三";
    private string _userSubtitle = "admin@example.com";
    /// <summary>
    /// An empty string means no avatar URL; RenderBlazor turns it into null and UpdateSnippets
    /// leaves the attribute out.
    /// </summary>
    private string _userAvatarUrl = "";
    private AvatarPresence _userPresence = AvatarPresence.Online;
    private bool _showSettings = true;
    private bool _showQuickSettings = true;
    private bool _showLogout = true;
    private bool _useGlassEffect = true;
    /// <summary>
    /// Demo-only switch: it changes the container width class and the mock shell context, but never
    /// appears in the generated snippet.
    /// </summary>
    private bool _isCollapsed = false;
    /// <summary>
    /// Medium is the size UpdateSnippets treats as the default and omits from the snippet.
    /// </summary>
    private ControlSize _avatarSize = ControlSize.Medium;

    /// <summary>
    /// Inspector layout built once in OnInitialized; each item's Id must equal a case label in
    /// HandleUpdate, or edits to it change nothing but the snippet rebuild.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// Fixed at "razor"; it tells the playground how to present _currentCode.
    /// </summary>
    private string _codeLang = "razor";
    /// <summary>
    /// These two previews are set to constant texts by UpdateSnippets; only _currentCode changes
    /// with the edited values.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";

    /// <summary>
    /// Only the exact culture name "en-US" counts as English; for example "en-GB" or "zh-CN" both
    /// select the Chinese text.
    /// </summary>
    private bool IsEnglish => Locale.CultureName == "en-US";
    /// <summary>
    /// Picks one of two literal texts per call, so the choice is re-made on every render that calls
    /// it, not cached.
    /// </summary>
    private string L(string en, string zh) => IsEnglish ? en : zh;

    /// <summary>
    /// Builds the header, then a section holding a page box that holds the playground, then a
    /// literal style block that the demo containers rely on.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, nameof(SxPageHeader.Title), "SxUserBar 用户栏");
        builder.AddComponentParameter(2, nameof(SxPageHeader.Description), L("User bar component for sidebar bottom, displaying user info with a popup menu.", "侧边栏底部用户栏组件，显示用户信息并提供弹出菜单。"));
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, nameof(SxSection.GutterSize), ControlSize.None);
        builder.AddComponentParameter(6, nameof(SxSection.Fill), true);
        // Each ChildContent lambda is a separate fragment with its own builder, so its sequence
        // numbers continue from the parent only by convention and not by necessity.
        builder.AddAttribute(7, nameof(SxSection.ChildContent), (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(8);
            sectionBuilder.AddComponentParameter(9, nameof(SxPageBox.Fill), true);
            sectionBuilder.AddComponentParameter(10, nameof(SxPageBox.PaddingSize), ControlSize.None);
            sectionBuilder.AddComponentParameter(11, nameof(SxPageBox.EnableSafeArea), false);
            sectionBuilder.AddAttribute(12, nameof(SxPageBox.ChildContent), (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxComponentPlayground>(13);
                boxBuilder.AddComponentParameter(14, nameof(SxComponentPlayground.ComponentName), "SxUserBar");
                // The fragment properties return new delegates on each access, and Blazor cannot
                // prove a delegate unchanged, so the playground re-renders whenever the page does.
                boxBuilder.AddComponentParameter(15, nameof(SxComponentPlayground.Showcase), RenderShowcase);
                boxBuilder.AddComponentParameter(16, nameof(SxComponentPlayground.BlazorPreview), RenderBlazor);
                // Passes the current snippet strings by value; after HandleUpdate rebuilds them,
                // the new text reaches the playground on the re-render that follows the event.
                boxBuilder.AddComponentParameter(17, nameof(SxComponentPlayground.HtmlPreview), _htmlSnippet);
                boxBuilder.AddComponentParameter(18, nameof(SxComponentPlayground.ConfigPreview), _configSnippet);
                boxBuilder.AddComponentParameter(19, nameof(SxComponentPlayground.CurrentCode), _currentCode);
                boxBuilder.AddComponentParameter(20, nameof(SxComponentPlayground.CodeLanguage), _codeLang);
                boxBuilder.AddComponentParameter(21, nameof(SxComponentPlayground.InspectorGroups), _inspectorGroups);
                // Created with this page as receiver, so after HandleUpdate returns Blazor calls
                // StateHasChanged on the page; that is why HandleUpdate never calls it itself.
                boxBuilder.AddComponentParameter(22, nameof(SxComponentPlayground.OnPropertyUpdate), EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(23, "\n\n\n");
        // Page-level styles for the demo containers: the collapsed modifier narrows the container
        // to 56px and turns nav items into 36px squares, and the nav area takes the remaining
        // height above the user bar.
        builder.AddMarkupContent(24, """
<style>
    .sx-userbar-demo-container {
        display: flex;
        flex-direction: column;
        width: 100%;
        height: 100%;
        background: var(--sx-colorNeutralBackground1);
        border: 1px solid var(--sx-colorNeutralStroke2);
        border-radius: var(--sx-borderRadiusMedium);
        overflow: hidden;
    }

    .sx-userbar-demo-container--collapsed {
        width: 56px;
    }

    .sx-userbar-demo-nav {
        flex: 1;
        display: flex;
        flex-direction: column;
        gap: var(--sx-spacing-s);
        padding: var(--sx-spacing-m);
        overflow-y: auto;
    }

    .sx-userbar-demo-nav-item {
        height: 36px;
        background: var(--sx-colorNeutralBackground3);
        border-radius: var(--sx-borderRadiusSmall);
    }

    .sx-userbar-demo-container--collapsed .sx-userbar-demo-nav-item {
        height: 36px;
        width: 36px;
    }
</style>
""");
    }

    /// <summary>
    /// Runs before the first render, so the inspector groups and _currentCode already hold values
    /// when BuildRenderTree passes them to the playground.
    /// </summary>
    protected override void OnInitialized()
    {
        // Subscribed here and removed in Dispose; without the removal the locale state, which can
        // outlive the page, would keep calling StateHasChanged on a disposed component.
        Locale.Changed += OnLocaleChanged;

        // Group titles and the collapsed label are localized once here, with the culture current
        // at initialization. Select options come from Enum.GetNames, so each chosen value is an
        // exact enum name that Enum.Parse in HandleUpdate accepts.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                Title = L("User Information", "用户信息"),
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "userName", Label = "UserName", Type = SxPropertyInspector.PropertyType.String, Value = _userName },
                    new() { Id = "userSubtitle", Label = "UserSubtitle", Type = SxPropertyInspector.PropertyType.String, Value = _userSubtitle },
                    new() { Id = "userAvatarUrl", Label = "UserAvatarUrl", Type = SxPropertyInspector.PropertyType.String, Value = _userAvatarUrl },
                    new() { Id = "userPresence", Label = "UserPresence", Type = SxPropertyInspector.PropertyType.Select, Value = _userPresence.ToString(), Options = Enum.GetNames<AvatarPresence>().ToList() }
                }
            },
            new()
            {
                Title = L("Menu Items", "菜单项"),
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "showSettings", Label = "ShowSettings", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showSettings },
                    new() { Id = "showQuickSettings", Label = "ShowQuickSettings", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showQuickSettings },
                    new() { Id = "showLogout", Label = "ShowLogout", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showLogout }
                }
            },
            new()
            {
                Title = L("Appearance", "外观"),
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "useGlassEffect", Label = "UseGlassEffect", Type = SxPropertyInspector.PropertyType.Boolean, Value = _useGlassEffect },
                    new() { Id = "avatarSize", Label = "AvatarSize", Type = SxPropertyInspector.PropertyType.Select, Value = _avatarSize.ToString(), Options = Enum.GetNames<ControlSize>().ToList() },
                    new() { Id = "isCollapsed", Label = L("Collapsed (Demo)", "折叠状态（演示）"), Type = SxPropertyInspector.PropertyType.Boolean, Value = _isCollapsed }
                }
            }
        };

        // Produces the first snippet from the initial fields, so the code panel is filled before
        // any edit.
        UpdateSnippets();
    }

    /// <summary>
    /// Maps an inspector edit to one field by its Id, then regenerates the snippet. Ids that match
    /// no case leave every field unchanged.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // Text fields store a null value as an empty string, which both the preview and
            // UpdateSnippets treat as not set.
            case "userName": _userName = args.Value?.ToString() ?? ""; break;
            case "userSubtitle": _userSubtitle = args.Value?.ToString() ?? ""; break;
            case "userAvatarUrl": _userAvatarUrl = args.Value?.ToString() ?? ""; break;
            // A null value falls back to the name "None", so clearing the selection yields
            // AvatarPresence.None, which UpdateSnippets omits.
            case "userPresence": _userPresence = Enum.Parse<AvatarPresence>(args.Value?.ToString() ?? "None"); break;
            // Boolean items arrive boxed; a null value falls back to true for the menu and glass
            // switches but to false for isCollapsed, matching each field's initial value.
            case "showSettings": _showSettings = (bool)(args.Value ?? true); break;
            case "showQuickSettings": _showQuickSettings = (bool)(args.Value ?? true); break;
            case "showLogout": _showLogout = (bool)(args.Value ?? true); break;
            case "useGlassEffect": _useGlassEffect = (bool)(args.Value ?? true); break;
            case "avatarSize": _avatarSize = Enum.Parse<ControlSize>(args.Value?.ToString() ?? "Medium"); break;
            case "isCollapsed": _isCollapsed = (bool)(args.Value ?? false); break;
        }
        // Runs after every edit, even for an unknown Id, so _currentCode always reflects the
        // fields at this point.
        UpdateSnippets();
    }

    /// <summary>
    /// These handlers only write to the console; they exist to give the preview and sample user
    /// bars callbacks to invoke.
    /// </summary>
    private void HandleLogout()
    {
        Console.WriteLine("Logout clicked");
    }

    private void HandleSettings()
    {
        Console.WriteLine("Settings clicked");
    }

    private void HandleUserClick()
    {
        Console.WriteLine("User clicked");
    }

    /// <summary>
    /// Live preview. The lambda reads the fields when Blazor invokes it, not when the property is
    /// read, so it always shows the latest values set by HandleUpdate.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        // Artboard starts at 320 by 480 and is kept at no less than 200 by 300; the values are
        // doubles because the artboard parameters take doubles.
        builder.AddComponentParameter(1, nameof(SxArtboard.DefaultWidth), 320.0);
        builder.AddComponentParameter(2, nameof(SxArtboard.DefaultHeight), 480.0);
        builder.AddComponentParameter(3, nameof(SxArtboard.MinWidth), 200.0);
        builder.AddComponentParameter(4, nameof(SxArtboard.MinHeight), 300.0);
        builder.AddAttribute(5, nameof(SxArtboard.ChildContent), (RenderFragment)(__builder =>
        {
            __builder.OpenElement(0, "div");
            // When _isCollapsed is true the collapsed modifier class is added, which the page
            // style block narrows to 56px.
            __builder.AddAttribute(1, "class", "sx-userbar-demo-container " + (_isCollapsed ? "sx-userbar-demo-container--collapsed" : ""));
            // Five empty placeholder items stand in for a navigation list, so the user bar sits
            // below a filled nav area as it would in a sidebar.
            __builder.AddMarkupContent(2, @"<div class=""sx-userbar-demo-nav""><div class=""sx-userbar-demo-nav-item""></div>
                    <div class=""sx-userbar-demo-nav-item""></div>
                    <div class=""sx-userbar-demo-nav-item""></div>
                    <div class=""sx-userbar-demo-nav-item""></div>
                    <div class=""sx-userbar-demo-nav-item""></div></div>
                ");
            // The user bar is wrapped in a cascading shell context so it receives the collapsed
            // flag just as it would inside an app shell.
            __builder.OpenComponent<CascadingValue<SxAppShellContext>>(3);
            // GetMockShellContext builds a new context on every render, carrying the current
            // _isCollapsed.
            __builder.AddComponentParameter(4, nameof(CascadingValue<SxAppShellContext>.Value), GetMockShellContext());
            // IsFixed is false here, unlike the fixed samples, because the context changes when
            // the collapsed switch is toggled, and descendants must be notified of the new value.
            __builder.AddComponentParameter(5, nameof(CascadingValue<SxAppShellContext>.IsFixed), false);
            __builder.AddComponentParameter(6, nameof(CascadingValue<SxAppShellContext>.ChildContent), (RenderFragment)delegate(RenderTreeBuilder __builder2)
            {
                __builder2.OpenComponent<SxUserBar>(0);
                __builder2.AddComponentParameter(1, nameof(SxUserBar.UserName), _userName);
                __builder2.AddComponentParameter(2, nameof(SxUserBar.UserSubtitle), _userSubtitle);
                // Passes null when the text field is empty, so an empty box is forwarded as no URL
                // rather than as an empty string.
                __builder2.AddComponentParameter(3, nameof(SxUserBar.UserAvatarUrl), string.IsNullOrEmpty(_userAvatarUrl) ? null : _userAvatarUrl);
                __builder2.AddComponentParameter(4, nameof(SxUserBar.UserPresence), _userPresence);
                __builder2.AddComponentParameter(5, nameof(SxUserBar.ShowSettings), _showSettings);
                __builder2.AddComponentParameter(6, nameof(SxUserBar.ShowQuickSettings), _showQuickSettings);
                __builder2.AddComponentParameter(7, nameof(SxUserBar.ShowLogout), _showLogout);
                __builder2.AddComponentParameter(8, nameof(SxUserBar.UseGlassEffect), _useGlassEffect);
                __builder2.AddComponentParameter(9, nameof(SxUserBar.AvatarSize), _avatarSize);
                // Each callback is created with this page as receiver, so a click also causes the
                // page to re-render after the console write.
                __builder2.AddComponentParameter(10, nameof(SxUserBar.OnLogout), Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, HandleLogout));
                __builder2.AddComponentParameter(11, nameof(SxUserBar.OnSettings), Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, HandleSettings));
                __builder2.AddComponentParameter(12, nameof(SxUserBar.OnUserClick), Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, HandleUserClick));
                __builder2.CloseComponent();
            });
            __builder.CloseComponent();
            __builder.CloseElement();
        }));
        builder.CloseComponent();
    };

    // 模拟 SxAppShellContext
    private SxAppShellContext GetMockShellContext()
    {
        // Only the collapsed flag comes from page state; the toggle is shown, hover flyout and
        // search shortcut are off, and every action delegate is null, so the mock offers no
        // working shell actions.
        return new SxAppShellContext(
            Collapsed: _isCollapsed,
            ShowToggle: true,
            AllowCollapsedHoverFlyout: false,
            EnableSearchShortcut: false,
            ToggleCollapsed: null,
            SetCollapsed: null,
            OpenSearchAsync: null,
            CloseSearchAsync: null,
            RefreshNavigationAsync: null,
            OpenNotificationsAsync: null,
            CloseNotificationsAsync: null,
            OpenConnectionAsync: null,
            CloseConnectionAsync: null,
            TriggerPrimaryActionAsync: null
        );
    }

    /// <summary>
    /// Lays out the three sample scenarios vertically with a large gap; each one pairs a live
    /// effect with a fixed code string and the razor language tag.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, nameof(SxStack.Orientation), StackOrientation.Vertical);
        builder.AddComponentParameter(2, nameof(SxStack.Gap), ControlSize.Large);
        builder.AddAttribute(3, nameof(SxStack.ChildContent), (RenderFragment)(__builder =>
        {
            // The scenario titles go through L on each render, so they follow locale changes,
            // while the code strings stay unchanged.
            __builder.OpenComponent<WorkbenchScenarioGroup>(0);
            __builder.AddComponentParameter(1, nameof(WorkbenchScenarioGroup.Title), L("Basic Usage", "基础用法"));
            __builder.AddComponentParameter(2, nameof(WorkbenchScenarioGroup.Effect), RenderBasicEffect);
            __builder.AddComponentParameter(3, nameof(WorkbenchScenarioGroup.Code), _blazorBasicCode);
            __builder.AddComponentParameter(4, nameof(WorkbenchScenarioGroup.Language), "razor");
            __builder.CloseComponent();

            __builder.AddMarkupContent(5, "\n            ");
            __builder.OpenComponent<WorkbenchScenarioGroup>(6);
            __builder.AddComponentParameter(7, nameof(WorkbenchScenarioGroup.Title), L("With Custom Menu Items", "自定义菜单项"));
            __builder.AddComponentParameter(8, nameof(WorkbenchScenarioGroup.Effect), RenderCustomMenuEffect);
            __builder.AddComponentParameter(9, nameof(WorkbenchScenarioGroup.Code), _blazorCustomMenuCode);
            __builder.AddComponentParameter(10, nameof(WorkbenchScenarioGroup.Language), "razor");
            __builder.CloseComponent();

            __builder.AddMarkupContent(11, "\n            ");
            __builder.OpenComponent<WorkbenchScenarioGroup>(12);
            __builder.AddComponentParameter(13, nameof(WorkbenchScenarioGroup.Title), L("Collapsed State", "折叠状态"));
            __builder.AddComponentParameter(14, nameof(WorkbenchScenarioGroup.Effect), RenderCollapsedEffect);
            __builder.AddComponentParameter(15, nameof(WorkbenchScenarioGroup.Code), _blazorCollapsedCode);
            __builder.AddComponentParameter(16, nameof(WorkbenchScenarioGroup.Language), "razor");
            __builder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Fixed basic sample at 280 by 400 pixels: expanded context, settings and logout callbacks,
    /// and none of the editable page fields.
    /// </summary>
    private RenderFragment RenderBasicEffect => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-userbar-demo-container");
        builder.AddAttribute(2, "style", "width: 280px; height: 400px;");
        builder.AddMarkupContent(3, @"<div class=""sx-userbar-demo-nav""><div class=""sx-userbar-demo-nav-item""></div>
                <div class=""sx-userbar-demo-nav-item""></div>
                <div class=""sx-userbar-demo-nav-item""></div></div>
            ");
        // Each sample builds its own expanded or collapsed context inline instead of calling
        // GetMockShellContext, so the samples do not follow the collapsed switch.
        builder.OpenComponent<CascadingValue<SxAppShellContext>>(4);
        builder.AddComponentParameter(5, nameof(CascadingValue<SxAppShellContext>.Value), new SxAppShellContext(
                Collapsed: false,
                ShowToggle: true,
                AllowCollapsedHoverFlyout: false,
                EnableSearchShortcut: false,
                ToggleCollapsed: null,
                SetCollapsed: null,
                OpenSearchAsync: null,
                CloseSearchAsync: null,
                RefreshNavigationAsync: null,
                OpenNotificationsAsync: null,
                CloseNotificationsAsync: null,
                OpenConnectionAsync: null,
                CloseConnectionAsync: null,
                TriggerPrimaryActionAsync: null
            ));
        // IsFixed is true because this context is constant within the sample, so no change
        // notifications are needed.
        builder.AddComponentParameter(6, nameof(CascadingValue<SxAppShellContext>.IsFixed), true);
        // Only the parameters set here are passed, so every other user bar parameter keeps the
        // component's own value.
        builder.AddComponentParameter(7, nameof(CascadingValue<SxAppShellContext>.ChildContent), (RenderFragment)delegate(RenderTreeBuilder __builder2)
            {
                __builder2.OpenComponent<SxUserBar>(0);
                __builder2.AddComponentParameter(1, nameof(SxUserBar.UserName), "张三");
                __builder2.AddComponentParameter(2, nameof(SxUserBar.UserSubtitle), "admin@example.com");
                __builder2.AddComponentParameter(3, nameof(SxUserBar.UserPresence), AvatarPresence.Online);
                __builder2.AddComponentParameter(4, nameof(SxUserBar.OnLogout), Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, HandleLogout));
                __builder2.AddComponentParameter(5, nameof(SxUserBar.OnSettings), Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, HandleSettings));
                __builder2.CloseComponent();
            });
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Fixed sample showing a busy user with the quick settings entry hidden and two extra menu
    /// items supplied through MenuContent.
    /// </summary>
    private RenderFragment RenderCustomMenuEffect => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-userbar-demo-container");
        builder.AddAttribute(2, "style", "width: 280px; height: 400px;");
        builder.AddMarkupContent(3, @"<div class=""sx-userbar-demo-nav""><div class=""sx-userbar-demo-nav-item""></div>
                <div class=""sx-userbar-demo-nav-item""></div></div>
            ");
        builder.OpenComponent<CascadingValue<SxAppShellContext>>(4);
        builder.AddComponentParameter(5, nameof(CascadingValue<SxAppShellContext>.Value), new SxAppShellContext(
                Collapsed: false,
                ShowToggle: true,
                AllowCollapsedHoverFlyout: false,
                EnableSearchShortcut: false,
                ToggleCollapsed: null,
                SetCollapsed: null,
                OpenSearchAsync: null,
                CloseSearchAsync: null,
                RefreshNavigationAsync: null,
                OpenNotificationsAsync: null,
                CloseNotificationsAsync: null,
                OpenConnectionAsync: null,
                CloseConnectionAsync: null,
                TriggerPrimaryActionAsync: null
            ));
        builder.AddComponentParameter(6, nameof(CascadingValue<SxAppShellContext>.IsFixed), true);
        builder.AddComponentParameter(7, nameof(CascadingValue<SxAppShellContext>.ChildContent), (RenderFragment)delegate(RenderTreeBuilder __builder2)
            {
                __builder2.OpenComponent<SxUserBar>(0);
                __builder2.AddComponentParameter(1, nameof(SxUserBar.UserName), "李四");
                __builder2.AddComponentParameter(2, nameof(SxUserBar.UserSubtitle), "user@example.com");
                __builder2.AddComponentParameter(3, nameof(SxUserBar.UserPresence), AvatarPresence.Busy);
                // Quick settings are turned off so the extra items below stand out in the popup
                // menu.
                __builder2.AddComponentParameter(4, nameof(SxUserBar.ShowQuickSettings), false);
                __builder2.AddComponentParameter(5, nameof(SxUserBar.OnLogout), Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, HandleLogout));
                // Menu item texts go through L, so they switch language with the page; the icon
                // names are passed through unchanged.
                __builder2.AddComponentParameter(6, nameof(SxUserBar.MenuContent), (RenderFragment)(__builder3 =>
                {
                    __builder3.OpenComponent<SxMenuItem>(0);
                    __builder3.AddComponentParameter(1, nameof(SxMenuItem.Text), L("My Orders", "我的订单"));
                    __builder3.AddComponentParameter(2, nameof(SxMenuItem.Icon), "shopping-cart");
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(3, "\n                        ");
                    __builder3.OpenComponent<SxMenuItem>(4);
                    __builder3.AddComponentParameter(5, nameof(SxMenuItem.Text), L("Messages", "消息中心"));
                    __builder3.AddComponentParameter(6, nameof(SxMenuItem.Icon), "bell");
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
            });
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Fixed collapsed sample. Both the modifier class and the inline style set the width to 56px,
    /// and the context marks the shell as collapsed.
    /// </summary>
    private RenderFragment RenderCollapsedEffect => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-userbar-demo-container sx-userbar-demo-container--collapsed");
        // The inline style also fixes the height at 400px to match the other two samples.
        builder.AddAttribute(2, "style", "width: 56px; height: 400px;");
        builder.AddMarkupContent(3, @"<div class=""sx-userbar-demo-nav""><div class=""sx-userbar-demo-nav-item""></div>
                <div class=""sx-userbar-demo-nav-item""></div>
                <div class=""sx-userbar-demo-nav-item""></div></div>
            ");
        builder.OpenComponent<CascadingValue<SxAppShellContext>>(4);
        // Collapsed is true here, which is how this sample gets its collapsed look from the
        // context, independent of _isCollapsed.
        builder.AddComponentParameter(5, nameof(CascadingValue<SxAppShellContext>.Value), new SxAppShellContext(
                Collapsed: true,
                ShowToggle: true,
                AllowCollapsedHoverFlyout: false,
                EnableSearchShortcut: false,
                ToggleCollapsed: null,
                SetCollapsed: null,
                OpenSearchAsync: null,
                CloseSearchAsync: null,
                RefreshNavigationAsync: null,
                OpenNotificationsAsync: null,
                CloseNotificationsAsync: null,
                OpenConnectionAsync: null,
                CloseConnectionAsync: null,
                TriggerPrimaryActionAsync: null
            ));
        builder.AddComponentParameter(6, nameof(CascadingValue<SxAppShellContext>.IsFixed), true);
        builder.AddComponentParameter(7, nameof(CascadingValue<SxAppShellContext>.ChildContent), (RenderFragment)delegate(RenderTreeBuilder __builder2)
            {
                __builder2.OpenComponent<SxUserBar>(0);
                __builder2.AddComponentParameter(1, nameof(SxUserBar.UserName), "王五");
                __builder2.AddComponentParameter(2, nameof(SxUserBar.UserPresence), AvatarPresence.Away);
                __builder2.AddComponentParameter(3, nameof(SxUserBar.OnLogout), Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, HandleLogout));
                __builder2.CloseComponent();
            });
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Rebuilds the three snippet strings from the fields; called from OnInitialized and after
    /// every inspector edit.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = "<!-- HTML preview not available for SxUserBar -->";
        _configSnippet = "No additional config preview.";
        // Each attribute fragment carries its own leading space and is empty when the field holds
        // the value treated as default, so the fragments can be joined with no separators.
        var userNameAttr = string.IsNullOrEmpty(_userName) ? "" : $" UserName=\"{_userName}\"";
        var userSubtitleAttr = string.IsNullOrEmpty(_userSubtitle) ? "" : $" UserSubtitle=\"{_userSubtitle}\"";
        var avatarAttr = string.IsNullOrEmpty(_userAvatarUrl) ? "" : $" UserAvatarUrl=\"{_userAvatarUrl}\"";
        // For example, Busy becomes the fragment UserPresence="AvatarPresence.Busy", while None
        // yields nothing.
        var presenceAttr = _userPresence == AvatarPresence.None ? "" : $" UserPresence=\"AvatarPresence.{_userPresence}\"";
        var settingsAttr = _showSettings ? "" : " ShowSettings=\"false\"";
        var quickAttr = _showQuickSettings ? "" : " ShowQuickSettings=\"false\"";
        var logoutAttr = _showLogout ? "" : " ShowLogout=\"false\"";
        var glassAttr = _useGlassEffect ? "" : " UseGlassEffect=\"false\"";
        // Example: with the name and subtitle cleared, presence set to None, settings off and size
        // Large, the first line becomes <SxUserBar ShowSettings="false"
        // AvatarSize="ControlSize.Large">.
        var sizeAttr = _avatarSize == ControlSize.Medium ? "" : $" AvatarSize=\"ControlSize.{_avatarSize}\"";

        // The field values are inserted into the attribute text exactly as typed; the three
        // callbacks are always listed on their own lines, whatever the field values.
        _currentCode = $"""
<SxUserBar{userNameAttr}{userSubtitleAttr}{avatarAttr}{presenceAttr}{settingsAttr}{quickAttr}{logoutAttr}{glassAttr}{sizeAttr}
           OnLogout="HandleLogout"
           OnSettings="HandleSettings"
           OnUserClick="HandleUserClick" />
""";
    }

    /// <summary>
    /// InvokeAsync runs StateHasChanged on the renderer's context, because the Changed event can be
    /// raised from outside that context.
    /// </summary>
    private void OnLocaleChanged() => InvokeAsync(StateHasChanged);
    /// <summary>
    /// Removes the handler added in OnInitialized; Blazor calls this when the page is removed from
    /// the render tree.
    /// </summary>
    public void Dispose() => Locale.Changed -= OnLocaleChanged;

    /// <summary>
    /// Sample source shown as text next to the basic effect; the services it names appear only
    /// inside this string. These readonly fields are set by their initializers before any render,
    /// even though they are declared after the code that reads them.
    /// </summary>
    private readonly string _blazorBasicCode = """
<SxUserBar UserName="张三"
           UserSubtitle="admin@example.com"
           UserPresence="AvatarPresence.Online"
           OnLogout="HandleLogout"
           OnSettings="HandleSettings" />

@code {
    private async Task HandleLogout()
    {
        await AuthService.LogoutAsync();
        Nav.NavigateTo("/login");
    }

    private void HandleSettings()
    {
        Nav.NavigateTo("/settings");
    }
}
""".Trim();

    /// <summary>
    /// Text shown beside the custom menu sample; the literal OnClick="..." placeholders are display
    /// text only and are never run.
    /// </summary>
    private readonly string _blazorCustomMenuCode = """
<SxUserBar UserName="张三"
           UserSubtitle="admin@example.com"
           OnLogout="HandleLogout">
    <MenuContent>
        <SxMenuItem Text="My Orders" Icon="shopping-cart" OnClick="..." />
        <SxMenuItem Text="Messages" Icon="bell" OnClick="..." />
    </MenuContent>
</SxUserBar>
""".Trim();

    /// <summary>
    /// Text shown beside the collapsed sample. It shows the collapsed flag set on an app shell,
    /// whereas the live effect gets the same flag from an inline context.
    /// </summary>
    private readonly string _blazorCollapsedCode = """
<!-- In collapsed state (from SxAppShell), only avatar is shown -->
<SxAppShell Collapsed="true">
    <Navigation>
        <SxNavMenu>...</SxNavMenu>
        <SxUserBar UserName="张三" OnLogout="HandleLogout" />
    </Navigation>
</SxAppShell>
""".Trim();
}
