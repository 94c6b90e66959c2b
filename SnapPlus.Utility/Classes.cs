using System;
using System.Reflection;

namespace SnapPlus.Utility
{
    /// <summary>
    /// Helpers for data objects and display names.
    /// </summary>
    public static class Classes
    {
        /// <summary>
        /// Copies every public property the source can read into the target's property of the same
        /// name, where the target can write it and the type fits. The ID is copied too; callers
        /// restore what they keep.
        /// </summary>
        public static void CopyTo(object source, object target)
        {
            if (source == null || target == null) return;

            Type targetType = target.GetType();
            foreach (PropertyInfo from in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!from.CanRead || from.GetIndexParameters().Length > 0) continue;

                PropertyInfo to = targetType.GetProperty(from.Name, BindingFlags.Public | BindingFlags.Instance);
                if (to == null || !to.CanWrite || to.GetSetMethod() == null || to.GetIndexParameters().Length > 0) continue;
                if (!to.PropertyType.IsAssignableFrom(from.PropertyType)) continue;

                to.SetValue(target, from.GetValue(source, null), null);
            }
        }

        public static bool isDefaultGUID(Guid id)
        {
            return id.Equals(Guid.Empty);
        }

        public static bool isNotDefaultGUID(Guid id)
        {
            return !id.Equals(Guid.Empty);
        }

        /// <summary>
        /// The text without the characters a name may not hold (Parsers.getInvalidCharacters).
        /// </summary>
        public static string ContainsInvalidCharacters(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            foreach (string c in Parsers.Data.getInvalidCharacters())
                value = value.Replace(c, "");
            return value;
        }

        /// <summary>
        /// Null and empty both come back as an empty string. Only the first character is changed.
        /// </summary>
        public static string UppercaseFirst(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            return char.ToUpper(s[0]) + s.Substring(1);
        }

        /// <summary>
        /// Normalises a name to title case around spaces and hyphens: "corn_silage - grain" becomes
        /// "Corn Silage-Grain". Only first letters are raised; other letters keep their case.
        /// </summary>
        public static string Wordify(string theString)
        {
            theString = UppercaseFirst(theString.Trim());
            theString = theString.Replace("_", " ");
            theString = theString.Replace("   -", "-");
            theString = theString.Replace("-   ", "-");
            theString = theString.Replace("  -", "-");
            theString = theString.Replace("-  ", "-");
            theString = theString.Replace(" -", "-");
            theString = theString.Replace("- ", "-");

            if (theString.Contains(" "))
            {
                string[] words = theString.Split(' ');
                string newWord = "";

                foreach (string w in words)
                {
                    if (newWord.Length > 0) newWord += " ";
                    newWord += UppercaseFirst(w);
                }
                theString = newWord.Trim();
            }

            if (theString.Contains("-"))
            {
                string[] words = theString.Split('-');
                string newWord = "";

                foreach (string w in words)
                {
                    if (newWord.Length > 0) newWord += "-";
                    newWord += UppercaseFirst(w);
                }
                theString = newWord.Trim();
            }
            return theString;
        }
    }
}
