using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace SelnoTix.Foundation.ASCSVUtility
{
    /// <summary>Reads a column text into a value and writes it back.</summary>
    public interface ICsvConverter
    {
        object Parse(string text);
        string Format(object value);
    }

    public class MGenericConverter<T> : ICsvConverter
    {
        private readonly Func<string, T> m_Parse;
        private readonly Func<T, string> m_Format;

        public MGenericConverter(Func<string, T> parse, Func<T, string> format)
        {
            m_Parse = parse;
            m_Format = format;
        }

        public object Parse(string text) => m_Parse(text);
        public string Format(object value) => m_Format((T)value);
    }

    /// <summary>
    /// Maps the columns of a CSV row, by index, onto properties of T; a column without a converter
    /// is converted with the invariant culture.
    /// </summary>
    public class CsvMapper<T> where T : new()
    {
        private readonly SortedDictionary<int, PropertyInfo> m_Columns = new SortedDictionary<int, PropertyInfo>();
        private readonly Dictionary<int, ICsvConverter> m_Converters = new Dictionary<int, ICsvConverter>();

        public void SetMapping<TValue>(int column, Expression<Func<T, TValue>> property)
        {
            m_Columns[column] = (PropertyInfo)((MemberExpression)property.Body).Member;
        }

        public void setConverter(int column, ICsvConverter converter)
        {
            m_Converters[column] = converter;
        }

        /// <summary>The names of the mapped properties in column order.</summary>
        public string[] GetHeaders() => m_Columns.Values.Select(p => p.Name).ToArray();

        public T Map(string[] fields)
        {
            var item = new T();
            foreach (var column in m_Columns)
            {
                var text = column.Key < fields.Length ? fields[column.Key] : "";
                var type = column.Value.PropertyType;
                object value = m_Converters.TryGetValue(column.Key, out var converter) ? converter.Parse(text)
                    : type == typeof(string) ? text : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
                column.Value.SetValue(item, value);
            }
            return item;
        }
    }

    public static partial class ASCSVHelper
    {
        /// <summary>
        /// Reads every row after the header line into a T. A row that cannot be converted throws when
        /// strict, else it is left out.
        /// </summary>
        public static List<T> readCsvFile<T>(string file, CsvMapper<T> mapper, char separator, bool strict) where T : new()
        {
            var result = new List<T>();
            foreach (var line in File.ReadAllLines(file).Skip(1).Where(l => l.Length > 0))
            {
                try
                {
                    result.Add(mapper.Map(line.Split(separator)));
                }
                catch (Exception) when (!strict)
                {
                }
            }
            return result;
        }
    }
}
