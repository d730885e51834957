/*
 * Stand-in for the app library's AI settings view: one settings group whose switch and model
 * name are kept while the app runs.
 */
using BrinoRex.Core;

namespace BrinoRex.App.Views;

/// <summary>
/// Stand-in for SxAiSettingsPage.
/// </summary>
public class SxAiSettingsPage : ComponentBase
{
    private bool _enabled = true;
    private string _model = "";

    /// <summary>The localizer the caller hands in.</summary>
    [Parameter] public IBrinoRexLocalizer? L { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder) =>
        SxSettingsForm.Render(builder, "sx-ai-settings", "AI",
            ("启用 AI 助手", _enabled, v => _enabled = v), ("模型", _model, v => _model = v), this);
}
