/*
 * Offers five print-content choices as checkable buttons stacked in one vertical panel, all in the
 * option group "content". Every button's click goes through one handler that raises
 * CheckedChanged. Callers read the choice through SelectedItem or PrintContentType, both of which
 * skip disabled buttons, and can switch the current-article choice off through
 * EnableCurrentArticle.
 */
using DevComponents.DotNetBar;
using System;
using System.Windows.Forms;

namespace Lormezo.Backstage
{
    public partial class PrintContent : UserControl
    {
        public event EventHandler CheckedChanged;

        public PrintContent()
        {
            InitializeComponent();
        }

        public ButtonItem SelectedItem
        {
            get
            {
                foreach (ButtonItem item in this.printItemPanel.Items)
                {
                    if (item.Enabled && item.Checked)
                        return item;
                }
                return null;
            }
        }

        public bool EnableCurrentArticle
        {
            get { return currentArticleButtonItem.Enabled; }
            set
            {
                currentArticleButtonItem.Enabled = value;
                // Disabling the checked current-article button moves the check to the project
                // button, so the readers still find a selection.
                if (!currentArticleButtonItem.Enabled && currentArticleButtonItem.Checked)
                    projectButtonItem.Checked = true;
            }
        }

        private void currentArticleButtonItem_Click_1(object sender, EventArgs e)
        {
            OnCheckedChanged();
        }

        private void OnCheckedChanged()
        {
            if (CheckedChanged != null)
                this.CheckedChanged(this, EventArgs.Empty);
        }

        public PrintContentType PrintContentType
        {
            get
            {
                // The button's position becomes the enum value: the first button gives
                // (PrintContentType)0 and the second gives 1, so the panel order must match the
                // enum.
                for (int i = 0; i < this.printItemPanel.Items.Count; i++)
                {
                    ButtonItem bi = this.printItemPanel.Items[i] as ButtonItem;
                    if (bi.Enabled && bi.Checked)
                        return (PrintContentType)i;
                }
                return PrintContentType.None;
            }
        }
    }
}
