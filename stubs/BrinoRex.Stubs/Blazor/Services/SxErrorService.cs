/*
 * Stand-in for the library's error service: the app-wide place where an error is reported. It
 * keeps the error it is handed until it is cleared and tells the error host in SxAppRoot, which
 * shows it with a way back.
 */
namespace BrinoRex.Blazor.Services;

/// <summary>
/// Stand-in for SxErrorService.
/// </summary>
public class SxErrorService
{
    /// <summary>The error being shown, or null.</summary>
    public Exception? CurrentError { get; private set; }

    /// <summary>Raised after an error is handled or cleared.</summary>
    public event Action? Changed;

    /// <summary>Shows <paramref name="error"/> in the app's error host.</summary>
    public void HandleError(Exception error)
    {
        CurrentError = error;
        Changed?.Invoke();
    }

    /// <summary>Dismisses the error shown.</summary>
    public void Clear()
    {
        CurrentError = null;
        Changed?.Invoke();
    }
}
