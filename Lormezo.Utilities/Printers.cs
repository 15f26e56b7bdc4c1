/*
 * Lists the installed printers as PrinterInfo records, read from the WMI Win32_Printer class, with
 * the print system's printer names as a fallback if the query throws. Records are gathered into a
 * list first and only then yielded, so nothing runs until the sequence is enumerated, and each new
 * enumeration repeats the query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;

namespace Lormezo.Utilities
{
	/// <summary>
	/// Numbered as the codes of the Win32_Printer PrinterStatus property.
	/// </summary>
	public enum PrinterStatus : int
	{
		Other = 1,
		Unknown = 2,
		Idle = 3,
		Printing = 4,
		WarmingUp = 5,
		StoppedPrinting = 6,
		Offline = 7,
	}

	public class PrinterInfo
	{
		public PrinterStatus PrinterStatus { get; set; }

		public bool IsNetwork { get; set; }

		public string Caption { get; set; }

		public string SystemName { get; set; }

		public string ShareName { get; set; }

		public bool IsDefault { get; set; }

		public string DeviceID { get; set; }

		public string DriverName { get; set; }
	}

	public static class Printers
	{
		public static IEnumerable<PrinterInfo> GetInstalledPrinters()
		{
			List<PrinterInfo> printers = new List<PrinterInfo>();
			try
			{
				ManagementObjectSearcher printerQuery = new ManagementObjectSearcher("SELECT * from Win32_Printer");

				ManagementObjectCollection printerCollection = printerQuery.Get();

				foreach (ManagementObject printer in printerCollection)
				{
					// A printer that lacks any required property throws here and is left out,
					// while the others are still listed.
					try
					{
						var printerInfo = new PrinterInfo();
						printerInfo.Caption = printer.Properties["Caption"].Value.ToString();
						printerInfo.IsNetwork = (bool)printer.Properties["Network"].Value;
						bool defaultFlag = false;
						bool.TryParse(printer.Properties["Default"].Value.ToString(), out defaultFlag);
						printerInfo.IsDefault = defaultFlag;
						printerInfo.DriverName = printer.Properties["DriverName"].Value.ToString();
						printerInfo.DeviceID = printer.Properties["DeviceID"].Value.ToString();

						// The WMI value is a boxed ushort, so it must be unboxed as ushort before
						// conversion; a code outside 1 to 7 converts without error but matches no
						// named member.
						printerInfo.PrinterStatus = (PrinterStatus)(ushort)printer.Properties["PrinterStatus"].Value;
						if (printer.Properties["ShareName"].Value != null)
						{
							printerInfo.ShareName = printer.Properties["ShareName"].Value.ToString();
						}

						if (printer.Properties["SystemName"].Value != null)
						{
							printerInfo.SystemName = printer.Properties["SystemName"].Value.ToString();
							// A system name such as \\HOST is stored as HOST.
							if (printerInfo.SystemName.StartsWith(@"\\"))
							{
								printerInfo.SystemName = printerInfo.SystemName.Substring(2);
							}
						}
						printers.Add(printerInfo);
					}
					catch (Exception)
					{
					}
				}
			}
			catch (Exception)
			{
				// Without WMI (not on Windows) the print system's printers are listed, its default one marked.
				string defaultPrinter = new System.Drawing.Printing.PrinterSettings().PrinterName;
				foreach (string name in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
					printers.Add(new PrinterInfo { Caption = name, DeviceID = name, DriverName = string.Empty, IsDefault = name == defaultPrinter });
			}
			// yield return is not allowed inside a try block that has a catch clause, hence the
			// list.
			foreach (var printer in printers)
				yield return printer;
		}
	}
}
