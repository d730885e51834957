/*
 * Renders a component showcase page entirely from C# by overriding BuildRenderTree instead of
 * using Razor markup. The tree is built from small static helpers that each return a
 * RenderFragment closure, so cards nest Stack, Group and control fragments that only emit frames
 * when Blazor invokes them. BuildRenderTree places a header, then a section whose box holds twelve
 * card fragments in a fixed order. Interactive samples get a field as Value and a ValueChanged
 * callback tied to this page, so each user change writes the field, the page re-renders and the
 * new value flows back down. Disabled samples get literal values and no callback.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// The route template has no parameters, so this page is reached only at this exact path.
/// </summary>
[Route("/components/common-controls")]
public class CommonControlsPage : ComponentBase
{
    /// <summary>
    /// Backing fields for the two-way bound samples. Each is read when its card fragment runs and
    /// is overwritten by that control's ValueChanged callback. _switchOff starts at the default
    /// false, so the "Off" switch renders unchecked.
    /// </summary>
    bool _switchOn = true, _switchLabeled = true, _switchOff;
    /// <summary>
    /// _sliderStep starts at 30, which the stepped slider can reach from Min 0 in steps of 10, so
    /// its first value is one of that slider's steps.
    /// </summary>
    int _sliderValue = 50, _sliderStep = 30;
    bool _cbChecked = true, _cbUnchecked;
    /// <summary>
    /// Starts at "option1", the value of the first Radio built in RadioCard.
    /// </summary>
    string _radioValue = "option1";
    /// <summary>
    /// "apple" is an entry of _fruitOptions.
    /// </summary>
    string _selectValue = "apple";
    /// <summary>
    /// The same list instance is passed as Items to both selects in SelectCard, so a change to its
    /// entries affects both.
    /// </summary>
    List<string> _fruitOptions = new() { "apple", "banana", "cherry", "grape" };

    /// <summary>
    /// This is an expression-bodied property, so every read builds a new delegate. When invoked, it
    /// emits an SxIcon with a fixed icon name and serves as the IconStartContent of the search
    /// input.
    /// </summary>
    RenderFragment _searchIcon => b =>
    {
        b.OpenComponent<SxIcon>(0);
        b.AddComponentParameter(1, "Name", "magnifying-glass");
        b.CloseComponent();
    };

    /// <summary>
    /// Sequence numbers are literals, so the same call site gets the same number on every render
    /// and Blazor's diff can match frames. Numbers 0-2 belong to the header and 3-6 to the section.
    /// The nested ChildContent lambda restarts at 0 because SxSection renders it in its own
    /// builder.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "常用控件 (Common Controls)");
        builder.AddComponentParameter(2, "Description", "集中展示常用 UI 控件的各种变体，便于快速对比各设计风格差异。");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(5, "Fill", true);
        // AddComponentParameter takes the value as object and a lambda has no type of its own, so
        // the cast tells the compiler which delegate to create.
        builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "Fill", true);
            section.AddComponentParameter(2, "PaddingSize", ControlSize.Medium);
            // Card order here is the order on the page. Each AddContent call opens a region, so
            // numbering inside every card fragment can restart at 0 without clashing with these
            // numbers 0-11.
            section.AddComponentParameter(3, "ChildContent", Stack(StackOrientation.Vertical, ControlSize.Large, cards =>
            {
                cards.AddContent(0, ButtonCard());
                cards.AddContent(1, SwitchCard());
                cards.AddContent(2, InputCard());
                cards.AddContent(3, SliderCard());
                cards.AddContent(4, ProgressCard());
                cards.AddContent(5, MenuCard());
                cards.AddContent(6, CardCard());
                cards.AddContent(7, CheckboxCard());
                cards.AddContent(8, RadioCard());
                cards.AddContent(9, TagCard());
                cards.AddContent(10, TooltipCard());
                cards.AddContent(11, SelectCard());
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Four titled groups are stacked vertically. Each is a wrapping row of buttons that varies one
    /// property: appearance, shape, size, then icons and states. Rows that mix sizes or icon-only
    /// buttons are vertically centred so that differing heights line up.
    /// </summary>
    RenderFragment ButtonCard() => Card("Button 按钮", "width: 100%", Stack(StackOrientation.Vertical, ControlSize.Medium, b =>
    {
        b.AddContent(0, Group("Appearance", Stack(StackOrientation.Horizontal, ControlSize.Medium, row =>
        {
            row.AddContent(0, Button(ButtonAppearance.Accent, "Accent"));
            row.AddContent(1, Button(ButtonAppearance.Neutral, "Neutral"));
            row.AddContent(2, Button(ButtonAppearance.Outline, "Outline"));
            row.AddContent(3, Button(ButtonAppearance.Lightweight, "Lightweight"));
            row.AddContent(4, Button(ButtonAppearance.Stealth, "Stealth"));
        }, wrap: true)));

        b.AddContent(1, Group("Shape", Stack(StackOrientation.Horizontal, ControlSize.Medium, row =>
        {
            row.AddContent(0, Button(ButtonAppearance.Accent, "Rounded", shape: ButtonShape.Rounded));
            row.AddContent(1, Button(ButtonAppearance.Accent, "Square", shape: ButtonShape.Square));
            // No text is passed, so ChildContent stays unset and this is an icon-only circular
            // button.
            row.AddContent(2, Button(ButtonAppearance.Accent, shape: ButtonShape.Circular, iconStart: "check"));
        }, wrap: true)));

        b.AddContent(2, Group("Size", Stack(StackOrientation.Horizontal, ControlSize.Medium, row =>
        {
            row.AddContent(0, Button(ButtonAppearance.Accent, "Small", size: ControlSize.Small));
            row.AddContent(1, Button(ButtonAppearance.Accent, "Medium", size: ControlSize.Medium));
            row.AddContent(2, Button(ButtonAppearance.Accent, "Large", size: ControlSize.Large));
        }, wrap: true, alignment: VerticalAlignment.Center)));

        b.AddContent(3, Group("With Icon / Loading / Disabled", Stack(StackOrientation.Horizontal, ControlSize.Medium, row =>
        {
            row.AddContent(0, Button(ButtonAppearance.Accent, "With Icon", iconStart: "check"));
            row.AddContent(1, Button(ButtonAppearance.Accent, "Both Icons", iconStart: "arrow-right", iconEnd: "arrow-right"));
            row.AddContent(2, Button(ButtonAppearance.Accent, shape: ButtonShape.Circular, iconStart: "plus"));
            row.AddContent(3, Button(ButtonAppearance.Accent, "Loading", loading: true));
            row.AddContent(4, Button(ButtonAppearance.Accent, "Disabled", disabled: true));
        }, wrap: true, alignment: VerticalAlignment.Center)));
    }));

    /// <summary>
    /// Switches are built inline rather than through a static helper because they need instance
    /// fields and callbacks. Each bound switch pairs Value with a callback created for this page,
    /// so after the callback runs the page re-renders and passes the new field value back down.
    /// </summary>
    RenderFragment SwitchCard() => Card("Switch 开关", "width: 100%", Stack(StackOrientation.Horizontal, ControlSize.Large, row =>
    {
        row.OpenComponent<SxSwitch>(0);
        row.AddComponentParameter(1, "Label", "Off");
        row.AddComponentParameter(2, "Value", _switchOff);
        // Creating the callback with this as receiver routes the event through this component,
        // which triggers the re-render. The lambda itself only stores the value.
        row.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<bool>(this, v => _switchOff = v));
        row.CloseComponent();

        row.OpenComponent<SxSwitch>(4);
        row.AddComponentParameter(5, "Label", "On");
        row.AddComponentParameter(6, "Value", _switchOn);
        row.AddComponentParameter(7, "ValueChanged", EventCallback.Factory.Create<bool>(this, v => _switchOn = v));
        row.CloseComponent();

        // This switch has a fixed false value and no ValueChanged, so it always renders off.
        row.OpenComponent<SxSwitch>(8);
        row.AddComponentParameter(9, "Value", false);
        row.AddComponentParameter(10, "Disabled", true);
        row.AddComponentParameter(11, "Label", "Disabled");
        row.CloseComponent();

        // This switch uses LabelOn and LabelOff instead of Label, and its state is held in
        // _switchLabeled.
        row.OpenComponent<SxSwitch>(12);
        row.AddComponentParameter(13, "LabelOn", "启用");
        row.AddComponentParameter(14, "LabelOff", "禁用");
        row.AddComponentParameter(15, "Value", _switchLabeled);
        row.AddComponentParameter(16, "ValueChanged", EventCallback.Factory.Create<bool>(this, v => _switchLabeled = v));
        row.CloseComponent();
    }, wrap: true, alignment: VerticalAlignment.Center));

    /// <summary>
    /// None of the inputs are bound: they get only a placeholder plus an optional label, disabled
    /// flag or icon, so typed text is not stored on the page. Bottom alignment gives the labelled
    /// input and the others a common bottom edge.
    /// </summary>
    RenderFragment InputCard() => Card("Input 输入框", "width: 100%", Stack(StackOrientation.Horizontal, ControlSize.Medium, row =>
    {
        row.AddContent(0, Input("Default"));
        row.AddContent(1, Input("With Label", label: "Username"));
        row.AddContent(2, Input("Disabled", disabled: true));
        row.AddContent(3, Input("Search...", iconStart: _searchIcon));
    }, wrap: true, alignment: VerticalAlignment.Bottom));

    /// <summary>
    /// Three int sliders over 0-100: a free one bound to _sliderValue, a stepped one bound to
    /// _sliderStep, and a disabled one fixed at 30 with no callback. The max-width keeps the tracks
    /// from spanning the whole card.
    /// </summary>
    RenderFragment SliderCard() => Card("Slider 滑块", "width: 100%", Stack(StackOrientation.Vertical, ControlSize.Medium, col =>
    {
        // No Step is passed, so this slider uses SxSlider's own default step.
        col.OpenComponent<SxSlider<int>>(0);
        col.AddComponentParameter(1, "Min", 0);
        col.AddComponentParameter(2, "Max", 100);
        col.AddComponentParameter(3, "Value", _sliderValue);
        col.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<int>(this, v => _sliderValue = v));
        col.CloseComponent();

        col.OpenComponent<SxSlider<int>>(5);
        col.AddComponentParameter(6, "Min", 0);
        col.AddComponentParameter(7, "Max", 100);
        col.AddComponentParameter(8, "Step", 10);
        col.AddComponentParameter(9, "Value", _sliderStep);
        col.AddComponentParameter(10, "ValueChanged", EventCallback.Factory.Create<int>(this, v => _sliderStep = v));
        col.CloseComponent();

        col.OpenComponent<SxSlider<int>>(11);
        col.AddComponentParameter(12, "Value", 30);
        col.AddComponentParameter(13, "Min", 0);
        col.AddComponentParameter(14, "Max", 100);
        col.AddComponentParameter(15, "Disabled", true);
        col.CloseComponent();
    }, style: "max-width: 24rem"));

    /// <summary>
    /// This method is static because the progress samples are fixed values with no page state. A
    /// null entry passes no Value at all, so that bar or ring shows whatever its component renders
    /// when Value is left unset.
    /// </summary>
    static RenderFragment ProgressCard() => Card("Progress 进度条 + 环形进度", "width: 100%", Stack(StackOrientation.Vertical, ControlSize.Medium, b =>
    {
        b.AddContent(0, Group("Linear", Stack(StackOrientation.Vertical, ControlSize.Small, col =>
        {
            col.AddContent(0, Progress<SxProgress>(30));
            col.AddContent(1, Progress<SxProgress>(70));
            col.AddContent(2, Progress<SxProgress>(null));
        }, style: "max-width: 24rem")));

        b.AddContent(1, Group("Ring", Stack(StackOrientation.Horizontal, ControlSize.Large, row =>
        {
            row.AddContent(0, Progress<SxProgressRing>(30));
            row.AddContent(1, Progress<SxProgressRing>(70));
            row.AddContent(2, Progress<SxProgressRing>(100));
            row.AddContent(3, Progress<SxProgressRing>(null));
        }, wrap: true, alignment: VerticalAlignment.Center)));
    }));

    /// <summary>
    /// Two menu buttons whose items are built by MenuItem. Each item carries a short string as its
    /// value, passed as object.
    /// </summary>
    static RenderFragment MenuCard() => Card("Menu 弹出菜单", "width: 100%", Stack(StackOrientation.Horizontal, ControlSize.Medium, row =>
    {
        row.OpenComponent<SxMenuButton>(0);
        row.AddComponentParameter(1, "TriggerText", "Actions");
        row.AddComponentParameter(2, "TriggerIcon", "chevron-down");
        row.AddComponentParameter(3, "ChildContent", (RenderFragment)(menu =>
        {
            menu.AddContent(0, MenuItem("新建", "plus", "new"));
            menu.AddContent(1, MenuItem("编辑", "pencil", "edit"));
            menu.AddContent(2, MenuItem("删除", "trash", "delete"));
        }));
        row.CloseComponent();

        row.OpenComponent<SxMenuButton>(4);
        row.AddComponentParameter(5, "TriggerText", "More");
        // Only the second trigger sets TriggerAppearance; the first keeps SxMenuButton's default.
        row.AddComponentParameter(6, "TriggerAppearance", ButtonAppearance.Outline);
        row.AddComponentParameter(7, "TriggerIcon", "ellipsis");
        row.AddComponentParameter(8, "ChildContent", (RenderFragment)(menu =>
        {
            menu.AddContent(0, MenuItem("设置", "gear", "settings"));
            menu.AddContent(1, MenuItem("帮助", "circle-question", "help"));
        }));
        row.CloseComponent();
    }, wrap: true));

    /// <summary>
    /// Reuses Card for two fixed-width sample cards inside the outer card. Only the second passes a
    /// footer: a small-gap row of two small buttons.
    /// </summary>
    static RenderFragment CardCard() => Card("Card 卡片", "width: 100%", Stack(StackOrientation.Horizontal, ControlSize.Medium, row =>
    {
        row.AddContent(0, Card("Basic Card", "width: 14rem", Body("This is a basic card with simple content.")));
        row.AddContent(1, Card("Interactive Card", "width: 14rem", Body("Card with action buttons."),
            footer: Stack(StackOrientation.Horizontal, ControlSize.Small, f =>
            {
                f.AddContent(0, Button(ButtonAppearance.Accent, "确认", size: ControlSize.Small));
                f.AddContent(1, Button(ButtonAppearance.Outline, "取消", size: ControlSize.Small));
            })));
    }, wrap: true));

    /// <summary>
    /// Mirrors SwitchCard: two checkboxes are bound to fields, and the indeterminate and disabled
    /// ones get literal false values and no callback, so those two never change state.
    /// </summary>
    RenderFragment CheckboxCard() => Card("Checkbox 复选框", "width: 100%", Stack(StackOrientation.Horizontal, ControlSize.Large, row =>
    {
        row.OpenComponent<SxCheckbox>(0);
        row.AddComponentParameter(1, "Label", "Unchecked");
        row.AddComponentParameter(2, "Value", _cbUnchecked);
        row.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<bool>(this, v => _cbUnchecked = v));
        row.CloseComponent();

        row.OpenComponent<SxCheckbox>(4);
        row.AddComponentParameter(5, "Label", "Checked");
        row.AddComponentParameter(6, "Value", _cbChecked);
        row.AddComponentParameter(7, "ValueChanged", EventCallback.Factory.Create<bool>(this, v => _cbChecked = v));
        row.CloseComponent();

        row.OpenComponent<SxCheckbox>(8);
        row.AddComponentParameter(9, "Value", false);
        row.AddComponentParameter(10, "Indeterminate", true);
        row.AddComponentParameter(11, "Label", "Indeterminate");
        row.CloseComponent();

        row.OpenComponent<SxCheckbox>(12);
        row.AddComponentParameter(13, "Value", false);
        row.AddComponentParameter(14, "Disabled", true);
        row.AddComponentParameter(15, "Label", "Disabled");
        row.CloseComponent();
    }, wrap: true, alignment: VerticalAlignment.Center));

    /// <summary>
    /// A raw lambda is passed instead of a Stack, so the radio group is the card's direct content.
    /// The group holds the selection, bound to _radioValue, while each child Radio supplies only
    /// its option string and label.
    /// </summary>
    RenderFragment RadioCard() => Card("Radio 单选框", "width: 100%", b =>
    {
        b.OpenComponent<SxRadioGroup<string>>(0);
        b.AddComponentParameter(1, "Label", "Select an option");
        b.AddComponentParameter(2, "Value", _radioValue);
        b.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<string>(this, v => _radioValue = v));
        b.AddComponentParameter(4, "ChildContent", (RenderFragment)(group =>
        {
            group.AddContent(0, Radio("option1", "Option 1"));
            group.AddContent(1, Radio("option2", "Option 2"));
            group.AddContent(2, Radio("option3", "Option 3"));
            // Only the fourth option passes disabled, so it shows as an option but is disabled.
            group.AddContent(3, Radio("option4", "Option 4 (disabled)", disabled: true));
        }));
        b.CloseComponent();
    });

    /// <summary>
    /// Four rows, each varying one tag property. Any shape, showHole or icon argument left out is
    /// not passed, so SxTag uses its own default for that parameter.
    /// </summary>
    static RenderFragment TagCard() => Card("Tag 标签", "width: 100%", Stack(StackOrientation.Vertical, ControlSize.Medium, b =>
    {
        b.AddContent(0, Group("Appearance", Stack(StackOrientation.Horizontal, ControlSize.Medium, row =>
        {
            row.AddContent(0, Tag("Neutral", TagAppearance.Neutral));
            row.AddContent(1, Tag("Brand", TagAppearance.Brand));
            row.AddContent(2, Tag("Success", TagAppearance.Success));
            row.AddContent(3, Tag("Warning", TagAppearance.Warning));
            row.AddContent(4, Tag("Danger", TagAppearance.Danger));
            row.AddContent(5, Tag("Subtle", TagAppearance.Subtle));
        }, wrap: true, alignment: VerticalAlignment.Center)));

        b.AddContent(1, Group("Shape", Stack(StackOrientation.Horizontal, ControlSize.Medium, row =>
        {
            row.AddContent(0, Tag("Rounded", TagAppearance.Brand, shape: TagShape.Rounded));
            row.AddContent(1, Tag("Square", TagAppearance.Brand, shape: TagShape.Square));
            row.AddContent(2, Tag("Capsule", TagAppearance.Brand, shape: TagShape.Capsule));
        }, wrap: true, alignment: VerticalAlignment.Center)));

        b.AddContent(2, Group("Hole", Stack(StackOrientation.Horizontal, ControlSize.Medium, row =>
        {
            row.AddContent(0, Tag("With Hole", TagAppearance.Brand));
            // Only "No Hole" passes ShowHole, set to false; the other tags in this row rely on
            // SxTag's default.
            row.AddContent(1, Tag("No Hole", TagAppearance.Brand, showHole: false));
            row.AddContent(2, Tag("Success Hole", TagAppearance.Success));
            row.AddContent(3, Tag("Danger Hole", TagAppearance.Danger));
        }, wrap: true, alignment: VerticalAlignment.Center)));

        b.AddContent(3, Group("With Icon", Stack(StackOrientation.Horizontal, ControlSize.Medium, row =>
        {
            row.AddContent(0, Tag("Info", TagAppearance.Brand, icon: "circle-info"));
            row.AddContent(1, Tag("Success", TagAppearance.Success, icon: "check"));
            row.AddContent(2, Tag("Warning", TagAppearance.Warning, icon: "triangle-exclamation"));
            row.AddContent(3, Tag("Error", TagAppearance.Danger, icon: "circle-xmark"));
        }, wrap: true, alignment: VerticalAlignment.Center)));
    }));

    /// <summary>
    /// One tooltip per position, each anchored on an outline button that names its side.
    /// </summary>
    static RenderFragment TooltipCard() => Card("Tooltip 文字提示", "width: 100%", Stack(StackOrientation.Horizontal, ControlSize.Medium, row =>
    {
        row.AddContent(0, Tooltip("Top tooltip", TooltipPosition.Top, "Top"));
        row.AddContent(1, Tooltip("Bottom tooltip", TooltipPosition.Bottom, "Bottom"));
        row.AddContent(2, Tooltip("Left tooltip", TooltipPosition.Left, "Left"));
        row.AddContent(3, Tooltip("Right tooltip", TooltipPosition.Right, "Right"));
    }, wrap: true));

    /// <summary>
    /// The first select is bound to _selectValue. The second is disabled, with a fixed value and no
    /// callback. Both share _fruitOptions and the same width.
    /// </summary>
    RenderFragment SelectCard() => Card("Select 选择器", "width: 100%", Stack(StackOrientation.Horizontal, ControlSize.Medium, row =>
    {
        row.OpenComponent<SxSelect<string>>(0);
        row.AddComponentParameter(1, "Items", _fruitOptions);
        row.AddComponentParameter(2, "Label", "Fruit");
        row.AddComponentParameter(3, "Style", "width: 12rem");
        row.AddComponentParameter(4, "Value", _selectValue);
        row.AddComponentParameter(5, "ValueChanged", EventCallback.Factory.Create<string>(this, v => _selectValue = v));
        row.CloseComponent();

        row.OpenComponent<SxSelect<string>>(6);
        row.AddComponentParameter(7, "Value", "");
        row.AddComponentParameter(8, "Items", _fruitOptions);
        row.AddComponentParameter(9, "Disabled", true);
        row.AddComponentParameter(10, "Label", "Disabled");
        row.AddComponentParameter(11, "Style", "width: 12rem");
        row.CloseComponent();
    }, wrap: true, alignment: VerticalAlignment.Bottom));

    /// <summary>
    /// Wraps a plain string as a RenderFragment so that it can be passed as ChildContent.
    /// </summary>
    static RenderFragment Text(string text) => b => b.AddContent(0, text);

    /// <summary>
    /// Layout helper used by every card. Style, Wrap and VerticalAlignment are added only when
    /// given, otherwise SxStack keeps its own defaults. The skipped sequence numbers do no harm
    /// because each number stays tied to its call site.
    /// </summary>
    static RenderFragment Stack(StackOrientation orientation, ControlSize gap, RenderFragment content,
        bool wrap = false, VerticalAlignment? alignment = null, string? style = null) => b =>
    {
        b.OpenComponent<SxStack>(0);
        b.AddComponentParameter(1, "Orientation", orientation);
        b.AddComponentParameter(2, "Gap", gap);
        if (style != null) b.AddComponentParameter(3, "Style", style);
        if (wrap) b.AddComponentParameter(4, "Wrap", true);
        if (alignment.HasValue) b.AddComponentParameter(5, "VerticalAlignment", alignment.Value);
        b.AddComponentParameter(6, "ChildContent", content);
        b.CloseComponent();
    };

    /// <summary>
    /// Header, style and content are always set. A Footer parameter is added only for a non-null
    /// footer fragment.
    /// </summary>
    static RenderFragment Card(string header, string style, RenderFragment content, RenderFragment? footer = null) => b =>
    {
        b.OpenComponent<SxCard>(0);
        b.AddComponentParameter(1, "HeaderText", header);
        b.AddComponentParameter(2, "Style", style);
        b.AddComponentParameter(3, "ChildContent", content);
        if (footer != null) b.AddComponentParameter(4, "Footer", footer);
        b.CloseComponent();
    };

    /// <summary>
    /// Puts a subtitle above the body in a small-gap vertical stack. The body takes number 3, after
    /// the typography's 0-2, so numbers keep rising within this fragment.
    /// </summary>
    static RenderFragment Group(string title, RenderFragment body) => Stack(StackOrientation.Vertical, ControlSize.Small, b =>
    {
        b.OpenComponent<SxTypography>(0);
        b.AddComponentParameter(1, "Variant", TypographyVariant.Subtitle);
        b.AddComponentParameter(2, "ChildContent", Text(title));
        b.CloseComponent();
        b.AddContent(3, body);
    });

    /// <summary>
    /// Renders a string as Body typography, used for the sample cards' text.
    /// </summary>
    static RenderFragment Body(string text) => b =>
    {
        b.OpenComponent<SxTypography>(0);
        b.AddComponentParameter(1, "Variant", TypographyVariant.Body);
        b.AddComponentParameter(2, "ChildContent", Text(text));
        b.CloseComponent();
    };

    /// <summary>
    /// Each optional argument maps to one parameter that is added only when given. For example,
    /// Button(Accent, shape: Circular, iconStart: "plus") sets Appearance, Shape and IconStart and
    /// nothing else, leaving the button with no ChildContent.
    /// </summary>
    static RenderFragment Button(ButtonAppearance appearance, string? text = null, ButtonShape? shape = null,
        ControlSize? size = null, string? iconStart = null, string? iconEnd = null,
        bool loading = false, bool disabled = false) => b =>
    {
        b.OpenComponent<SxButton>(0);
        b.AddComponentParameter(1, "Appearance", appearance);
        if (shape.HasValue) b.AddComponentParameter(2, "Shape", shape.Value);
        if (size.HasValue) b.AddComponentParameter(3, "Size", size.Value);
        if (iconStart != null) b.AddComponentParameter(4, "IconStart", iconStart);
        if (iconEnd != null) b.AddComponentParameter(5, "IconEnd", iconEnd);
        if (loading) b.AddComponentParameter(6, "Loading", true);
        if (disabled) b.AddComponentParameter(7, "Disabled", true);
        if (text != null) b.AddComponentParameter(8, "ChildContent", Text(text));
        b.CloseComponent();
    };

    /// <summary>
    /// Every input gets the same fixed width. The start icon is a RenderFragment rather than an
    /// icon name, so any markup can be supplied.
    /// </summary>
    static RenderFragment Input(string placeholder, string? label = null, bool disabled = false, RenderFragment? iconStart = null) => b =>
    {
        b.OpenComponent<SxInput>(0);
        b.AddComponentParameter(1, "Placeholder", placeholder);
        if (label != null) b.AddComponentParameter(2, "Label", label);
        if (disabled) b.AddComponentParameter(3, "Disabled", true);
        if (iconStart != null) b.AddComponentParameter(4, "IconStartContent", iconStart);
        b.AddComponentParameter(5, "Style", "width: 12rem");
        b.CloseComponent();
    };

    /// <summary>
    /// OpenComponent&lt;T&gt; requires the IComponent constraint, which lets one helper build both
    /// progress types. For 70, the nullable is boxed as a plain double 70; for null, the Value
    /// parameter is skipped.
    /// </summary>
    static RenderFragment Progress<TProgress>(double? value) where TProgress : IComponent => b =>
    {
        b.OpenComponent<TProgress>(0);
        if (value.HasValue) b.AddComponentParameter(1, "Value", value);
        b.CloseComponent();
    };

    /// <summary>
    /// Text, Icon and Value are always set. Value is typed object, so the caller's string is passed
    /// through boxed as given.
    /// </summary>
    static RenderFragment MenuItem(string text, string icon, object value) => b =>
    {
        b.OpenComponent<SxMenuItem>(0);
        b.AddComponentParameter(1, "Text", text);
        b.AddComponentParameter(2, "Icon", icon);
        b.AddComponentParameter(3, "Value", value);
        b.CloseComponent();
    };

    /// <summary>
    /// Builds an SxRadio&lt;string&gt;, whose type argument matches the SxRadioGroup&lt;string&gt;
    /// in RadioCard.
    /// </summary>
    static RenderFragment Radio(string value, string label, bool disabled = false) => b =>
    {
        b.OpenComponent<SxRadio<string>>(0);
        b.AddComponentParameter(1, "Value", value);
        b.AddComponentParameter(2, "Label", label);
        if (disabled) b.AddComponentParameter(3, "Disabled", true);
        b.CloseComponent();
    };

    /// <summary>
    /// shape and showHole are nullable, so leaving one out is distinct from passing an explicit
    /// value.
    /// </summary>
    static RenderFragment Tag(string text, TagAppearance appearance, TagShape? shape = null, bool? showHole = null, string? icon = null) => b =>
    {
        b.OpenComponent<SxTag>(0);
        b.AddComponentParameter(1, "Text", text);
        b.AddComponentParameter(2, "Appearance", appearance);
        if (shape.HasValue) b.AddComponentParameter(3, "Shape", shape.Value);
        if (showHole.HasValue) b.AddComponentParameter(4, "ShowHole", showHole.Value);
        if (icon != null) b.AddComponentParameter(5, "Icon", icon);
        b.CloseComponent();
    };

    /// <summary>
    /// The anchor is made by the Button helper, so it gets Outline appearance, the given text and
    /// no other parameters.
    /// </summary>
    static RenderFragment Tooltip(string content, TooltipPosition position, string buttonText) => b =>
    {
        b.OpenComponent<SxTooltip>(0);
        b.AddComponentParameter(1, "Content", content);
        b.AddComponentParameter(2, "Position", position);
        b.AddComponentParameter(3, "ChildContent", Button(ButtonAppearance.Outline, buttonText));
        b.CloseComponent();
    };
}
