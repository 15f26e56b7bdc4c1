/*
 * Lists the installed printers as checkable buttons sharing one option group, with the default
 * printer checked at start. SelectedPrinter reads back the checked button's printer, and
 * CheckedChanged fires on each button click. The static helpers build each button's icon and
 * two-line text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Lormezo.Properties;
using Lormezo.Utilities;

namespace Lormezo.Backstage
{
    public partial class PrintPrinters : UserControl
    {
        public PrintPrinters()
        {
            InitializeComponent();

            InitializePrinters();
        }

        void InitializePrinters()
        {
            printersItemPanel.Items.Clear();

            // Any exception while listing printers is swallowed, leaving the panel with whatever
            // buttons were added before it.
            try
            {
                var printers = Printers.GetInstalledPrinters();

                foreach (var printer in printers)
                {
                    var btn = CreatePrinterButtonItem(printer);
                    btn.Checked = printer.IsDefault;
                    printersItemPanel.Items.Add(btn);
                }
            }
            catch (Exception)
            {
            }
        }

        public PrinterInfo SelectedPrinter
        {
            get
            {
                // Returns the first checked button's printer, or null if none is checked, e.g.
                // when no printer was marked default and the user has not clicked one.
                foreach (ButtonItem printerButton in printersItemPanel.Items)
                {
                    if (printerButton.Checked)
                    {
                        return printerButton.Tag as PrinterInfo;
                    }
                }
                return null;
            }
        }

        ButtonItem CreatePrinterButtonItem(PrinterInfo printerInfo)
        {
            var itm = new ButtonItem();
            itm.Text = GetPrinterButtonText(printerInfo);
            itm.ButtonStyle = eButtonStyle.ImageAndText;
            itm.Image = GetPrinterButtonImage(printerInfo);
            itm.Stretch = true;
            // Tag holds the printer so SelectedPrinter can return it; the shared OptionGroup with
            // AutoCheckOnClick makes a click check this button within the group.
            itm.Tag = printerInfo;
            itm.OptionGroup = "printers";
            itm.AutoCheckOnClick = true;
            itm.Click += (s, o) =>
                {
                    if (CheckedChanged != null)
                    {
                        CheckedChanged(this, EventArgs.Empty);
                    }
                };
            return itm;
        }

        public static Image GetPrinterButtonImage(PrinterInfo printerInfo)
        {
            // Network printers take precedence; otherwise a driver name containing "fax" in any
            // letter case picks the fax icon.
            if (printerInfo.IsNetwork)
            {
                return Resources.printer_network;
            }

            if (printerInfo.DriverName.ToLower().Contains("fax"))
            {
                return Resources.fax;
            }

            //Default fallback
            return Resources.printer2;
        }

        public static string GetPrinterButtonText(PrinterInfo printerInfo)
        {
            //Name
            string name = printerInfo.Caption;
            // Network printers are named from share and system name instead of their caption.
            if (printerInfo.IsNetwork)
            {
                name = String.Format(resources.MainFormStrings.PrinterNetwork, printerInfo.ShareName, printerInfo.SystemName);
            }

            //Status
            string status = resources.MainFormStrings.PrinterStatusIdle;

            // The status is always the idle text. The result uses DotNetBar text markup: the name,
            // a line break in a larger font, then the status in grey.
            return string.Format(@"{0}<font size=""+3""><br/></font><font color=""#8C8C8C"">{1}</font>", name, status);
        }

        public event EventHandler CheckedChanged;
    }
}
