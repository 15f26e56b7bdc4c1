namespace Lormezo.CommonControls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;

    /// <summary>
    /// A modal box with a title, a message and a running progress bar. Once shown it runs the
    /// action on the UI thread and closes itself when the action returns.
    /// </summary>
    public class CirculaProgressMessageBox : Office2007Form
    {
        private readonly Action action;

        public CirculaProgressMessageBox(string title, string message, Action action)
        {
            this.action = action;
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 90);
            Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Bottom, Height = 18 });
            Controls.Add(new Label { Text = message, Dock = DockStyle.Fill, Padding = new Padding(10) });
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Update();
            try
            {
                action();
            }
            finally
            {
                Close();
            }
        }
    }
}
