/*
 * Keeps one shared list of the names of installed font families that have a regular style, built
 * on the first read of Fonts. Init can also be called directly to rebuild the list from scratch.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Collections;


namespace Lormezo.Utilities
{
	/// <summary>
	/// Contains a instance of the list of system fonts
	/// </summary>
	public class FontList
	{
		static FontList instance;

		public static FontList GetInstance()
		{
			if (instance == null)
				instance = new FontList ();

			return instance;
		}

		private FontList ()
		{
			this._fonts = new ArrayList ();
			this._inited = false;
		}

		public void Init ()
		{
			_fonts = new ArrayList ();

			try
			{
				InstalledFontCollection fc = new InstalledFontCollection ();

				foreach (FontFamily font in fc.Families)
				{
					if (font.IsStyleAvailable (FontStyle.Regular))
						_fonts.Add (font.Name);
				}
			}
			catch (Exception)
			{
			}

			// An empty result leaves the list unmarked, so the next Fonts read enumerates again.
			// This covers both no fonts found and an exception that was swallowed.
			this._inited = (_fonts.Count > 0);
		}

		private bool _inited;
		private ArrayList _fonts;

		public ArrayList Fonts
		{
			get
			{
				if (!_inited)
					Init ();

				return _fonts;
			}
		}
	}
}
