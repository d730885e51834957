/*
 * Draws a colour preview sidebar directly with RenderTreeBuilder, in three blocks: primary colour
 * presets and inputs, background colour presets and inputs with a clear button, and apply and
 * reset actions. Every control writes only to the injected ColorPreviewState, and free text goes
 * through NormalizeHex first; the global theme changes only when ApplyToGlobal runs. The component
 * seeds that preview state from the global theme when it initialises, re-renders whenever the
 * preview state raises OnChanged, and drops its subscription on dispose.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using BrinoRex.Blazor.Components;
using BrinoRex.Core;
using BrinoRex.Workbench.Services;

namespace BrinoRex.Workbench.Pages;

public class ColorPreviewSidebar : ComponentBase, IDisposable
{
    [Inject] private IThemeState ThemeState { get; set; } = null!;
    /// <summary>
    /// Preview values live here rather than in ThemeState, so picking colours does not touch the
    /// global theme until ApplyToGlobal copies them across.
    /// </summary>
    [Inject] private ColorPreviewState State { get; set; } = null!;

    /// <summary>
    /// Preset values are compared to the state by exact string, so their casing decides whether a
    /// swatch shows as active.
    /// </summary>
    private static readonly string[] _presetPrimary =
    [
        "#F7630C", "#E74856", "#0078D4", "#0099BC",
        "#7A7574", "#767676", "#FF8C00", "#E81123",
        "#0063B1", "#2D7D9A", "#9B9B9B", "#5D5A58",
        "#FFB900", "#C30052", "#8764B8", "#00B7C3"
    ];

    private static readonly string[] _presetBackground =
    [
        "#FFFFFF", "#FAFAFA", "#F5F5F5", "#F0F0F0",
        "#FFFFF0", "#FFF8F0", "#F0F8FF", "#F5FFF5",
        "#1A1A1A", "#1E1E1E", "#252525", "#2D2D2D",
    ];

    /// <summary>
    /// Sequence numbers are fixed literals, one per source position, as the renderer's diff
    /// requires; a new element needs its own unused number.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "color-sidebar");

        // ======== 主题色 ========
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "color-sidebar-section");

        builder.OpenComponent<SxTypography>(4);
        builder.AddComponentParameter(5, "Variant", TypographyVariant.Subtitle2);
        builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(content => content.AddContent(7, "主题色")));
        builder.CloseComponent();

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "color-sidebar-presets");
        // Every swatch reuses the same sequence numbers, so the renderer diffs the buttons by
        // position; that works because the static preset order never changes.
        foreach (var color in _presetPrimary)
        {
            builder.OpenElement(10, "button");
            // Comparison is case-sensitive: a state value of #f7630c, as a native colour input
            // reports in lowercase, will not mark the #F7630C swatch active.
            builder.AddAttribute(11, "class", "preset-btn " + (color == State.PrimarySeedHex ? "active" : ""));
            builder.AddAttribute(12, "style", "background: " + color + ";");
            builder.AddAttribute(13, "title", color);
            // Each foreach iteration has its own color variable, so each lambda applies the colour
            // of its own button.
            builder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ApplyPrimary(color)));
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "color-sidebar-input");

        builder.OpenComponent<SxInput>(17);
        // The text box shows the state value and sends edits through OnPrimaryHexChanged, which
        // drops blank text, so erasing the field leaves the previous colour in state.
        builder.AddComponentParameter(18, "Value", State.PrimarySeedHex);
        builder.AddComponentParameter(19, "ValueChanged", EventCallback.Factory.Create<string>(this, OnPrimaryHexChanged));
        builder.AddComponentParameter(20, "Placeholder", "#FF6600");
        builder.AddComponentParameter(21, "Appearance", SxInputAppearance.Outline);
        builder.AddComponentParameter(22, "Compact", true);
        builder.AddComponentParameter(23, "IconStart", "hashtag");
        builder.CloseComponent();

        builder.OpenElement(24, "input");
        builder.AddAttribute(25, "type", "color");
        builder.AddAttribute(26, "value", State.PrimarySeedHex);
        // Only onchange is handled, so the state updates when the picker commits a value rather
        // than while the user drags.
        builder.AddAttribute(27, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnPrimaryPickerChanged));
        builder.AddAttribute(28, "class", "native-picker");
        builder.AddAttribute(29, "title", "拾色器");
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();

        // ======== 背景色 ========
        builder.OpenElement(30, "div");
        builder.AddAttribute(31, "class", "color-sidebar-section");

        builder.OpenComponent<SxTypography>(32);
        builder.AddComponentParameter(33, "Variant", TypographyVariant.Subtitle2);
        builder.AddComponentParameter(34, "ChildContent", (RenderFragment)(content => content.AddContent(35, "背景色")));
        builder.CloseComponent();

        builder.OpenElement(36, "div");
        builder.AddAttribute(37, "class", "color-sidebar-presets");
        foreach (var color in _presetBackground)
        {
            builder.OpenElement(38, "button");
            builder.AddAttribute(39, "class", "preset-btn " + (color == State.BackgroundSeedHex ? "active" : ""));
            builder.AddAttribute(40, "style", "background: " + color + ";");
            builder.AddAttribute(41, "title", color);
            builder.AddAttribute(42, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ApplyBackground(color)));
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(43, "div");
        builder.AddAttribute(44, "class", "color-sidebar-input");

        builder.OpenComponent<SxInput>(45);
        builder.AddComponentParameter(46, "Value", State.BackgroundSeedHex);
        builder.AddComponentParameter(47, "ValueChanged", EventCallback.Factory.Create<string>(this, OnBgHexChanged));
        builder.AddComponentParameter(48, "Placeholder", "#FFFFFF");
        builder.AddComponentParameter(49, "Appearance", SxInputAppearance.Outline);
        builder.AddComponentParameter(50, "Compact", true);
        builder.AddComponentParameter(51, "IconStart", "hashtag");
        builder.CloseComponent();

        builder.OpenElement(52, "input");
        builder.AddAttribute(53, "type", "color");
        // A colour input needs a value; while the background is cleared it shows white, though the
        // state stays null until the user picks.
        builder.AddAttribute(54, "value", State.BackgroundSeedHex ?? "#ffffff");
        builder.AddAttribute(55, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnBgPickerChanged));
        builder.AddAttribute(56, "class", "native-picker");
        builder.AddAttribute(57, "title", "拾色器");
        builder.CloseElement();

        builder.CloseElement();

        builder.OpenComponent<SxButton>(58);
        builder.AddComponentParameter(59, "Appearance", ButtonAppearance.Subtle);
        builder.AddComponentParameter(60, "IconStart", "xmark");
        builder.AddComponentParameter(61, "Size", ControlSize.Small);
        builder.AddComponentParameter(62, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ClearBackground));
        builder.AddComponentParameter(63, "ChildContent", (RenderFragment)(content => content.AddContent(64, "清除背景色")));
        builder.CloseComponent();

        builder.CloseElement();

        // ======== 操作 ========
        builder.OpenElement(65, "div");
        builder.AddAttribute(66, "class", "color-sidebar-actions");

        builder.OpenComponent<SxButton>(67);
        builder.AddComponentParameter(68, "Appearance", ButtonAppearance.Primary);
        builder.AddComponentParameter(69, "IconStart", "floppy-disk");
        builder.AddComponentParameter(70, "Size", ControlSize.Small);
        builder.AddComponentParameter(71, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ApplyToGlobal));
        builder.AddComponentParameter(72, "ChildContent", (RenderFragment)(content => content.AddContent(73, "应用到全局")));
        builder.CloseComponent();

        builder.OpenComponent<SxButton>(74);
        builder.AddComponentParameter(75, "Appearance", ButtonAppearance.Outline);
        builder.AddComponentParameter(76, "IconStart", "arrow-rotate-left");
        builder.AddComponentParameter(77, "Size", ControlSize.Small);
        builder.AddComponentParameter(78, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ResetToOriginal));
        builder.AddComponentParameter(79, "ChildContent", (RenderFragment)(content => content.AddContent(80, "恢复默认")));
        builder.CloseComponent();

        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Copies the global colours into the shared preview state, falling back to #F7630C when the
    /// global primary is null; the background may stay null.
    /// </summary>
    protected override void OnInitialized()
    {
        // 用全局当前主色初始化（而不是硬编码 #F7630C）
        State.PrimarySeedHex = ThemeState.PrimarySeedHex ?? "#F7630C";
        State.BackgroundSeedHex = ThemeState.BackgroundSeedHex;
        // Subscribing after the two assignments means their OnChanged events do not reach this
        // component, which renders anyway after initialisation.
        State.OnChanged += HandleStateChanged;
    }

    /// <summary>
    /// OnChanged can be raised by any holder of the state, so StateHasChanged is routed through
    /// InvokeAsync onto the renderer's context.
    /// </summary>
    private void HandleStateChanged() => InvokeAsync(StateHasChanged);

    // ======== 预设颜色 ========

    private void ApplyPrimary(string hex) => State.PrimarySeedHex = NormalizeHex(hex);
    /// <summary>
    /// Presets are never null, but the null branch lets this clear the background the same way
    /// ClearBackground does.
    /// </summary>
    private void ApplyBackground(string? hex) => State.BackgroundSeedHex = hex is not null ? NormalizeHex(hex) : null;

    // ======== 手动输入 ========

    private void OnPrimaryHexChanged(string value)
    {
        if (!string.IsNullOrWhiteSpace(value))
            State.PrimarySeedHex = NormalizeHex(value);
    }

    private void OnPrimaryPickerChanged(ChangeEventArgs e)
    {
        // ChangeEventArgs.Value is an object; anything other than a string is ignored and the
        // state keeps its colour.
        if (e.Value is string hex)
            State.PrimarySeedHex = NormalizeHex(hex);
    }

    private void OnBgHexChanged(string value)
    {
        if (!string.IsNullOrWhiteSpace(value))
            State.BackgroundSeedHex = NormalizeHex(value);
    }

    private void OnBgPickerChanged(ChangeEventArgs e)
    {
        if (e.Value is string hex)
            State.BackgroundSeedHex = NormalizeHex(hex);
    }

    /// <summary>
    /// Apart from ResetToOriginal when the global background is null, this is the only path back to
    /// a null background here.
    /// </summary>
    private void ClearBackground()
    {
        State.BackgroundSeedHex = null;
    }

    // ======== 应用 / 恢复 ========

    private void ApplyToGlobal()
    {
        ThemeState.SetPrimarySeedHex(State.PrimarySeedHex, true);
        ThemeState.SetBackgroundSeedHex(State.BackgroundSeedHex);
    }

    private void ResetToOriginal()
    {
        // Repeats the seeding from OnInitialized and discards unapplied preview edits; each
        // property that changes raises OnChanged, which re-renders this sidebar.
        State.PrimarySeedHex = ThemeState.PrimarySeedHex ?? "#F7630C";
        State.BackgroundSeedHex = ThemeState.BackgroundSeedHex;
    }

    // ======== 工具 ========

    private static string NormalizeHex(string hex)
    {
        // Only trims and prefixes; length, digits and case are not checked, so ' ff6600 ' becomes
        // '#ff6600' and 'red' becomes '#red'.
        hex = hex.Trim();
        if (!hex.StartsWith("#"))
            hex = "#" + hex;
        return hex;
    }

    public void Dispose()
    {
        // Removes the handler added in OnInitialized so the state no longer calls back into this
        // disposed instance.
        State.OnChanged -= HandleStateChanged;
    }
}
