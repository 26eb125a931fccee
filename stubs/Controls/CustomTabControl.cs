// Stand-in for the outside tab control CSharpCustomTabControl.CustomTabControl, which can't be had:
// the add-in uses it only as a TabControl.
namespace CSharpCustomTabControl
{
    public class CustomTabControl : System.Windows.Forms.TabControl
    {
    }
}
