/*
 * Stand-in for the app library's speech (TTS) settings view: one settings group whose switch and
 * voice name are kept while the app runs.
 */
using BrinoRex.Core;

namespace BrinoRex.App.Views;

/// <summary>
/// Stand-in for SxTtsSettingsPage.
/// </summary>
public class SxTtsSettingsPage : ComponentBase
{
    private bool _enabled;
    private string _voice = "";

    /// <summary>The localizer the caller hands in.</summary>
    [Parameter] public IBrinoRexLocalizer? L { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder) =>
        SxSettingsForm.Render(builder, "sx-tts-settings", "TTS",
            ("启用语音朗读", _enabled, v => _enabled = v), ("语音", _voice, v => _voice = v), this);
}
