/*
 * Holds one key/text pair of other flight information and renders it as KEY/text; Source is kept
 * for the list's priority checks.
 */
using Selnotix.Domain.Item18;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "ATCOtherItemField")]
    public class EDTOATCOtherItemField
    {
        #region Public Properties

        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public string Text { get; set; }

        /// <summary>
        /// Not a DataMember, so Source is dropped on serialization and only matters before the list
        /// is sent.
        /// </summary>
        public Item18Sources Source { get; set; }

        /// <summary>
        /// To String Description
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(Key) || string.IsNullOrEmpty(Text))
            {
                return string.Empty;
            }
            string name = Key;
            string text = Text;
            // Removes a single leading slash so that the output has one separator either way, e.g.
            // REG with /ABC gives REG/ABC.
            if (text.StartsWith("/"))
            {
                text = text.Substring(1);
            }
            return string.Format("{0}/{1}", name, text);
        }

        #endregion Public Properties
    }
}
