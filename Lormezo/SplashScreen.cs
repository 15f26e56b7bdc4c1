/*
 * Borderless, centred startup window with a fixed title and a bottom label for progress text.
 * UpdateInitLabel repaints that label at once, so progress shows even while the caller is busy and
 * the message loop does not run. Finished turns true only after the first Shown event, so a caller
 * can wait until the window is on screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lormezo
{
    /// <summary>
    /// Start window that shows the init steps. Finished turns true once the window has appeared.
    /// </summary>
    public class SplashScreen : Form
    {
        private Label initLabel;

        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackColor = Color.White;
            ClientSize = new Size(400, 200);

            Label titleLabel = new Label();
            titleLabel.Text = "lormeZo 2";
            titleLabel.Font = new Font(Font.FontFamily, 24F, FontStyle.Bold);
            titleLabel.TextAlign = ContentAlignment.MiddleCenter;
            titleLabel.Dock = DockStyle.Fill;

            initLabel = new Label();
            initLabel.TextAlign = ContentAlignment.MiddleCenter;
            initLabel.Dock = DockStyle.Bottom;
            initLabel.Height = 60;

            Controls.Add(titleLabel);
            Controls.Add(initLabel);
        }

        public bool Finished { get; private set; }

        public void UpdateInitLabel(string text)
        {
            initLabel.Text = text;
            initLabel.Refresh();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Set after base.OnShown, so Shown handlers have run before a caller sees Finished.
            Finished = true;
        }
    }
}
