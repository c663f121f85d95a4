using System.Xml;

namespace SelnoTix.Setup.MigrationTool
{
    /// <summary>
    /// A named parameter of the migration definition XML; each kind says how its value is found.
    /// </summary>
    public abstract class FParameter
    {
        private readonly XmlNode m_parameter;
        private readonly string m_givenValue;

        protected FParameter(FMigrationHandler handler, XmlNode parameter)
        {
            Handler = handler;
            m_parameter = parameter;
            Name = GetXMLValue("Name", true);
        }

        protected FParameter(string name, string value)
        {
            Name = name;
            m_givenValue = value;
        }

        public FMigrationHandler Handler { get; }

        public string Name { get; }

        /// <summary>
        /// A value given with the name is used as it is; otherwise the value is resolved on each call.
        /// </summary>
        public string GetValue(FParameters allValues)
        {
            return m_givenValue ?? ResolveValue(allValues);
        }

        protected abstract string ResolveValue(FParameters allValues);

        /// <summary>
        /// The text of the child element, or else the attribute, called nodeName; a missing one is
        /// null, or an error when it is mandatory.
        /// </summary>
        protected string GetXMLValue(string nodeName, bool mandatory)
        {
            XmlNode node = m_parameter.SelectSingleNode(nodeName) ?? m_parameter.Attributes?[nodeName];
            if (node == null && mandatory)
            {
                throw new XmlException("The parameter definition has no " + nodeName + ": " + m_parameter.OuterXml);
            }
            return node?.InnerText;
        }
    }
}
