/*
 * Holds a parameter value read from XML and, when resolved, replaces its variables with values
 * from the other parameters.
 */
using System.Xml;

namespace SelnoTix.Setup.MigrationTool
{
    public class FStaticParameter : FParameter
    {
        private string m_value;

        public FStaticParameter(FMigrationHandler handler, XmlNode parameter) : base(handler, parameter)
        {
            m_value = GetXMLValue("Value", false);
        }

        public FStaticParameter(string name, string value) : base(name, value) { }

        protected override string ResolveValue(FParameters allValues)
        {
            // Substitution runs at resolve time, using the current values in the full parameter
            // set.
            return allValues.ConvertVariablesToValues(m_value);
        }
    }
}
