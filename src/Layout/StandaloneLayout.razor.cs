using Microsoft.AspNetCore.Components;

namespace BrinoRex.Workbench.Layout;

public partial class StandaloneLayout : LayoutComponentBase
{
}
