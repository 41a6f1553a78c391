using System.Windows.Forms;

namespace SysaBex
{
    // The list view that each tab shows for its input and output units.
    public class ListViewExt : ListView
    {
    }
}
