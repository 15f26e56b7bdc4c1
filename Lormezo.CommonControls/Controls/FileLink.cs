/*
 * A toolbar button that stands for one serialized File, showing its file name and an icon obtained
 * from IconService. It does no file work of its own. A left click and the Open menu item both
 * raise OpenFile, while a right mouse press opens a context menu whose Open With, Save As,
 * Properties and Details items each raise the matching event. Every event passes the FileLink as
 * sender, so handlers reach the file through the File property. Events without subscribers are
 * skipped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using lormeZo.Service.Contracts.Data;
using Lormezo.Core;
using File = Lormezo.Core.Serialization.File;

namespace Lormezo.CommonControls.Controls
{
    public partial class FileLink : ButtonItem
    {
        private File file;
        public event EventHandler OpenFile;
        public event EventHandler OpenFileWith;
        public event EventHandler FileProperties;
        public event EventHandler SaveFileAs;
        public event EventHandler Details;

        public FileLink(File file, bool showProperties)
        {
            InitializeComponent();

            // showProperties only enables or disables the Properties menu item; the item stays
            // visible either way.
            this.propertiesToolStripMenuItem.Enabled = showProperties;

            this.file = file;

            // A null file leaves the text and the image unset, and the File property then returns
            // null.
            if (file != null)
            {
                this.Text = file.Filename;
                this.Image = IconService.GetFileIcon(file);
            }

            this.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.Click += new EventHandler(FileLink_Click);
            this.MouseDown += FileLink_MouseDown;
        }

        void FileLink_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // The menu opens at the screen position of the cursor, because the event's
                // coordinates are relative to the item.
                this.fileContextMenuStrip.Show(Control.MousePosition);
            }
        }

        void FileLink_Click(object sender, EventArgs e)
        {
            this.OnOpenFile();
        }

        public File File
        {
            get { return this.file; }
        }

        protected void OnOpenFile()
        {
            if (this.OpenFile != null)
            {
                this.OpenFile(this, EventArgs.Empty);
            }
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OnOpenFile();
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.SaveFileAs != null)
            {
                this.SaveFileAs(this, EventArgs.Empty);
            }
        }

        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.FileProperties != null)
            {
                this.FileProperties(this, EventArgs.Empty);
            }
        }

        private void openWithToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.OpenFileWith != null)
            {
                this.OpenFileWith(this, EventArgs.Empty);
            }
        }

        private void detailsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.Details != null)
            {
                this.Details(this, EventArgs.Empty);
            }
        }
    }
}
