/*
 * Returns an enum value's Description attribute text, or its name when it has none; a value with
 * no single named field, such as a flags combination, also falls back to ToString.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace MudTool
{
    public class OtherTool
    {
        public static string GetEnumDescription(Enum value)
        {
            DescriptionAttribute description = value.GetType().GetField(value.ToString())?.GetCustomAttribute<DescriptionAttribute>();
            return description == null ? value.ToString() : description.Description;
        }
    }
}
