/* Stand-in for the library's error screen script: hands the window's uncaught errors and
   unhandled promise rejections to the .NET error host, until stop is called. */
let listeners = null;

export function listen(host) {
    stop();
    const report = message => host.invokeMethodAsync('OnBrowserError', String(message)).catch(() => { });
    listeners = {
        error: e => report(e.error?.message ?? e.message),
        unhandledrejection: e => report(e.reason?.message ?? e.reason),
    };
    for (const [type, handler] of Object.entries(listeners)) window.addEventListener(type, handler);
}

export function stop() {
    if (!listeners) return;
    for (const [type, handler] of Object.entries(listeners)) window.removeEventListener(type, handler);
    listeners = null;
}
