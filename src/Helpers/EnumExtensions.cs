/*
 * Returns an enum value's DisplayAttribute name, else its plain name; an undefined value such as
 * (Color)3 has no field and gives "3".
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace IronBug.Helpers
{
    public static class EnumExtensions
    {
        public static String DisplayName(this Enum value)
        {
            String name = value.ToString();
            return value.GetType().GetField(name)?.GetCustomAttribute<DisplayAttribute>()?.Name ?? name;
        }
    }
}
