using System;

namespace Lormezo.Core.Utilities
{
    /// <summary>
    /// ArticleColor provides String to Color conversions.
    /// </summary>
    public static class ArticleColor
    {
        /// <summary>
        /// Gets the color of the hex.
        /// </summary>
        /// <param name="colorName">Name of the color.</param>
        /// <returns></returns>
        public static String GetHexColor(string colorName)
        {
            System.Drawing.Color colorToConvert = GetColor(colorName);
            return GetHexColor(colorToConvert);
        }

        /// <summary>
        /// Gets the color of the hex.
        /// </summary>
        /// <param name="color">The color.</param>
        /// <returns></returns>
        public static String GetHexColor(System.Drawing.Color color)
        {
            string hex = null;
            try
            {
                // Empty gives null. Known named colors come back as names, e.g. Red gives "Red",
                // not "#FF0000".
                if (color != System.Drawing.Color.Empty)
                {
                    hex = System.Drawing.ColorTranslator.ToHtml(color);
                }
            }
            catch (Exception)
            {
            }
            // Null on Empty or on any exception, since failures are swallowed.
            return hex;
        }

        /// <summary>
        /// Gets the color of the hex.
        /// </summary>
        /// <param name="hexColor">Color of the hex.</param>
        /// <returns></returns>
        public static System.Drawing.Color GetColorFromHex(this string hexColor)
        {
            try
            {
                if (!string.IsNullOrEmpty(hexColor))
                {
                    // Accepts "#RRGGBB" and color names. Malformed input throws and falls through
                    // to Empty.
                    return System.Drawing.ColorTranslator.FromHtml(hexColor);
                }
            }
            catch (Exception)
            {
            }

            return System.Drawing.Color.Empty;
        }

        /// <summary>
        /// Gets the color.
        /// </summary>
        /// <param name="markColorName">Name of the mark color.</param>
        /// <returns></returns>
        public static System.Drawing.Color GetColor(string markColorName)
        {
            if (!string.IsNullOrEmpty(markColorName))
            {
                try
                {
                    // "0" and "ControlText" are treated as no color.
                    if (markColorName != null && markColorName != "0" && markColorName != "ControlText")
                    {
                        // An unknown name does not throw. It yields a named color with all-zero
                        // components, which is not Color.Empty.
                        return System.Drawing.Color.FromName(markColorName);
                    }
                }
                catch (Exception)
                {
                }
            }

            return System.Drawing.Color.Empty;

        }
    }
}
