/*
 * Parses one space-joined argument string into name/value pairs keyed by the text before the first
 * colon. It also offers lookups that fall back to a default, throw when the key is missing, or
 * compare a value.
 */
using System;
using System.Collections.Generic;

namespace MD01M
{
    /// <summary>
    /// Represents a list (collection) of command line arguments.
    /// </summary>
    
    public class CommandLineArguments : Dictionary<string, string>
    {
        public CommandLineArguments(string argsString)
        {
            const string KVPair = " ";
            const string Separator = ":";

            // Tokens are split on single spaces only, so no value can contain a space, and Add
            // throws when a name repeats.
            foreach (var kvPair in argsString.Split(new string[] { KVPair }, StringSplitOptions.RemoveEmptyEntries))
            {
                var trimmed = kvPair.Trim();

                if (!string.IsNullOrEmpty(trimmed))
                {
                    var delimiterIndex = trimmed.IndexOf(Separator);

                    // A token with no colon, or ending in one, is stored whole and lowercased with
                    // a null value, so "child:" becomes key "child:".
                    if (delimiterIndex == -1 || delimiterIndex == trimmed.Length - Separator.Length)
                    {
                        Add(trimmed.Trim().ToLower(), null);
                    }
                    else
                    {
                        var name = trimmed.Substring(0, delimiterIndex);

                        var value = trimmed.Substring(name.Length + 1, trimmed.Length - name.Length - 1);

                        // Only the value is lowercased. The name keeps its case and keys compare
                        // case-sensitively, so "dayinterval:15" does not match "dayInterval".
                        // Later colons stay in the value: "port:a:b" gives "a:b".
                        Add(name, value.ToLower());
                    }
                }
            }
        }

        public string GetValue(string key, string defaultValue)
        {
            string res;
            if (TryGetValue(key, out res))
            {
                return res;
            }

            return defaultValue;
        }

        /// <summary>
        /// Unlike the overload above, a missing key throws an argument error carrying the key.
        /// </summary>
        public string GetValue(string key)
        {
            string res;
            if (TryGetValue(key, out res))
            {
                return res;
            }

            throw new CommandLineArgumentException("Argument missed", key);
        }

        public bool IsValueEqual(string key, string value, StringComparison comparison)
        {
            return ContainsKey(key) && string.Equals(this[key], value, comparison);
        }
    }
}
