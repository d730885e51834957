/*
 * Runtime theme test page that loads a theme script module in the browser, reads the current
 * primary colour, font scale, density, mode and locale from it, and pushes each change the user
 * makes back to it. Every setter writes its field first and then calls the module, so the UI still
 * shows the chosen values even if the module never loaded. The palette swatches are painted by
 * script that reads computed CSS variables after each render. Reset restores the field defaults
 * and resends all five values.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace BrinoRex.Workbench.Pages;

public partial class ThemeTestPage : IAsyncDisposable
{
    /// <summary>
    /// Assigned by Blazor's injection before any lifecycle method runs.
    /// </summary>
    [Inject] private IJSRuntime JS { get; set; } = null!;

    /// <summary>
    /// Stays null if the import fails, which turns every setter into a field-only update.
    /// </summary>
    private IJSObjectReference? _themeRuntimeModule;

    private string _primaryColor = "#3B82F6";
    private double _fontScale = 1.0;
    private double _densityScale = 1.0;
    private string _themeMode = "system";
    private string _locale = "en-US";

    /// <summary>
    /// Keys serve as button titles in the markup and as lookup keys in SetPresetColor.
    /// </summary>
    private readonly Dictionary<string, string> _presetColors = new()
    {
        { "Blue", "#3B82F6" },
        { "Red", "#EF4444" },
        { "Green", "#10B981" },
        { "Amber", "#F59E0B" },
        { "Purple", "#8B5CF6" },
        { "Pink", "#EC4899" }
    };

    /// <summary>
    /// GetLocaleDisplayName has a readable name for each of these options.
    /// </summary>
    private readonly List<string> _localeOptions = ["en-US", "zh-CN", "zh-TW", "ja-JP", "ko-KR"];

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The module import needs JS interop, which is only available after the first render.
        if (firstRender)
        {
            try
            {
                // Load ThemeRuntime JS module from BrinoRex.Blazor RCL
                _themeRuntimeModule = await JS.InvokeAsync<IJSObjectReference>("import", "./_content/BrinoRex.Blazor/js/theme-runtime.js");

                // Load current values from the theme runtime
                await LoadCurrentValues();

                // Initialize theme color preview
                await UpdatePalettePreview();
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the page keeps working with its default field
                // values.
                Console.Error.WriteLine($"Failed to load ThemeRuntime: {ex.Message}");
            }
        }
        else if (!string.IsNullOrEmpty(_primaryColor))
        {
            // Later renders, including the one caused by StateHasChanged in LoadCurrentValues,
            // repaint the swatches from the current CSS variables.
            await UpdatePalettePreview();
        }
    }

    private async Task LoadCurrentValues()
    {
        if (_themeRuntimeModule == null) return;

        try
        {
            // Fields are read one at a time, so if a later call throws, the earlier fields keep
            // their new values, the rest keep their defaults, and StateHasChanged is skipped.
            _primaryColor = await _themeRuntimeModule.InvokeAsync<string>("ThemeRuntime.getPrimaryColor");
            _fontScale = await _themeRuntimeModule.InvokeAsync<double>("ThemeRuntime.getFontScale");
            _densityScale = await _themeRuntimeModule.InvokeAsync<double>("ThemeRuntime.getDensityScale");
            _locale = await _themeRuntimeModule.InvokeAsync<string>("ThemeRuntime.getLocale");
            var mode = await _themeRuntimeModule.InvokeAsync<string>("ThemeRuntime.getThemeMode");
            // Lowercasing lets the value match the "light", "dark" and "system" comparisons the
            // markup uses for the active button; a null mode falls back to "system".
            _themeMode = mode?.ToLowerInvariant() ?? "system";

            StateHasChanged();
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine($"Failed to load current values: {ex.Message}");
        }
    }

    private async Task OnPrimaryColorChanged()
    {
        if (_themeRuntimeModule != null)
        {
            await _themeRuntimeModule.InvokeVoidAsync("ThemeRuntime.setPrimaryColor", _primaryColor);
            // The preview is refreshed only after the runtime has applied the colour, so the
            // swatches read the new shades.
            await UpdatePalettePreview();
        }
    }

    private async Task OnFontScaleChanged()
    {
        if (_themeRuntimeModule != null)
        {
            await _themeRuntimeModule.InvokeVoidAsync("ThemeRuntime.setFontScale", _fontScale);
        }
    }

    private async Task OnDensityScaleChanged()
    {
        if (_themeRuntimeModule != null)
        {
            await _themeRuntimeModule.InvokeVoidAsync("ThemeRuntime.setDensityScale", _densityScale);
        }
    }

    private async Task SetDensityPreset(double scale)
    {
        _densityScale = scale;
        await OnDensityScaleChanged();
    }

    private async Task SetPresetColor(string colorName)
    {
        // An unknown name is ignored and changes neither the field nor the runtime.
        if (_presetColors.TryGetValue(colorName, out var color))
        {
            _primaryColor = color;
            await OnPrimaryColorChanged();
        }
    }

    private async Task SetFontScale(double scale)
    {
        _fontScale = scale;
        await OnFontScaleChanged();
    }

    private async Task SetThemeMode(string mode)
    {
        // The field changes even without the module, so the active button still moves.
        _themeMode = mode;

        if (_themeRuntimeModule != null)
        {
            await _themeRuntimeModule.InvokeVoidAsync("ThemeRuntime.setThemeMode", mode);
        }
    }

    private async Task OnLocaleChanged()
    {
        if (_themeRuntimeModule != null)
        {
            await _themeRuntimeModule.InvokeVoidAsync("ThemeRuntime.setLocale", _locale);
        }
    }

    private async Task UpdatePalettePreview()
    {
        if (_themeRuntimeModule == null) return;

        try
        {
            // Get computed color values and display them
            var shades = new[] { 50, 100, 200, 300, 400, 500, 600, 700, 800, 900 };
            // The shade list matches the data-shade values the markup generates (50, then 100 to
            // 900), and each swatch receives its --sx-primary-{shade} colour and a label such as
            // P500; swatches that are not found are skipped.
            await JS.InvokeVoidAsync("eval", $@"
                const shades = [{string.Join(",", shades)}];
                shades.forEach((shade, index) => {{
                    const swatch = document.querySelector(`.palette-swatch[data-shade='${{shade}}']`);
                    if (swatch) {{
                        const color = getComputedStyle(document.documentElement)
                            .getPropertyValue(`--sx-primary-${{shade}}`).trim();
                        swatch.style.backgroundColor = color;
                        swatch.textContent = `P${{shade}}`;
                    }}
                }});
            ");
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine($"Failed to update palette preview: {ex.Message}");
        }
    }

    private string GetLocaleDisplayName(string locale)
    {
        // An unlisted locale is shown as its raw code.
        return locale switch
        {
            "en-US" => "English (US)",
            "zh-CN" => "中文 (简体)",
            "zh-TW" => "中文 (繁體)",
            "ja-JP" => "日本語",
            "ko-KR" => "한국어",
            _ => locale
        };
    }

    private async Task ResetToDefaults()
    {
        // These values repeat the field initializers.
        _primaryColor = "#3B82F6";
        _fontScale = 1.0;
        _densityScale = 1.0;
        _themeMode = "system";
        _locale = "en-US";

        if (_themeRuntimeModule != null)
        {
            // Each value is sent in turn and the preview is redrawn last, once the new primary
            // colour is in place.
            await _themeRuntimeModule.InvokeVoidAsync("ThemeRuntime.setPrimaryColor", _primaryColor);
            await _themeRuntimeModule.InvokeVoidAsync("ThemeRuntime.setFontScale", _fontScale);
            await _themeRuntimeModule.InvokeVoidAsync("ThemeRuntime.setDensityScale", _densityScale);
            await _themeRuntimeModule.InvokeVoidAsync("ThemeRuntime.setThemeMode", _themeMode);
            await _themeRuntimeModule.InvokeVoidAsync("ThemeRuntime.setLocale", _locale);
            await UpdatePalettePreview();
        }
    }

    public async ValueTask DisposeAsync()
    {
        // Only the module reference holds a browser-side resource.
        if (_themeRuntimeModule != null)
        {
            try
            {
                await _themeRuntimeModule.DisposeAsync();
            }
            catch
            {
                // Ignore disposal errors
            }
        }
    }
}
