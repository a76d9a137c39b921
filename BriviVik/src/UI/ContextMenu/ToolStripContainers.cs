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
        private ToolStripControlHost mHost;

        public ToolStripContainers(Control content)
        {
            this.mContent = content;
            this.Margin = Padding.Empty;
            this.Padding = Padding.Empty;
            this.AutoSize = false;
            ToolStripControlHost host = new ToolStripControlHost(content);
            this.mHost = host;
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

        /// <summary>
        /// The content may have been scaled to the screen's font since it was handed in, so the
        /// drop-down takes its size again each time it opens.
        /// </summary>
        protected override void OnOpening(System.ComponentModel.CancelEventArgs e)
        {
            this.mHost.Size = this.mContent.Size;
            this.Size = this.mContent.Size;
            base.OnOpening(e);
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
