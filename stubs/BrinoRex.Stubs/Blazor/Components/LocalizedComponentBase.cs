/*
 * Stand-in for the library's LocalizedComponentBase: a component base that looks up its UI
 * strings through L["key"] in the current culture and renders again when the culture changes.
 */
using Microsoft.AspNetCore.Components;
using BrinoRex.Core;

namespace BrinoRex.Blazor.Components;

/// <summary>A component with localized strings.</summary>
public abstract class LocalizedComponentBase : ComponentBase, IDisposable
{
    private bool _subscribed;

    /// <summary>Whether the component is loading, for derived components to set and show.</summary>
    protected bool _loading;

    /// <summary>Looks up UI strings by key.</summary>
    [Inject] protected IBrinoRexLocalizer L { get; set; } = default!;

    /// <inheritdoc />
    public override Task SetParametersAsync(ParameterView parameters)
    {
        if (!_subscribed)
        {
            L.Changed += OnCultureChanged;
            _subscribed = true;
        }
        return base.SetParametersAsync(parameters);
    }

    /// <inheritdoc />
    public virtual void Dispose()
    {
        if (_subscribed) L.Changed -= OnCultureChanged;
    }

    private void OnCultureChanged() => InvokeAsync(StateHasChanged);
}
