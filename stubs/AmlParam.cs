// Stand-in for the host's plug-in interface: one step's parameters by key. The host program
// itself is not rebuilt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using AutoMate.Utilities.UI.Attributes;

namespace AutoMate.Plugins
{
    public class AmlParam : IEnumerable<KeyValuePair<String, String>>
    {
        private readonly Dictionary<String, String> _values = new Dictionary<String, String>();

        public bool Has(String key)
        {
            return _values.ContainsKey(key);
        }

        public String GetString(String key)
        {
            return GetString(key, null);
        }

        public String GetString(String key, String defaultValue)
        {
            String value;
            return _values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public bool GetBoolean(String key)
        {
            bool value;
            return bool.TryParse(GetString(key), out value) && value;
        }

        /// <summary>
        /// Reads a choice back through the Parameter text of its EnumMarkup.
        /// </summary>
        public T GetEnum<T>(String key, T defaultValue) where T : struct, Enum
        {
            String text = GetString(key);
            foreach (T member in Enum.GetValues(typeof(T)))
            {
                if (ParameterOf(member) == text)
                {
                    return member;
                }
            }
            return defaultValue;
        }

        public void Set(String key, String value)
        {
            Set(key, value, false);
        }

        /// <summary>
        /// An empty text leaves the key absent unless storeEmpty is set.
        /// </summary>
        public void Set(String key, String value, bool storeEmpty)
        {
            if (String.IsNullOrEmpty(value) && !storeEmpty)
            {
                _values.Remove(key);
            }
            else
            {
                _values[key] = value ?? String.Empty;
            }
        }

        /// <summary>
        /// A flag is stored only when set; a missing key reads as false.
        /// </summary>
        public void Set(String key, bool value)
        {
            Set(key, value ? bool.TrueString : null);
        }

        public void Set(String key, Enum value)
        {
            Set(key, ParameterOf(value));
        }

        private static String ParameterOf(Enum value)
        {
            return value.GetType().GetField(value.ToString()).GetCustomAttribute<EnumMarkupAttribute>().Parameter;
        }

        public IEnumerator<KeyValuePair<String, String>> GetEnumerator()
        {
            return _values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
