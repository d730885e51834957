// Stand-in for the library's theme runtime module: plain functions that read and write the
// document's theme through CSS variables (--sx-primary-*, --sx-font-scale, --sx-density-scale)
// and document attributes (data-theme, data-density, lang).

const root = () => document.documentElement;

// Mixes a #RRGGBB colour toward white (mix > 0) or black (mix < 0).
function mix(hex, amount) {
    const v = parseInt(hex.replace('#', ''), 16);
    const target = amount >= 0 ? 255 : 0;
    const f = Math.abs(amount);
    const channel = c => Math.round(c + (target - c) * f).toString(16).padStart(2, '0');
    return '#' + [(v >> 16) & 255, (v >> 8) & 255, v & 255].map(channel).join('').toUpperCase();
}

const steps = [[50, 0.9], [100, 0.8], [200, 0.6], [300, 0.4], [400, 0.2], [500, 0], [600, -0.2], [700, -0.4], [800, -0.6], [900, -0.8]];

export const ThemeRuntime = {
    getPrimaryColor() {
        return root().style.getPropertyValue('--sx-colorBrandBackground').trim() || '#3B82F6';
    },
    setPrimaryColor(hex) {
        if (!/^#?[0-9a-fA-F]{6}$/.test(hex)) return;
        hex = hex.startsWith('#') ? hex : '#' + hex;
        root().style.setProperty('--sx-colorBrandBackground', hex);
        for (const [step, amount] of steps) root().style.setProperty(`--sx-primary-${step}`, mix(hex, amount));
    },
    getFontScale() {
        return parseFloat(root().style.getPropertyValue('--sx-font-scale')) || 1;
    },
    setFontScale(scale) {
        root().style.setProperty('--sx-font-scale', String(scale));
        root().style.fontSize = `${16 * scale}px`;
    },
    getDensityScale() {
        return parseFloat(root().style.getPropertyValue('--sx-density-scale')) || 1;
    },
    setDensityScale(scale) {
        root().style.setProperty('--sx-density-scale', String(scale));
        root().setAttribute('data-density', scale < 1 ? 'compact' : scale > 1 ? 'spacious' : 'normal');
    },
    getThemeMode() {
        return root().getAttribute('data-theme') || 'system';
    },
    setThemeMode(mode) {
        root().setAttribute('data-theme', mode);
    },
    getLocale() {
        return root().getAttribute('lang') || 'en-US';
    },
    setLocale(locale) {
        root().setAttribute('lang', locale);
    },
};
