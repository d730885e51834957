/*
 * A hand-built Blazor workbench page at /components/SxEmoji that renders a header section and then
 * a component playground fed with a live SxEmoji preview, a tabbed showcase, generated code and an
 * inspector property list. OnInitialized builds the inspector groups from the current field values
 * and then computes the snippets. The playground's OnPropertyUpdate callback runs HandleUpdate,
 * which writes the changed value into the matching field and recomputes the snippets, so the
 * following render passes the new state to both the preview and the code text. The showcase pairs
 * fixed example fragments with matching code strings, while every HTML scenario shows only a
 * notice.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxEmoji")]
public class SxEmojiPage : ComponentBase
{
    /// <summary>
    /// Backing state for the live preview; these starting values also seed the inspector items and
    /// the first generated snippet.
    /// </summary>
    private string _name = "Smile";
    private EmojiSize _size = EmojiSize.Size32;
    private EmojiStyle _styleEnum = EmojiStyle.Color;
    /// <summary>
    /// Empty text fields are still passed to the preview, but UpdateSnippets leaves them out of the
    /// generated code.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Replaced in OnInitialized; each item's Value is copied from a field at that moment, and
    /// HandleUpdate changes only the fields, never these items.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

    /// <summary>
    /// These four strings are only read during rendering, so UpdateSnippets must run before each
    /// render that should show new code.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Sequence numbers are constant literals so Blazor's diff can match frames across renders;
    /// numbering continues through the nested ChildContent lambdas, so new frames need unused
    /// numbers.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxSection>(0);
        builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        // Child content is passed as a RenderFragment attribute; each nested lambda gets its own
        // builder, which closes its component before the outer builder closes.
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(headerSection =>
        {
            headerSection.OpenComponent<SxPageBox>(4);
            headerSection.AddComponentParameter(5, "PaddingSize", ControlSize.Size16);
            headerSection.AddAttribute(6, "ChildContent", (RenderFragment)(headerBox =>
            {
                headerBox.OpenComponent<SxTypography>(7);
                headerBox.AddComponentParameter(8, "Variant", TypographyVariant.Title1);
                headerBox.AddAttribute(9, "ChildContent", (RenderFragment)(titleText =>
                {
                    titleText.AddMarkupContent(10, "SxEmoji 表情符号");
                }));
                headerBox.CloseComponent();
                headerBox.OpenComponent<SxTypography>(11);
                headerBox.AddComponentParameter(12, "Variant", TypographyVariant.Caption);
                headerBox.AddAttribute(13, "ChildContent", (RenderFragment)(descriptionText =>
                {
                    descriptionText.AddMarkupContent(14, "用于展示 Fluent 风格表情符号，支持样式与尺寸。");
                }));
                headerBox.CloseComponent();
            }));
            headerSection.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(15);
        builder.AddComponentParameter(16, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(17, "Fill", true);
        builder.AddAttribute(18, "ChildContent", (RenderFragment)(playgroundSection =>
        {
            playgroundSection.OpenComponent<SxPageBox>(19);
            playgroundSection.AddComponentParameter(20, "Fill", true);
            playgroundSection.AddComponentParameter(21, "PaddingSize", ControlSize.None);
            playgroundSection.AddComponentParameter(22, "EnableSafeArea", false);
            playgroundSection.AddAttribute(23, "ChildContent", (RenderFragment)(playgroundBox =>
            {
                playgroundBox.OpenComponent<SxComponentPlayground>(24);
                playgroundBox.AddComponentParameter(25, "ComponentName", "SxEmoji");
                // Both properties build a new delegate on each access; RenderBlazor reads the
                // fields only when invoked, so the preview shows the values current at that
                // render.
                playgroundBox.AddComponentParameter(26, "Showcase", RenderShowcase);
                playgroundBox.AddComponentParameter(27, "BlazorPreview", RenderBlazor);
                // The snippet and group values are captured per render, so changes made in
                // HandleUpdate reach the playground on the next render.
                playgroundBox.AddComponentParameter(28, "HtmlPreview", _htmlSnippet);
                playgroundBox.AddComponentParameter(29, "ConfigPreview", _configSnippet);
                playgroundBox.AddComponentParameter(30, "CurrentCode", _currentCode);
                playgroundBox.AddComponentParameter(31, "CodeLanguage", _codeLang);
                playgroundBox.AddComponentParameter(32, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this as receiver makes Blazor re-render the page
                // after HandleUpdate returns.
                playgroundBox.AddComponentParameter(33, "OnPropertyUpdate",
                    EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                playgroundBox.CloseComponent();
            }));
            playgroundSection.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Options come from Enum.GetNames in declaration order, and Value uses the enum's ToString,
    /// which gives a defined member's name, so the starting selection matches one option.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "内容配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem
                    {
                        Id = "name",
                        Label = "名称 (Name)",
                        Type = SxPropertyInspector.PropertyType.Text,
                        Value = _name
                    },
                    new SxPropertyInspector.PropertyItem
                    {
                        Id = "size",
                        Label = "尺寸 (Size)",
                        Type = SxPropertyInspector.PropertyType.Select,
                        Value = _size.ToString(),
                        Options = Enum.GetNames<EmojiSize>().ToList()
                    },
                    new SxPropertyInspector.PropertyItem
                    {
                        Id = "styleEnum",
                        Label = "风格 (EmojiStyle)",
                        Type = SxPropertyInspector.PropertyType.Select,
                        Value = _styleEnum.ToString(),
                        Options = Enum.GetNames<EmojiStyle>().ToList()
                    }
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _id },
                    new SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class },
                    new SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style },
                    new SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title },
                    new SxPropertyInspector.PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };
        // Without this call _currentCode would stay empty on the first render, because snippets
        // are otherwise rebuilt only after an update.
        UpdateSnippets();
    }

    /// <summary>
    /// Ids with no case, such as the read-only additionalAttributes item, change no field but still
    /// rebuild the snippets. A null text value becomes an empty string; a null size or style falls
    /// back to Size32 or Color. Enum.Parse throws ArgumentException for a name that is not a
    /// member. Example: Id "size" with Value "Size48" sets _size to EmojiSize.Size48, and the code
    /// becomes Size="EmojiSize.Size48".
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "name": _name = args.Value?.ToString() ?? ""; break;
            case "size": _size = Enum.Parse<EmojiSize>(args.Value?.ToString() ?? "Size32"); break;
            case "styleEnum": _styleEnum = Enum.Parse<EmojiStyle>(args.Value?.ToString() ?? "Color"); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// Wraps the emoji in a div with the demo class and passes all seven parameters, including
    /// empty strings, on every render.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-emoji-demo");
        builder.OpenComponent<SxEmoji>(2);
        builder.AddComponentParameter(3, "Name", _name);
        builder.AddComponentParameter(4, "Size", _size);
        builder.AddComponentParameter(5, "EmojiStyle", _styleEnum);
        builder.AddComponentParameter(6, "Id", _id);
        builder.AddComponentParameter(7, "Class", _class);
        builder.AddComponentParameter(8, "Style", _style);
        builder.AddComponentParameter(9, "Title", _title);
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Two tab panels, Blazor and HTML, each holding a vertical stack of three scenario groups with
    /// the same titles.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Size24);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxTabs>(4);
            stack.AddComponentParameter(5, "Appearance", TabsAppearance.Subtle);
            stack.AddAttribute(6, "ChildContent", (RenderFragment)(tabs =>
            {
                tabs.OpenComponent<SxTabPanel>(7);
                tabs.AddComponentParameter(8, "Id", "blazor-group");
                tabs.AddComponentParameter(9, "Label", "Blazor");
                tabs.AddComponentParameter(10, "ContentPadding", "var(--sx-spacing-md) 0");
                tabs.AddAttribute(11, "ChildContent", (RenderFragment)(panel =>
                {
                    panel.OpenComponent<SxStack>(12);
                    panel.AddComponentParameter(13, "Orientation", StackOrientation.Vertical);
                    panel.AddComponentParameter(14, "Gap", ControlSize.Size20);
                    panel.AddComponentParameter(15, "HorizontalAlignment", HorizontalAlignment.Stretch);
                    panel.AddAttribute(16, "ChildContent", (RenderFragment)(groups =>
                    {
                        // Each AddScenarioGroup call uses its start number plus the next four, so
                        // 17, 23 and 29 use 17–21, 23–27 and 29–33; the next literal in this
                        // fragment is 35.
                        AddScenarioGroup(groups, 17, "基础使用场景", RenderBlazorBasicEffect, _blazorBasicCode, "razor");
                        AddScenarioGroup(groups, 23, "状态与异常场景", RenderBlazorStateEffect, _blazorStateCode, "razor");
                        AddScenarioGroup(groups, 29, "组合与高级场景", RenderBlazorAdvancedEffect, _blazorAdvancedCode, "razor");
                    }));
                    panel.CloseComponent();
                }));
                tabs.CloseComponent();

                tabs.OpenComponent<SxTabPanel>(35);
                tabs.AddComponentParameter(36, "Id", "html-group");
                tabs.AddComponentParameter(37, "Label", "HTML");
                tabs.AddComponentParameter(38, "ContentPadding", "var(--sx-spacing-md) 0");
                tabs.AddAttribute(39, "ChildContent", (RenderFragment)(panel =>
                {
                    panel.OpenComponent<SxStack>(40);
                    panel.AddComponentParameter(41, "Orientation", StackOrientation.Vertical);
                    panel.AddComponentParameter(42, "Gap", ControlSize.Size20);
                    panel.AddComponentParameter(43, "HorizontalAlignment", HorizontalAlignment.Stretch);
                    panel.AddAttribute(44, "ChildContent", (RenderFragment)(groups =>
                    {
                        // Same spacing as the Blazor tab: 45, 51 and 57 use up to 61, after 44 in
                        // the enclosing builder.
                        AddScenarioGroup(groups, 45, "基础使用场景", RenderHtmlBasicEffect, _htmlBasicCode, "html");
                        AddScenarioGroup(groups, 51, "状态与异常场景", RenderHtmlStateEffect, _htmlStateCode, "html");
                        AddScenarioGroup(groups, 57, "组合与高级场景", RenderHtmlAdvancedEffect, _htmlAdvancedCode, "html");
                    }));
                    panel.CloseComponent();
                }));
                tabs.CloseComponent();
            }));
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Opens WorkbenchScenarioGroup at the given sequence and uses sequence+1 to sequence+4 for its
    /// four parameters, so callers must space their start numbers at least five apart.
    /// </summary>
    private static void AddScenarioGroup(RenderTreeBuilder builder, int sequence, string title, RenderFragment effect, string code, string language)
    {
        builder.OpenComponent<WorkbenchScenarioGroup>(sequence);
        builder.AddComponentParameter(sequence + 1, "Title", title);
        builder.AddComponentParameter(sequence + 2, "Effect", effect);
        builder.AddComponentParameter(sequence + 3, "Code", code);
        builder.AddComponentParameter(sequence + 4, "Language", language);
        builder.CloseComponent();
    }

    /// <summary>
    /// Fixed example that ignores the inspector state; the caption repeats the emoji name.
    /// </summary>
    private RenderFragment RenderBlazorBasicEffect => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-emoji-showcase");
        builder.OpenComponent<SxEmoji>(2);
        builder.AddComponentParameter(3, "Name", "Smile");
        builder.CloseComponent();
        builder.OpenComponent<SxTypography>(4);
        builder.AddComponentParameter(5, "Variant", TypographyVariant.Caption);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(caption =>
        {
            caption.AddContent(7, "Smile");
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Shows two fixed style variants side by side, Flat then HighContrast, each with the default
    /// size.
    /// </summary>
    private RenderFragment RenderBlazorStateEffect => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-emoji-showcase");
        builder.OpenComponent<SxEmoji>(2);
        builder.AddComponentParameter(3, "Name", "Smile");
        builder.AddComponentParameter(4, "EmojiStyle", EmojiStyle.Flat);
        builder.CloseComponent();
        builder.OpenComponent<SxEmoji>(5);
        builder.AddComponentParameter(6, "Name", "Smile");
        builder.AddComponentParameter(7, "EmojiStyle", EmojiStyle.HighContrast);
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Shows two fixed size variants, Size48 then Size64, with the default style.
    /// </summary>
    private RenderFragment RenderBlazorAdvancedEffect => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-emoji-showcase");
        builder.OpenComponent<SxEmoji>(2);
        builder.AddComponentParameter(3, "Name", "Smile");
        builder.AddComponentParameter(4, "Size", EmojiSize.Size48);
        builder.CloseComponent();
        builder.OpenComponent<SxEmoji>(5);
        builder.AddComponentParameter(6, "Name", "Smile");
        builder.AddComponentParameter(7, "Size", EmojiSize.Size64);
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// All three HTML scenarios resolve to the same static method, converted by method group to a
    /// RenderFragment.
    /// </summary>
    private RenderFragment RenderHtmlBasicEffect => RenderHtmlUnavailable;

    private RenderFragment RenderHtmlStateEffect => RenderHtmlUnavailable;

    private RenderFragment RenderHtmlAdvancedEffect => RenderHtmlUnavailable;

    /// <summary>
    /// Static with the RenderFragment signature, so it reads no page state and renders only a
    /// caption.
    /// </summary>
    private static void RenderHtmlUnavailable(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxTypography>(0);
        builder.AddComponentParameter(1, "Variant", TypographyVariant.Caption);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(caption =>
        {
            caption.AddContent(3, "HTML preview is not available for SxEmoji.");
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Raw string literals hold the showcase code; Trim drops any surrounding whitespace before
    /// display.
    /// </summary>
    private readonly string _blazorBasicCode = """
<SxEmoji Name="Smile" />
""".Trim();

    private readonly string _blazorStateCode = """
<SxEmoji Name="Smile" EmojiStyle="EmojiStyle.Flat" />
""".Trim();

    private readonly string _blazorAdvancedCode = """
<SxEmoji Name="Smile" Size="EmojiSize.Size48" />
""".Trim();

    /// <summary>
    /// Shown as the code for each HTML scenario; the basic one is also copied into _htmlSnippet.
    /// </summary>
    private readonly string _htmlBasicCode = "<!-- HTML preview not available for SxEmoji -->";
    private readonly string _htmlStateCode = "<!-- HTML preview not available for SxEmoji -->";
    private readonly string _htmlAdvancedCode = "<!-- HTML preview not available for SxEmoji -->";

    /// <summary>
    /// Worked example with the starting values (Name "Smile", Size32, Color, other text empty): the
    /// result is &lt;SxEmoji Name="Smile" Size="EmojiSize.Size32" EmojiStyle="EmojiStyle.Color"
    /// /&gt;. Field values are inserted as typed.
    /// </summary>
    private void UpdateSnippets()
    {
        // The HTML and config previews are fixed text and do not depend on any field.
        _htmlSnippet = _htmlBasicCode;
        _configSnippet = "No additional config preview.";

        // Each text attribute is added only when its field is non-empty, with a leading space so
        // the pieces join directly after the tag name.
        string nameAttr = string.IsNullOrEmpty(_name) ? "" : $" Name=\"{_name}\"";
        // Size and style always appear, since the enum fields always hold a value.
        string sizeAttr = $" Size=\"EmojiSize.{_size}\"";
        string styleAttr = $" EmojiStyle=\"EmojiStyle.{_styleEnum}\"";
        string idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        string classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        string inlineStyleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        string titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // Attribute order is fixed: Name, Size, EmojiStyle, Id, Class, Style, Title.
        _currentCode = $"<SxEmoji{nameAttr}{sizeAttr}{styleAttr}{idAttr}{classAttr}{inlineStyleAttr}{titleAttr} />";
    }
}
