/*
 * Stand-in for the component library's enums: each holds every member name the workbench uses.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>Stand-in for the library's ControlSize.</summary>
public enum ControlSize
{
    /// <summary>Base.</summary>
    Base,
    /// <summary>Compact.</summary>
    Compact,
    /// <summary>Default.</summary>
    Default,
    /// <summary>Element.</summary>
    Element,
    /// <summary>ExtraLarge.</summary>
    ExtraLarge,
    /// <summary>ExtraSmall.</summary>
    ExtraSmall,
    /// <summary>L.</summary>
    L,
    /// <summary>Large.</summary>
    Large,
    /// <summary>Lg.</summary>
    Lg,
    /// <summary>Loose.</summary>
    Loose,
    /// <summary>M.</summary>
    M,
    /// <summary>MD.</summary>
    MD,
    /// <summary>Md.</summary>
    Md,
    /// <summary>Medium.</summary>
    Medium,
    /// <summary>None.</summary>
    None,
    /// <summary>Normal.</summary>
    Normal,
    /// <summary>S.</summary>
    S,
    /// <summary>Section.</summary>
    Section,
    /// <summary>Size16.</summary>
    Size16,
    /// <summary>Size160.</summary>
    Size160,
    /// <summary>Size20.</summary>
    Size20,
    /// <summary>Size24.</summary>
    Size24,
    /// <summary>Sm.</summary>
    Sm,
    /// <summary>Small.</summary>
    Small,
    /// <summary>SmallPlus.</summary>
    SmallPlus,
    /// <summary>Smaller.</summary>
    Smaller,
    /// <summary>Tiny.</summary>
    Tiny,
    /// <summary>Widget.</summary>
    Widget,
    /// <summary>XL.</summary>
    XL,
    /// <summary>XLarge.</summary>
    XLarge,
    /// <summary>XSmall.</summary>
    XSmall,
    /// <summary>XXL.</summary>
    XXL,
    /// <summary>XXSmall.</summary>
    XXSmall,
    /// <summary>Xl.</summary>
    Xl,
    /// <summary>Xs.</summary>
    Xs,
    /// <summary>Xxs.</summary>
    Xxs,
}

/// <summary>Stand-in for the library's ButtonAppearance.</summary>
public enum ButtonAppearance
{
    /// <summary>Accent.</summary>
    Accent,
    /// <summary>Brand.</summary>
    Brand,
    /// <summary>Danger.</summary>
    Danger,
    /// <summary>Default.</summary>
    Default,
    /// <summary>Ghost.</summary>
    Ghost,
    /// <summary>Lightweight.</summary>
    Lightweight,
    /// <summary>Neutral.</summary>
    Neutral,
    /// <summary>Outline.</summary>
    Outline,
    /// <summary>Primary.</summary>
    Primary,
    /// <summary>Secondary.</summary>
    Secondary,
    /// <summary>Stealth.</summary>
    Stealth,
    /// <summary>Subtle.</summary>
    Subtle,
    /// <summary>Transparent.</summary>
    Transparent,
}

/// <summary>Stand-in for the library's SxInputAppearance.</summary>
public enum SxInputAppearance
{
    /// <summary>Filled.</summary>
    Filled,
    /// <summary>Outline.</summary>
    Outline,
}

/// <summary>Stand-in for the library's Orientation.</summary>
public enum Orientation
{
    /// <summary>Horizontal.</summary>
    Horizontal,
    /// <summary>Vertical.</summary>
    Vertical,
}

/// <summary>Stand-in for the library's IconStyle.</summary>
public enum IconStyle
{
    /// <summary>Duotone.</summary>
    Duotone,
    /// <summary>Light.</summary>
    Light,
    /// <summary>Regular.</summary>
    Regular,
    /// <summary>Solid.</summary>
    Solid,
}

/// <summary>Stand-in for the library's MenuPlacement.</summary>
public enum MenuPlacement
{
    /// <summary>Auto.</summary>
    Auto,
    /// <summary>Bottom.</summary>
    Bottom,
    /// <summary>BottomStart.</summary>
    BottomStart,
    /// <summary>Left.</summary>
    Left,
    /// <summary>LeftStart.</summary>
    LeftStart,
    /// <summary>Right.</summary>
    Right,
    /// <summary>RightStart.</summary>
    RightStart,
    /// <summary>Top.</summary>
    Top,
    /// <summary>TopStart.</summary>
    TopStart,
}

/// <summary>Stand-in for the library's ButtonShape.</summary>
public enum ButtonShape
{
    /// <summary>Circular.</summary>
    Circular,
    /// <summary>Rounded.</summary>
    Rounded,
    /// <summary>Square.</summary>
    Square,
}

/// <summary>Stand-in for the library's TooltipPosition.</summary>
public enum TooltipPosition
{
    /// <summary>Bottom.</summary>
    Bottom,
    /// <summary>Left.</summary>
    Left,
    /// <summary>Right.</summary>
    Right,
    /// <summary>Top.</summary>
    Top,
}

/// <summary>Stand-in for the library's SxInputShape.</summary>
public enum SxInputShape
{
    /// <summary>Capsule.</summary>
    Capsule,
    /// <summary>Rounded.</summary>
    Rounded,
    /// <summary>Square.</summary>
    Square,
}

/// <summary>Stand-in for the library's StackOrientation.</summary>
public enum StackOrientation
{
    /// <summary>Horizontal.</summary>
    Horizontal,
    /// <summary>Vertical.</summary>
    Vertical,
}

/// <summary>Stand-in for the library's TypographyVariant.</summary>
public enum TypographyVariant
{
    /// <summary>Body.</summary>
    Body,
    /// <summary>Body1.</summary>
    Body1,
    /// <summary>Body1Strong.</summary>
    Body1Strong,
    /// <summary>Body2.</summary>
    Body2,
    /// <summary>Body200.</summary>
    Body200,
    /// <summary>Body2Strong.</summary>
    Body2Strong,
    /// <summary>BodyMedium.</summary>
    BodyMedium,
    /// <summary>BodyStrong.</summary>
    BodyStrong,
    /// <summary>BodyText2.</summary>
    BodyText2,
    /// <summary>Button.</summary>
    Button,
    /// <summary>Caption.</summary>
    Caption,
    /// <summary>Caption1.</summary>
    Caption1,
    /// <summary>Caption1Strong.</summary>
    Caption1Strong,
    /// <summary>Caption2.</summary>
    Caption2,
    /// <summary>Caption2Strong.</summary>
    Caption2Strong,
    /// <summary>Code.</summary>
    Code,
    /// <summary>H1.</summary>
    H1,
    /// <summary>H2.</summary>
    H2,
    /// <summary>H3.</summary>
    H3,
    /// <summary>H4.</summary>
    H4,
    /// <summary>H5.</summary>
    H5,
    /// <summary>H6.</summary>
    H6,
    /// <summary>Hint.</summary>
    Hint,
    /// <summary>LargeTitle.</summary>
    LargeTitle,
    /// <summary>Overline.</summary>
    Overline,
    /// <summary>Small.</summary>
    Small,
    /// <summary>Subtitle.</summary>
    Subtitle,
    /// <summary>Subtitle1.</summary>
    Subtitle1,
    /// <summary>Subtitle2.</summary>
    Subtitle2,
    /// <summary>Title.</summary>
    Title,
    /// <summary>Title1.</summary>
    Title1,
    /// <summary>Title2.</summary>
    Title2,
    /// <summary>Title3.</summary>
    Title3,
}

/// <summary>Stand-in for the library's TimeFormat.</summary>
public enum TimeFormat
{
    /// <summary>TwelveHour.</summary>
    TwelveHour,
    /// <summary>TwentyFourHour.</summary>
    TwentyFourHour,
}

/// <summary>Stand-in for the library's PresenceStatus.</summary>
public enum PresenceStatus
{
    /// <summary>Available.</summary>
    Available,
    /// <summary>Away.</summary>
    Away,
    /// <summary>Busy.</summary>
    Busy,
    /// <summary>None.</summary>
    None,
}

/// <summary>Stand-in for the library's MenuAlignment.</summary>
public enum MenuAlignment
{
    /// <summary>Center.</summary>
    Center,
    /// <summary>End.</summary>
    End,
    /// <summary>Start.</summary>
    Start,
}

/// <summary>Stand-in for the library's DataGridAlign.</summary>
public enum DataGridAlign
{
    /// <summary>Center.</summary>
    Center,
    /// <summary>End.</summary>
    End,
    /// <summary>Right.</summary>
    Right,
    /// <summary>Start.</summary>
    Start,
}

/// <summary>Stand-in for the library's BadgeAppearance.</summary>
public enum BadgeAppearance
{
    /// <summary>Accent.</summary>
    Accent,
    /// <summary>Brand.</summary>
    Brand,
    /// <summary>Danger.</summary>
    Danger,
    /// <summary>Default.</summary>
    Default,
    /// <summary>Filled.</summary>
    Filled,
    /// <summary>Ghost.</summary>
    Ghost,
    /// <summary>Important.</summary>
    Important,
    /// <summary>Info.</summary>
    Info,
    /// <summary>Informative.</summary>
    Informative,
    /// <summary>Neutral.</summary>
    Neutral,
    /// <summary>Outline.</summary>
    Outline,
    /// <summary>Secondary.</summary>
    Secondary,
    /// <summary>Severe.</summary>
    Severe,
    /// <summary>Subtle.</summary>
    Subtle,
    /// <summary>Success.</summary>
    Success,
    /// <summary>Tint.</summary>
    Tint,
    /// <summary>Warning.</summary>
    Warning,
}

/// <summary>Stand-in for the library's VerticalAlignment.</summary>
public enum VerticalAlignment
{
    /// <summary>Bottom.</summary>
    Bottom,
    /// <summary>Center.</summary>
    Center,
    /// <summary>End.</summary>
    End,
    /// <summary>Middle.</summary>
    Middle,
}

/// <summary>Stand-in for the library's TreeIndentMode.</summary>
public enum TreeIndentMode
{
    /// <summary>Flat.</summary>
    Flat,
    /// <summary>Normal.</summary>
    Normal,
}

/// <summary>Stand-in for the library's TooltipAppearance.</summary>
public enum TooltipAppearance
{
    /// <summary>Inverted.</summary>
    Inverted,
    /// <summary>Normal.</summary>
    Normal,
}

/// <summary>Stand-in for the library's TimelineOrientation.</summary>
public enum TimelineOrientation
{
    /// <summary>Horizontal.</summary>
    Horizontal,
    /// <summary>Vertical (the timeline's default).</summary>
    Vertical,
}

/// <summary>Stand-in for the library's TimelineLinePosition.</summary>
public enum TimelineLinePosition
{
    /// <summary>Alternate.</summary>
    Alternate,
    /// <summary>Start (the timeline's default): all items on one side of the line.</summary>
    Start,
}

/// <summary>Stand-in for the library's TileButtonVariant.</summary>
public enum TileButtonVariant
{
    /// <summary>Filled.</summary>
    Filled,
    /// <summary>Ghost.</summary>
    Ghost,
    /// <summary>Outline.</summary>
    Outline,
    /// <summary>Subtle.</summary>
    Subtle,
}

/// <summary>Stand-in for the library's TileButtonSize.</summary>
public enum TileButtonSize
{
    /// <summary>Large.</summary>
    Large,
    /// <summary>Medium.</summary>
    Medium,
    /// <summary>Small.</summary>
    Small,
}

/// <summary>Stand-in for the library's TileButtonShape.</summary>
public enum TileButtonShape
{
    /// <summary>Circle.</summary>
    Circle,
    /// <summary>Rounded.</summary>
    Rounded,
    /// <summary>Square.</summary>
    Square,
}

/// <summary>Stand-in for the library's TileButtonAppearance.</summary>
public enum TileButtonAppearance
{
    /// <summary>Brand.</summary>
    Brand,
    /// <summary>Danger.</summary>
    Danger,
    /// <summary>Neutral.</summary>
    Neutral,
    /// <summary>Success.</summary>
    Success,
    /// <summary>Warning.</summary>
    Warning,
}

/// <summary>Stand-in for the library's TextFieldType.</summary>
public enum TextFieldType
{
    /// <summary>Text.</summary>
    Text,
}

/// <summary>Stand-in for the library's TextAreaResize.</summary>
public enum TextAreaResize
{
    /// <summary>None.</summary>
    None,
    /// <summary>Vertical.</summary>
    Vertical,
}

/// <summary>Stand-in for the library's TagShape.</summary>
public enum TagShape
{
    /// <summary>Capsule.</summary>
    Capsule,
    /// <summary>Rounded.</summary>
    Rounded,
    /// <summary>Square.</summary>
    Square,
}

/// <summary>Stand-in for the library's TagAppearance.</summary>
public enum TagAppearance
{
    /// <summary>Brand.</summary>
    Brand,
    /// <summary>Danger.</summary>
    Danger,
    /// <summary>Filled.</summary>
    Filled,
    /// <summary>Lightweight.</summary>
    Lightweight,
    /// <summary>Neutral.</summary>
    Neutral,
    /// <summary>Optimized.</summary>
    Optimized,
    /// <summary>Outline.</summary>
    Outline,
    /// <summary>Primary.</summary>
    Primary,
    /// <summary>Secondary.</summary>
    Secondary,
    /// <summary>Standard.</summary>
    Standard,
    /// <summary>Subtle.</summary>
    Subtle,
    /// <summary>Success.</summary>
    Success,
    /// <summary>Warning.</summary>
    Warning,
}

/// <summary>Stand-in for the library's TabsAppearance.</summary>
public enum TabsAppearance
{
    /// <summary>Button.</summary>
    Button,
    /// <summary>Capsule.</summary>
    Capsule,
    /// <summary>Deemphasized.</summary>
    Deemphasized,
    /// <summary>Default.</summary>
    Default,
    /// <summary>Filled.</summary>
    Filled,
    /// <summary>Horizontal.</summary>
    Horizontal,
    /// <summary>LineEmphasis.</summary>
    LineEmphasis,
    /// <summary>Normal.</summary>
    Normal,
    /// <summary>Standard.</summary>
    Standard,
    /// <summary>Subtle.</summary>
    Subtle,
    /// <summary>Transparent.</summary>
    Transparent,
    /// <summary>Underline.</summary>
    Underline,
}

/// <summary>Stand-in for the library's TabsAlignment.</summary>
public enum TabsAlignment
{
    /// <summary>Center.</summary>
    Center,
    /// <summary>Start.</summary>
    Start,
}

/// <summary>Stand-in for the library's SxTabsOrientation.</summary>
public enum SxTabsOrientation
{
    /// <summary>Horizontal.</summary>
    Horizontal,
    /// <summary>Vertical.</summary>
    Vertical,
}

/// <summary>Stand-in for the library's SxDrawerPositioningMode.</summary>
public enum SxDrawerPositioningMode
{
    /// <summary>Fixed.</summary>
    Fixed,
}

/// <summary>Stand-in for the library's SxDrawerOverlayMode.</summary>
public enum SxDrawerOverlayMode
{
    /// <summary>Hidden.</summary>
    Hidden,
}

/// <summary>Stand-in for the library's SplitterAppearance.</summary>
public enum SplitterAppearance
{
    /// <summary>Subtle.</summary>
    Subtle,
    /// <summary>Standard.</summary>
    Standard,
}

/// <summary>Stand-in for the library's SortDirection.</summary>
public enum SortDirection
{
    /// <summary>Ascending.</summary>
    Ascending,
    /// <summary>Descending.</summary>
    Descending,
}

/// <summary>Stand-in for the library's SkeletonShape.</summary>
public enum SkeletonShape
{
    /// <summary>Circle.</summary>
    Circle,
    /// <summary>Rectangle.</summary>
    Rectangle,
}

/// <summary>Stand-in for the library's ScrollEasing.</summary>
public enum ScrollEasing
{
    /// <summary>EaseInOut.</summary>
    EaseInOut,
    /// <summary>Linear.</summary>
    Linear,
}

/// <summary>Stand-in for the library's OverflowBehavior.</summary>
public enum OverflowBehavior
{
    /// <summary>Both.</summary>
    Both,
    /// <summary>CollapseItems.</summary>
    CollapseItems,
    /// <summary>CollapseLabels.</summary>
    CollapseLabels,
}

/// <summary>Stand-in for the library's ObjectFit.</summary>
public enum ObjectFit
{
    /// <summary>Contain.</summary>
    Contain,
    /// <summary>Cover.</summary>
    Cover,
    /// <summary>Fill.</summary>
    Fill,
    /// <summary>None.</summary>
    None,
    /// <summary>ScaleDown.</summary>
    ScaleDown,
}

/// <summary>Stand-in for the library's NavMenuTextOverflow.</summary>
public enum NavMenuTextOverflow
{
    /// <summary>Truncate.</summary>
    Truncate,
    /// <summary>Wrap.</summary>
    Wrap,
}

/// <summary>Stand-in for the library's NavMenuExpanderPosition.</summary>
public enum NavMenuExpanderPosition
{
    /// <summary>Top.</summary>
    Top,
}

/// <summary>Stand-in for the library's NavBarSlotZone.</summary>
public enum NavBarSlotZone
{
    /// <summary>Bottom.</summary>
    Bottom,
    /// <summary>Center.</summary>
    Center,
    /// <summary>Left.</summary>
    Left,
    /// <summary>Right.</summary>
    Right,
}

/// <summary>Stand-in for the library's MessageIntent.</summary>
public enum MessageIntent
{
    /// <summary>Error.</summary>
    Error,
    /// <summary>Info.</summary>
    Info,
    /// <summary>Success.</summary>
    Success,
    /// <summary>Warning.</summary>
    Warning,
}

/// <summary>Stand-in for the library's LabelPosition.</summary>
public enum LabelPosition
{
    /// <summary>Left.</summary>
    Left,
    /// <summary>Top.</summary>
    Top,
}

/// <summary>Stand-in for the library's LabelMode.</summary>
public enum LabelMode
{
    /// <summary>Auto.</summary>
    Auto,
}

/// <summary>Stand-in for the library's IconSize.</summary>
public enum IconSize
{
    /// <summary>ExtraLarge.</summary>
    ExtraLarge,
    /// <summary>Large.</summary>
    Large,
    /// <summary>Lg.</summary>
    Lg,
    /// <summary>MediumLarge.</summary>
    MediumLarge,
    /// <summary>Size16.</summary>
    Size16,
    /// <summary>Size24.</summary>
    Size24,
    /// <summary>Size32.</summary>
    Size32,
    /// <summary>Size48.</summary>
    Size48,
    /// <summary>Small.</summary>
    Small,
    /// <summary>XLarge.</summary>
    XLarge,
    /// <summary>XXLarge.</summary>
    XXLarge,
    /// <summary>Xl.</summary>
    Xl,
    /// <summary>Xxl.</summary>
    Xxl,
}

/// <summary>Stand-in for the library's IconRotation.</summary>
public enum IconRotation
{
    /// <summary>Deg0.</summary>
    Deg0,
    /// <summary>Deg90.</summary>
    Deg90,
    /// <summary>Deg180.</summary>
    Deg180,
    /// <summary>Deg270.</summary>
    Deg270,
}

/// <summary>Stand-in for the library's IconFlip.</summary>
public enum IconFlip
{
    /// <summary>None.</summary>
    None,
    /// <summary>Horizontal.</summary>
    Horizontal,
    /// <summary>Vertical.</summary>
    Vertical,
    /// <summary>Both.</summary>
    Both,
}

/// <summary>Stand-in for the library's IconAnimation.</summary>
public enum IconAnimation
{
    /// <summary>None.</summary>
    None,
    /// <summary>Spin.</summary>
    Spin,
    /// <summary>Pulse.</summary>
    Pulse,
}

/// <summary>Stand-in for the library's HorizontalScrollView.</summary>
public enum HorizontalScrollView
{
    /// <summary>Default.</summary>
    Default,
    /// <summary>Mobile.</summary>
    Mobile,
}

/// <summary>Stand-in for the library's HorizontalAlignment.</summary>
public enum HorizontalAlignment
{
    /// <summary>Center.</summary>
    Center,
    /// <summary>Left.</summary>
    Left,
    /// <summary>Right.</summary>
    Right,
    /// <summary>Start.</summary>
    Start,
    /// <summary>Stretch.</summary>
    Stretch,
}

/// <summary>Stand-in for the library's GridJustify.</summary>
public enum GridJustify
{
    /// <summary>Start.</summary>
    Start,
    /// <summary>Center.</summary>
    Center,
    /// <summary>End.</summary>
    End,
    /// <summary>SpaceBetween.</summary>
    SpaceBetween,
    /// <summary>SpaceAround.</summary>
    SpaceAround,
}

/// <summary>Stand-in for the library's GridAlignItems.</summary>
public enum GridAlignItems
{
    /// <summary>Stretch.</summary>
    Stretch,
    /// <summary>Start.</summary>
    Start,
    /// <summary>Center.</summary>
    Center,
    /// <summary>End.</summary>
    End,
}

/// <summary>Stand-in for the library's GenerateHeaderOption.</summary>
public enum GenerateHeaderOption
{
    /// <summary>Default.</summary>
    Default,
    /// <summary>None.</summary>
    None,
    /// <summary>Sticky.</summary>
    Sticky,
}

/// <summary>Stand-in for the library's FontWeight.</summary>
public enum FontWeight
{
    /// <summary>Bold.</summary>
    Bold,
    /// <summary>Normal.</summary>
    Normal,
}

/// <summary>Stand-in for the library's FabPosition.</summary>
public enum FabPosition
{
    /// <summary>BottomRight.</summary>
    BottomRight,
    /// <summary>None.</summary>
    None,
}

/// <summary>Stand-in for the library's FabDirection.</summary>
public enum FabDirection
{
    /// <summary>Up.</summary>
    Up,
}

/// <summary>Stand-in for the library's EmojiStyle.</summary>
public enum EmojiStyle
{
    /// <summary>Color.</summary>
    Color,
    /// <summary>Flat.</summary>
    Flat,
    /// <summary>HighContrast.</summary>
    HighContrast,
}

/// <summary>Stand-in for the library's EmojiSize.</summary>
public enum EmojiSize
{
    /// <summary>Size32.</summary>
    Size32,
    /// <summary>Size48.</summary>
    Size48,
    /// <summary>Size64.</summary>
    Size64,
}

/// <summary>Stand-in for the library's DrawerPlacement.</summary>
public enum DrawerPlacement
{
    /// <summary>Bottom.</summary>
    Bottom,
    /// <summary>Left.</summary>
    Left,
    /// <summary>Right.</summary>
    Right,
    /// <summary>Top.</summary>
    Top,
}

/// <summary>Stand-in for the library's DataGridSelectMode.</summary>
public enum DataGridSelectMode
{
    /// <summary>Multiple.</summary>
    Multiple,
    /// <summary>Single.</summary>
    Single,
}

/// <summary>Stand-in for the library's DataGridSizing.</summary>
public enum DataGridSizing
{
    /// <summary>The grid fills its container.</summary>
    FillContainer,
}

/// <summary>Stand-in for the library's DataGridRowSize.</summary>
public enum DataGridRowSize
{
    /// <summary>Large (row height in pixels).</summary>
    Large = 48,
    /// <summary>Medium (row height in pixels).</summary>
    Medium = 40,
    /// <summary>Small (row height in pixels).</summary>
    Small = 32,
}

/// <summary>Stand-in for the library's DataGridResizeType.</summary>
public enum DataGridResizeType
{
    /// <summary>Discrete.</summary>
    Discrete,
}

/// <summary>Stand-in for the library's CommandBarLayoutMode.</summary>
public enum CommandBarLayoutMode
{
    /// <summary>Overflow.</summary>
    Overflow,
    /// <summary>Wrap.</summary>
    Wrap,
}

/// <summary>Stand-in for the library's CommandBarJustify.</summary>
public enum CommandBarJustify
{
    /// <summary>Start.</summary>
    Start,
}

/// <summary>Stand-in for the library's AvatarPresence.</summary>
public enum AvatarPresence
{
    /// <summary>Available.</summary>
    Available,
    /// <summary>Away.</summary>
    Away,
    /// <summary>Busy.</summary>
    Busy,
    /// <summary>None.</summary>
    None,
    /// <summary>Online.</summary>
    Online,
    /// <summary>OutOfOffice.</summary>
    OutOfOffice,
}

/// <summary>Stand-in for the library's AutoUpdateMode.</summary>
public enum AutoUpdateMode
{
    /// <summary>Auto.</summary>
    Auto,
}

/// <summary>Stand-in for the library's ArtboardContentMode.</summary>
public enum ArtboardContentMode
{
    /// <summary>Adapt.</summary>
    Adapt,
    /// <summary>Adaptive.</summary>
    Adaptive,
    /// <summary>Auto.</summary>
    Auto,
    /// <summary>AutoFit.</summary>
    AutoFit,
    /// <summary>Blank.</summary>
    Blank,
    /// <summary>Center.</summary>
    Center,
    /// <summary>CenterFill.</summary>
    CenterFill,
    /// <summary>CenterHorizontal.</summary>
    CenterHorizontal,
    /// <summary>CenterNoScroll.</summary>
    CenterNoScroll,
    /// <summary>CenterVisible.</summary>
    CenterVisible,
    /// <summary>Centered.</summary>
    Centered,
    /// <summary>Component.</summary>
    Component,
    /// <summary>Contain.</summary>
    Contain,
    /// <summary>Contained.</summary>
    Contained,
    /// <summary>Container.</summary>
    Container,
    /// <summary>Content.</summary>
    Content,
    /// <summary>Custom.</summary>
    Custom,
    /// <summary>Default.</summary>
    Default,
    /// <summary>Desktop.</summary>
    Desktop,
    /// <summary>Fill.</summary>
    Fill,
    /// <summary>FillAnchor.</summary>
    FillAnchor,
    /// <summary>FillParent.</summary>
    FillParent,
    /// <summary>FillStretch.</summary>
    FillStretch,
    /// <summary>Filled.</summary>
    Filled,
    /// <summary>Fit.</summary>
    Fit,
    /// <summary>FitInside.</summary>
    FitInside,
    /// <summary>FitNormal.</summary>
    FitNormal,
    /// <summary>Fluid.</summary>
    Fluid,
    /// <summary>Full.</summary>
    Full,
    /// <summary>FullBleed.</summary>
    FullBleed,
    /// <summary>Grid.</summary>
    Grid,
    /// <summary>Grow.</summary>
    Grow,
    /// <summary>Inline.</summary>
    Inline,
    /// <summary>Interactive.</summary>
    Interactive,
    /// <summary>Manual.</summary>
    Manual,
    /// <summary>Max.</summary>
    Max,
    /// <summary>MaxWidth.</summary>
    MaxWidth,
    /// <summary>Min.</summary>
    Min,
    /// <summary>MinHeight.</summary>
    MinHeight,
    /// <summary>Natural.</summary>
    Natural,
    /// <summary>None.</summary>
    None,
    /// <summary>Normal.</summary>
    Normal,
    /// <summary>Offset.</summary>
    Offset,
    /// <summary>Original.</summary>
    Original,
    /// <summary>Padded.</summary>
    Padded,
    /// <summary>Residence.</summary>
    Residence,
    /// <summary>Scalable.</summary>
    Scalable,
    /// <summary>Scale.</summary>
    Scale,
    /// <summary>StackVertical.</summary>
    StackVertical,
    /// <summary>Stacked.</summary>
    Stacked,
    /// <summary>StageDocked.</summary>
    StageDocked,
    /// <summary>Start.</summary>
    Start,
    /// <summary>Stretch.</summary>
    Stretch,
    /// <summary>Top.</summary>
    Top,
    /// <summary>Transparent.</summary>
    Transparent,
    /// <summary>Vertical.</summary>
    Vertical,
    /// <summary>Viewport.</summary>
    Viewport,
    /// <summary>ViewportAware.</summary>
    ViewportAware,
}

/// <summary>Stand-in for the library's AnimationType.</summary>
public enum AnimationType
{
    /// <summary>Fade.</summary>
    Fade,
    /// <summary>Slide.</summary>
    Slide,
    /// <summary>Zoom.</summary>
    Zoom,
}
