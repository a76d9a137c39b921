using System;
using System.Windows.Forms;

namespace BriviVik.UI.ContextMenu
{
    /// <summary>
    /// A drop-down that hosts one control as its only item, and tells a ContextMenuContainers
    /// content when it is shown or hidden.
    /// </summary>
    public class ToolStripContainers : ToolStripDropDown
    {
        private Control mContent;

        public ToolStripContainers(Control content)
        {
            this.mContent = content;
            this.Margin = Padding.Empty;
            this.Padding = Padding.Empty;
            this.AutoSize = false;
            ToolStripControlHost host = new ToolStripControlHost(content);
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            host.AutoSize = false;
            host.Size = content.Size;
            this.Size = content.Size;
            this.Items.Add(host);
        }

        public void Show(Control control)
        {
            this.Show(control, 0, control.Height);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            ContextMenuContainers container = this.mContent as ContextMenuContainers;
            if (container != null)
            {
                container.notify_VisibleChanged(this.Visible);
            }
        }
    }
}
