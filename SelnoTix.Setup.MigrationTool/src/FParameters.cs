using System.Collections.ObjectModel;
using System.Text.RegularExpressions;

namespace SelnoTix.Setup.MigrationTool
{
    /// <summary>
    /// The parameters of a migration, by name.
    /// </summary>
    public class FParameters : KeyedCollection<string, FParameter>
    {
        protected override string GetKeyForItem(FParameter item)
        {
            return item.Name;
        }

        /// <summary>
        /// Replaces each variable reference %Name% with the current value of the parameter of that
        /// name; a reference to no known parameter stays as it is.
        /// </summary>
        public string ConvertVariablesToValues(string text)
        {
            if (text == null)
            {
                return null;
            }
            return Regex.Replace(text, "%([^%]+)%", m => Contains(m.Groups[1].Value) ? this[m.Groups[1].Value].GetValue(this) : m.Value);
        }
    }
}
