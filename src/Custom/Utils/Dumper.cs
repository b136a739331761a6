/*
 * Formats an object as indented debug text by dispatching on its runtime type: primitives,
 * strings, enums and IPEndPoint print directly; arrays, dictionaries and lists print one indexed
 * or keyed line per element; other objects print their public fields between braces. Each nested
 * call adds Indent spaces and lowers the depth budget by one. The static settings feed the shorter
 * overloads, so changing them affects every later call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Text;

namespace Custom.Utils
{
    /// <summary>
    /// Builds indented text for an object by recursing into it, at most maxDepth levels below the
    /// top (deeper containers and objects show as "..."), so a field that points back ends.
    /// </summary>
    public class Dumper
    {
        public static int Indent = 2;
        public static bool Verbose = false;
        /// <summary>
        /// With 2, the top object, its children and grandchildren are expanded; a container or
        /// object three levels down prints "...".
        /// </summary>
        public static int MaxDepth = 2;

        public static string Dump(object value)
        {
            return Dump(value, 0, Verbose, MaxDepth);
        }

        public static string Dump(object value, int indent)
        {
            return Dump(value, indent, Verbose, MaxDepth);
        }

        public static string Dump(object value, bool verbose)
        {
            return Dump(value, 0, verbose, MaxDepth);
        }

        public static string Dump(object value, int indent, bool verbose, int maxDepth)
        {
            var sb = new StringBuilder();
            // Null prints "(null)" at any level, before the newline a top-level call would add.
            if (value == null)
            {
                return "(null)";
            }

            // Only a call with indent 0 starts with a newline, so Dump(value, 4) gets none.
            if (indent == 0)
            {
                sb.Append("\n");
            }

            var type = value.GetType();

            // Primitives and strings print even past the depth budget.
            if (type.IsPrimitive || type == typeof(string))
            {
                sb.Append(value);
            }
            else if (maxDepth < 0 && !type.IsEnum)
            {
                sb.Append("...");
            }
            else if (type.IsEnum)
            {
                // Enums are exempt from the depth cut and print their name.
                sb.Append(value);
            }
            else if (type.IsArray)
            {
                var array = value as Array;
                for (int i = 0; i < array.Length; i++)
                {
                    sb.Append($"{new string(' ', indent)}{i}: {Dump(array.GetValue(i), indent + Indent, verbose, maxDepth - 1)}\n");
                }
            }
            else if (value is IDictionary)
            {
                var dict = value as IDictionary;
                var keys = dict.Keys;
                foreach (var key in keys)
                {
                    sb.Append($"{new string(' ', indent)}{key}: {Dump(dict[key], indent + Indent, verbose, maxDepth - 1)}\n");
                }
            }
            else if (value is IList)
            {
                var list = value as IList;
                for (int i = 0; i < list.Count; i++)
                {
                    sb.Append($"{new string(' ', indent)}{i}: {Dump(list[i], indent + Indent, verbose, maxDepth - 1)}\n");
                }
            }
            else if (value is IPEndPoint)
            {
                var endPoint = value as IPEndPoint;
                sb.Append(endPoint.ToString());
            }
            else
            {
                sb.Append("{\n");

                // verbose adds static fields; properties and non-public fields never appear.
                var fields = type.GetFields(verbose ? (BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public) : (BindingFlags.Instance | BindingFlags.Public));
                foreach (var field in fields)
                {
                    // The nested dump gets indent + Indent as well, so a nested object's fields
                    // sit one level deeper than its field line and its closing brace lines up with
                    // that line.
                    sb.Append($"{new string(' ', indent + Indent)}{field.Name}: {Dump(field.GetValue(value), indent + Indent, verbose, maxDepth - 1)}\n");
                }

                sb.Append($"{new string(' ', indent)}}}\n");
            }

            return sb.ToString();
        }
    }
}
