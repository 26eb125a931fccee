// Stand-in for the outside list control ListViewSorter.MyListView, which can't be had:
// the add-in uses it only as a ListView.
namespace ListViewSorter
{
    public class MyListView : System.Windows.Forms.ListView
    {
    }
}
