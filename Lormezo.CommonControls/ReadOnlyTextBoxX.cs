/*
 * Extends the DotNetBar text box so that turning read-only on also paints it with its own
 * background color, which defaults to the system ControlLight color. Setting either ReadOnly or
 * ReadOnlyBackColor stores the value and, while read-only, applies the color and redraws. The
 * components container created at construction is released on dispose.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lormezo.CommonControls
{
    /// <summary>
    /// Represents a text box control with added read-only functionality.
    /// </summary>
    public class ReadOnlyTextBoxX : DevComponents.DotNetBar.Controls.TextBoxX
    {
        private IContainer components;
        /// <summary>
        /// Kept apart from BackColor so it can be applied again each time ReadOnly is set to true.
        /// </summary>
        private Color readOnlyBackColor = SystemColors.ControlLight;

        public ReadOnlyTextBoxX()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Indicates if the field is read-only or not.
        /// </summary>
        [Description("Indicates if the field is read-only or not."), DefaultValue(false)]
        public new bool ReadOnly
        {
            get { return base.ReadOnly; }
            set
            {
                base.ReadOnly = value;
                if (base.ReadOnly) this.BackColor = readOnlyBackColor;
                this.Refresh();
            }
        }

        /// <summary>
        /// Indicates the background colour for the control if in read-only mode.
        /// </summary>
        [Description("Indicates the background colour for the control if in read-only mode.")]
        public Color ReadOnlyBackColor
        {
            get { return readOnlyBackColor; }
            set
            {
                readOnlyBackColor = value;
                // When not read-only, the new color is only stored and shows the next time
                // ReadOnly becomes true.
                if (base.ReadOnly)
                {
                    this.BackColor = readOnlyBackColor;
                    this.Refresh();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // A false disposing means finalization, so the managed container is left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
