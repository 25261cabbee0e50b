using System;
using System.ComponentModel;
using System.Reflection;
using System.Text;

namespace SyroNor.Utils.DirectoryMonitor.Core
{
    public static class EnumDescriptor
    {
        /// <summary>
        /// The value's Description attribute, or its name when it has none.
        /// </summary>
        public static string GetDescription(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            if (field != null)
            {
                var attribute = (DescriptionAttribute) Attribute.GetCustomAttribute(field, typeof (DescriptionAttribute));
                if (attribute != null)
                {
                    return attribute.Description;
                }
            }
            return value.ToString();
        }

        /// <summary>
        /// Replaces every occurrence of oldValue, compared as the comparison says.
        /// </summary>
        public static string Replace(string text, string oldValue, string newValue, StringComparison comparison)
        {
            var builder = new StringBuilder();
            int start = 0;
            int index;
            while ((index = text.IndexOf(oldValue, start, comparison)) >= 0)
            {
                builder.Append(text, start, index - start).Append(newValue);
                start = index + oldValue.Length;
            }
            return builder.Append(text, start, text.Length - start).ToString();
        }
    }
}
