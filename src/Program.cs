/*
 * Starts the workbench: builds the WebAssembly host, registers the services that pages, layouts
 * and components inject, and mounts WorkbenchApp as the root component.
 */
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using BrinoRex.Workbench;

var builder = WebAssemblyHostBuilder.CreateDefault(args);
builder.RootComponents.Add<WorkbenchApp>("#app");
builder.RootComponents.Add<HeadOutlet>("head::after");
builder.Services.AddWorkbenchServices(builder.Configuration, builder.HostEnvironment.BaseAddress);
await builder.Build().RunAsync();
