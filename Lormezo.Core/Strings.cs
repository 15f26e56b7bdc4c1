/*
 * Looks up core resource strings and adds a case-insensitive test that a string contains all given
 * parts.
 */
using System;
using Lormezo.Core.resources;

namespace Lormezo.Core
{
    public static class Strings
    {
        public static string GetCoreString(string name)
        {
            return CoreStrings.ResourceManager.GetString(name);
        }

        /// <summary>
        /// Stops at the first missing part, and an empty parts array returns true; for example,
        /// "Hello World" with {"world","he"} gives true.
        /// </summary>
        public static bool Contains(this string s, string[] parts)
        {
            if (parts.Length == 0)
            {
                return true;
            }
            bool res = true;
            foreach (string _s in parts) {
                res &= s.ToLower().Contains(_s.ToLower());
                if (res == false)
                    break;
            }

            return res;
        }

    }
}
