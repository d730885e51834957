/*
 * Stand-in library's shared usings: the framework namespaces and the stand-in namespaces that
 * its files use among themselves.
 */
global using System.Reflection;
global using System.Linq.Expressions;
global using Microsoft.AspNetCore.Components;
global using Microsoft.AspNetCore.Components.Rendering;
global using Microsoft.AspNetCore.Components.Routing;
global using Microsoft.AspNetCore.Components.Web;
global using BrinoRex.Blazor.Components;
global using static BrinoRex.Blazor.Components.SxPropertyInspector;
global using BrinoRex.Core;
