/*
 * Looks up a component's markdown documentation among the manifest resources embedded in the
 * assembly that holds SxButton. It returns the text of the first resource found, or else a
 * markdown message listing the names it tried and every resource the assembly has.
 */
using System.Reflection;
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Models;

namespace BrinoRex.Workbench.Services;

public class DocService : ISxDocService
{
    // 动态解析文档程序集（始终使用最新部署的代码）
    private readonly Assembly _blazorAssembly = typeof(SxButton).Assembly;

    public string GetDoc(string componentName)
    {
        // 尝试找到资源 (支持不同程序集下的命名空间)
        string[] possibleNames =
        [
            $"Docs.{componentName}.md",
            $"BrinoRex.Blazor.Docs.{componentName}.md"
        ];

        // The names are tried in order. For "SxButton", "Docs.SxButton.md" wins over
        // "BrinoRex.Blazor.Docs.SxButton.md" when both exist.
        foreach (var name in possibleNames)
        {
            using var stream = _blazorAssembly.GetManifestResourceStream(name);
            if (stream is not null)
            {
                using var reader = new StreamReader(stream);
                return reader.ReadToEnd();
            }
        }

        // 调试：程序集内的所有资源
        var allResources = _blazorAssembly.GetManifestResourceNames();
        var displayResources = string.Join("\n- ", allResources);

        return $"# 文档未找到\n无法加载组件 {componentName} 的说明文档。\n\n**调试信息：**\n已尝试资源名：\n- {string.Join("\n- ", possibleNames)}\n\n当前程序集中的所有资源：\n- {displayResources}";
    }
}
