/*
 * Parses numbers with the invariant culture and returns 0 when parsing fails. As int, null, '' and
 * '12.5' all give 0. As float, '1,5' gives 0 while '1.5' gives 1.5.
 */
using System.Globalization;

namespace MudTool
{
    public class MyConvert
    {
        public static int StringToInt(string value)
        {
            int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int result);
            return result;
        }

        public static float StringToFloat(string value)
        {
            float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float result);
            return result;
        }
    }
}
