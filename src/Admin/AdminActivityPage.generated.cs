namespace BrinoRex.Workbench.Pages.Admin
{
    #pragma warning disable 1591

    [global::Microsoft.AspNetCore.Components.Route("/admin/activity")]
    [global::Microsoft.AspNetCore.Components.Layout(typeof(global::BrinoRex.Workbench.Layout.AdminLayout))]
    public partial class AdminActivityPage : global::Microsoft.AspNetCore.Components.ComponentBase, global::System.IDisposable
    {
        #pragma warning restore 1591
    }
}
#pragma warning restore 1591
