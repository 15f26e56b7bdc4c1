/*
 * A text box that delays filtering until typing pauses. Each text change restarts a Windows Forms
 * timer, and the timer's single tick raises FilterTextChanged.
 */
namespace Lormezo.CommonControls
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevComponents.DotNetBar.Controls;

    /// <summary>
    /// A text box that raises FilterTextChanged once typing has paused for Interval milliseconds.
    /// </summary>
    public class FilterTextBoxX : TextBoxX
    {
        private readonly Timer timer = new Timer();

        public event EventHandler FilterTextChanged;

        public FilterTextBoxX()
        {
            Interval = 500;
            timer.Tick += timer_Tick;
        }

        [DefaultValue(500D)]
        public double Interval { get; set; }

        /// <summary>
        /// Stopping and starting the timer pushes the deadline back on every keystroke. The cast
        /// drops the fraction and the clamp keeps the interval positive, so an Interval of 0.5
        /// becomes 1 ms.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            timer.Stop();
            timer.Interval = Math.Max(1, (int)Interval);
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first, so one pause raises the event once and not on every
            // further interval.
            timer.Stop();
            if (FilterTextChanged != null)
            {
                FilterTextChanged(this, EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
