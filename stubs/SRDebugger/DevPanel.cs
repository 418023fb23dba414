// Stand-in only (no SRDebugger counterpart): the debug panel's Options tab as the host's `dev` command uses it,
// found by reflection. It reads the options of the IOptionsService registered in SRServiceManager.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using SRDebugger.Internal;
using SRDebugger.Services;
using SRF.Service;
using UnityEngine;

namespace SRDebugger
{
    public static class DevPanel
    {
        // Methods as "Category/Name", properties as "Category/Name = value"; grouped by category in first-seen
        // order, then by sort priority.
        public static IEnumerable<string> Options() =>
            Current().Select(o => o.IsMethod ? o.Category + "/" + o.Name : o.Category + "/" + o.Name + " = " + Text(Read(o))).ToList();

        // Runs the method option named NAME or CATEGORY/NAME (case-insensitive); a bool property toggles;
        // "NAME = VALUE" sets a writable property. False when there is no such option or the value does not parse.
        public static bool Run(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return false;
            }
            var option = Find(name.Trim());
            string value = null;
            var equals = name.IndexOf('=');
            if (option == null && equals > 0)
            {
                option = Find(name.Substring(0, equals).Trim());
                value = name.Substring(equals + 1).Trim();
            }
            if (option == null)
            {
                return false;
            }
            object newValue = null;
            if (option.IsProperty)
            {
                if (!option.CanWrite || (value == null && option.Property.PropertyType != typeof(bool)) || !TryParse(option, value, out newValue))
                {
                    return false;
                }
            }
            else if (value != null)
            {
                return false;
            }
            try
            {
                if (option.IsMethod)
                {
                    option.Method();
                }
                else
                {
                    option.Value = newValue;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
            }
            return true;
        }

        private static List<OptionDefinition> Current()
        {
            var options = SRServiceManager.GetService<IOptionsService>()?.Options.ToList() ?? new List<OptionDefinition>();
            var categories = options.Select(o => o.Category).Distinct().ToList();
            return options.OrderBy(o => categories.IndexOf(o.Category)).ThenBy(o => o.SortPriority).ToList();
        }

        private static OptionDefinition Find(string name)
        {
            var matches = Current().Where(o => string.Equals(o.Name, name, StringComparison.OrdinalIgnoreCase) ||
                                               string.Equals(o.Category + "/" + o.Name, name, StringComparison.OrdinalIgnoreCase)).ToList();
            return matches.FirstOrDefault(o => o.IsMethod) ?? matches.FirstOrDefault();
        }

        private static bool TryParse(OptionDefinition option, string text, out object value)
        {
            var type = option.Property.PropertyType;
            try
            {
                if (text == null)
                {
                    value = !(bool)option.Value;
                }
                else if (type.IsEnum)
                {
                    value = Enum.Parse(type, text, true);
                }
                else
                {
                    value = Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
                }
                return true;
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is ArgumentException || e is OverflowException)
            {
                value = null;
                return false;
            }
        }

        private static object Read(OptionDefinition option)
        {
            try
            {
                return option.Value;
            }
            catch (Exception e)
            {
                return "<" + (e.InnerException ?? e).GetType().Name + ">";
            }
        }

        private static string Text(object value) => value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
