using System.Windows.Forms;

namespace BriviVik.UI.ContextMenu
{
    /// <summary>
    /// The content of a drop-down menu (ToolStripContainers): told when the drop-down opens or
    /// closes.
    /// </summary>
    public class ContextMenuContainers : UserControl
    {
        public virtual void notify_VisibleChanged(bool visible)
        {
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
