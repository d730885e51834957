/*
 * Renders every routable page of the workbench's route table, each without an exception.
 */
using System.Reflection;
using Bunit;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Workbench.Tests;

/// <summary>
/// Every page in the build renders.
/// </summary>
public class RouteTests : WorkbenchContext
{
    /// <summary>The routable page types of the workbench assembly.</summary>
    public static IEnumerable<object[]> Pages() =>
        typeof(WorkbenchApp).Assembly.GetTypes()
            .Where(t => t.GetCustomAttributes<RouteAttribute>().Any() && typeof(IComponent).IsAssignableFrom(t) && !t.IsAbstract)
            .OrderBy(t => t.FullName)
            .Select(t => new object[] { t.FullName! });

    [Theory]
    [MemberData(nameof(Pages))]
    public void PageRendersWithoutException(string typeName)
    {
        var type = typeof(WorkbenchApp).Assembly.GetType(typeName)!;
        var parameters = type.GetProperties()
            .Where(p => p.IsDefined(typeof(ParameterAttribute)) && p.PropertyType == typeof(string))
            // /authentication/{action} takes only the authentication actions, such as logged-out.
            .ToDictionary(p => p.Name, p => (object?)(p.Name == "Action" ? "logged-out" : "demo"));
        var cut = Render(builder =>
        {
            builder.OpenComponent(0, type);
            foreach (var (name, value) in parameters) builder.AddComponentParameter(1, name, value);
            builder.CloseComponent();
        });
        Assert.NotNull(cut.Markup);
    }
}
