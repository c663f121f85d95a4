/*
 * Builds and renders a list of other-information fields. The Item18Container constructor walks the
 * container's entries, keys each one by its runtime class name, and merges same-key entries by
 * source priority. It then appends every remark under RMK without merging. ToString groups fields
 * by key, joins each group's texts, and emits KEY/value groups separated by spaces, or 0 when
 * there are none.
 */
using Selnotix.Domain.Item18;
using Selnotix.Domain.Item18.Entries;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "ATCOtherItemFieldList")]
    public class EDTOATCOtherItemFieldList
    {
        [DataMember]
        public List<EDTOATCOtherItemField> ATCOtherItemFields { get; set; }


        #region constructors

        public EDTOATCOtherItemFieldList()
        {
            ATCOtherItemFields = new List<EDTOATCOtherItemField>();
        }

        /// <summary>
        /// Use this constructor to generate OtherInfo
        /// from an Item18Container object that contains
        /// a collection of Item18 items like
        /// .DEP, .DEST, .OPR, .REG, .TYP, ... etc
        /// </summary>
        /// <param name="otherInfoCode">Item18Container</param>
        public EDTOATCOtherItemFieldList(Item18Container otherInfoCode)
        {
            ATCOtherItemFields = GenerateOtherInfoList(otherInfoCode);
        }
        #endregion constructors

        #region private methods

        private List<EDTOATCOtherItemField> GenerateOtherInfoList(Item18Container otherInfoCode)
        {
            var otherInfoItems = new List<EDTOATCOtherItemField>();

            // A null container yields an empty list instead of an exception.
            if (otherInfoCode == null) { return otherInfoItems; }

            foreach (var i18 in otherInfoCode.GetAll())
            {
                var text = i18.ToString();
                if (!string.IsNullOrEmpty(text))
                {
                    // The key comes from the entry's runtime type name, so output keys follow the
                    // Item18 class names. Entries whose text is null or empty are skipped.
                    var container = new EDTOATCOtherItemField { Key = i18.GetType().Name, Text = text, Source = i18.Source };
                    AddToOtherInfoItems(otherInfoItems, container);
                }
            }

            foreach (var i18 in otherInfoCode.Remarks.GetAll())
            {
                var text = i18.ToString();
                if (!string.IsNullOrEmpty(text))
                {
                    // Remarks bypass AddToOtherInfoItems, so several RMK fields can coexist;
                    // ToString later joins them with spaces.
                    var container = new EDTOATCOtherItemField { Key = "RMK", Text = text, Source = i18.Source };
                    otherInfoItems.Add(container);
                }
            }
            return otherInfoItems;
        }

        /// <summary>
        /// Adds an Item18 item to the list unless an item with the same key
        /// from a higher priority source already exists
        /// </summary>
        /// <param name="otherInfoItems"></param>
        /// <param name="otherInfoItem"></param>
        private void AddToOtherInfoItems(List<EDTOATCOtherItemField> otherInfoItems, EDTOATCOtherItemField otherInfoItem)
        {
            // Priority runs RequestData, then DefaultPB, then DefaultPV3, then DefaultAus. A
            // newcomer replaces every field with its key unless one of them comes from a higher
            // source; between equal sources, the later one wins. Example: an existing REG from
            // DefaultPV3 is replaced by a new REG from DefaultPB, and a later DefaultAus REG is
            // then dropped. A field from any other source is added only when its key is new.
            // Replacement removes and then appends, so the field moves to the end of the list.
            if (otherInfoItems.Any(i => i.Key == otherInfoItem.Key))
            {
                if (otherInfoItem.Source == Item18Sources.RequestData)
                {
                    otherInfoItems.RemoveAll(i => i.Key == otherInfoItem.Key);
                    otherInfoItems.Add(otherInfoItem);
                }
                else if (otherInfoItem.Source == Item18Sources.DefaultPB && otherInfoItems.Any(i => i.Key == otherInfoItem.Key && i.Source == Item18Sources.RequestData))
                {
                }
                else if (otherInfoItem.Source == Item18Sources.DefaultPB)
                {
                    otherInfoItems.RemoveAll(i => i.Key == otherInfoItem.Key);
                    otherInfoItems.Add(otherInfoItem);
                }
                else if (otherInfoItem.Source == Item18Sources.DefaultPV3 && otherInfoItems.Any(i => i.Key == otherInfoItem.Key && (i.Source == Item18Sources.DefaultPB || i.Source == Item18Sources.RequestData)))
                {
                }
                else if (otherInfoItem.Source == Item18Sources.DefaultPV3)
                {
                    otherInfoItems.RemoveAll(i => i.Key == otherInfoItem.Key);
                    otherInfoItems.Add(otherInfoItem);
                }
                else if (otherInfoItem.Source == Item18Sources.DefaultAus && otherInfoItems.Any(i => i.Key == otherInfoItem.Key && (i.Source == Item18Sources.RequestData || i.Source == Item18Sources.DefaultPB || i.Source == Item18Sources.DefaultPV3)))
                {
                }
                else if (otherInfoItem.Source == Item18Sources.DefaultAus)
                {
                    otherInfoItems.RemoveAll(i => i.Key == otherInfoItem.Key);
                    otherInfoItems.Add(otherInfoItem);
                }
            }
            else
            {
                otherInfoItems.Add(otherInfoItem);
            }
        }
        #endregion private methods

        #region public methods

        public override string ToString()
        {
            // The list can be null after deserialization, because the data contract serializer
            // does not run constructors. Null or empty renders as 0.
            if (ATCOtherItemFields == null || !ATCOtherItemFields.Any())
            {
                return "0";
            }
            Dictionary<string, string> dic = new Dictionary<string, string>();

            foreach (var field in ATCOtherItemFields)
            {
                if (dic.ContainsKey(field.Key))
                {
                    // Repeated keys share one group. PBN texts are concatenated directly, so A1
                    // and B2 become PBN/A1B2, while two RMK texts X and Y become RMK/X Y. Text is
                    // used as stored, without the slash trimming done by the field's own ToString.
                    dic[field.Key] = dic[field.Key] + GetCodeSeparator(field.Key) + field.Text;
                }
                else
                {
                    dic.Add(field.Key, field.Text);
                }
            }

            // Groups are joined by single spaces, and any NUL characters are then removed from the
            // whole string.
            return RemoveCharZero(String.Join(" ", dic.Select(pair => pair.Key + "/" + pair.Value)));
        }


        private string RemoveCharZero(String inputString)
        {
            if (!string.IsNullOrEmpty(inputString))
            {
                return inputString.Replace(((char)0).ToString(), "");
            }
            else
            {
                return "";
            }
        }

        private string GetCodeSeparator(string item18Key)
        {
            if (item18Key == "PBN")
            {
                return "";
            }

            return " ";
        }
        #endregion public methods
    }
}
