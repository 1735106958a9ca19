// Stand-in for the maker's managed printing support: print-condition fields and the conditional-printing check of whether a field's values in a condition (Field op value) still fit a new field type.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace BarTender.Managed.ConditionalPrinting
{
    public class PrintConditionField { }
    public enum FieldType { Text, Number, Date, Currency, Time }
    public static class ConditionalPrintingSupport
    {
        public static bool IsPropertyTypeChangeSupported(ref string condition, string field, FieldType type)
        {
            foreach (Match m in Regex.Matches(condition, Regex.Escape(field) + @"\s*(?:<>|<=|>=|=|<|>)\s*'?([^'\s]*)'?"))
            {
                string v = m.Groups[1].Value;
                bool fits = type == FieldType.Text
                    || (type == FieldType.Number || type == FieldType.Currency) && double.TryParse(v, NumberStyles.Any, CultureInfo.InvariantCulture, out _)
                    || type == FieldType.Date && DateTime.TryParse(v, CultureInfo.InvariantCulture, DateTimeStyles.None, out _)
                    || type == FieldType.Time && TimeSpan.TryParse(v, CultureInfo.InvariantCulture, out _);
                if (!fits) return false;
            }
            return true;
        }
    }
}

namespace Seagull.PrintTicket { public enum Units { Inches, Centimeters, Dots } }
namespace Seagull.Printing.PrintRouter.Client { }
