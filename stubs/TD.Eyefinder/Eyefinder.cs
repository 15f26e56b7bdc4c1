// Stand-in for the TD.Eyefinder library (navigation bar with panes, header control), written from its callers in this repository.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TD.Eyefinder.Rendering;

namespace TD.Eyefinder.Rendering
{
    public enum Office2007ColorScheme { Blue, Black, Silver }

    public class Office2007Renderer
    {
        public Office2007ColorScheme ColorScheme { get; set; }
    }
}

namespace TD.Eyefinder
{
    // A panel with its Text drawn as a title band above its content.
    public class HeaderControl : Panel
    {
        public HeaderControl()
        {
            Padding = new Padding(0, 26, 0, 0);
            ResizeRedraw = true;
        }

        public Font HeaderFont { get; set; } = new Font(SystemFonts.DefaultFont, FontStyle.Bold);
        /// <summary>
        /// Renderer is only stored. OnPaint below always fills the band with system colours, so its
        /// ColorScheme changes nothing, whereas the library paints in the chosen Office 2007
        /// scheme.
        /// </summary>
        public Office2007Renderer Renderer { get; set; } = new Office2007Renderer();

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle band = new Rectangle(0, 0, Width, Padding.Top);
            e.Graphics.FillRectangle(SystemBrushes.ControlDark, band);
            TextRenderer.DrawText(e.Graphics, Text, HeaderFont, band, SystemColors.ControlLightLight, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    public class NavigationPane : Panel
    {
        internal readonly ToolStripButton Button = new ToolStripButton();

        public Image LargeImage { get; set; }
        public Image SmallImage { get { return Button.Image; } set { Button.Image = value; } }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Button.Text = Text;
            NavigationBar bar = Parent as NavigationBar;
            if (bar != null && bar.SelectedPane == this)
                bar.Text = Text;
        }
    }

    // Shows one of its panes at a time under a header; a button per pane at the bottom selects it.
    public class NavigationBar : HeaderControl
    {
        private readonly ToolStrip buttons = new ToolStrip { Dock = DockStyle.Bottom, GripStyle = ToolStripGripStyle.Hidden };
        private NavigationPane selectedPane;

        public event EventHandler SelectedPaneChanged;

        public NavigationBar() { Controls.Add(buttons); }

        public Font PaneFont { get; set; }
        /// <summary>
        /// PaneFont, ShowPanes and DrawActionsButton are only stored and change no drawing or
        /// layout here, though the library's bar uses them.
        /// </summary>
        public int ShowPanes { get; set; }
        public bool DrawActionsButton { get; set; }

        public NavigationPane SelectedPane
        {
            get { return selectedPane; }
            set
            {
                if (value == selectedPane)
                    return;
                selectedPane = value;
                foreach (NavigationPane pane in Controls.OfType<NavigationPane>())
                    pane.Visible = pane == value;
                Text = value?.Text;
                SelectedPaneChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            NavigationPane pane = e.Control as NavigationPane;
            if (pane == null)
                return;
            pane.Dock = DockStyle.Fill;
            pane.BringToFront();
            pane.Button.Click += delegate { SelectedPane = pane; };
            buttons.Items.Add(pane.Button);
            if (selectedPane == null)
                SelectedPane = pane;
            else
                pane.Visible = false;
        }
    }
}
