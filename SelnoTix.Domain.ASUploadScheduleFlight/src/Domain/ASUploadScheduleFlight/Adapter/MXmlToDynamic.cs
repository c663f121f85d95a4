/*
 * Turns an XML file or element into nested ExpandoObject values, one property per child element,
 * recursing into children that have elements; leaf text is trimmed.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Xml.Linq;

namespace SelnoTix.Domain.ASUploadScheduleFlight.Adapter
{
	public class MXmlToDynamic
	{
		public static object Parse(string fileName, XElement node = null)
		{
			return _getExpandoFromXml(fileName, node);
		}

		private static object _getExpandoFromXml(string file, XElement node = null)
		{
			// A non-blank file name wins over any node passed in.
			if (string.IsNullOrWhiteSpace(file) && node == null)
			{
				return null;
			}
			if (!string.IsNullOrWhiteSpace(file))
			{
				var xDoc = XDocument.Load(file);
				node = xDoc.Root;
			}
			dynamic eObj = new ExpandoObject();
			foreach (var n in node.Elements())
			{
				var nameAttr =
					n.Attributes()
						.Where(a => a.Name.LocalName.ToLower() == "type")
						.Select(a => a.Value.ToLower())
						.FirstOrDefault();
				// One child also forms one group, so it counts as a list: <a><x>1</x></a> gives a
				// = ["1"].
				var isList = nameAttr == "list" || n.Elements().GroupBy(n2 => n2.Name.LocalName).Count() == 1;
				var dic = eObj as IDictionary<String, Object>;
				List<dynamic> lst = new List<dynamic>();
				if (isList)
				{
					foreach (var xElement in n.Elements())
					{
						lst.Add(xElement.HasElements ? _getExpandoFromXml(null, xElement) : xElement.Value.Trim());
					}
				}
				else
				{
					lst.Add(n.HasElements ? _getExpandoFromXml(null, n) : n.Value.Trim());
				}
				// Same-named siblings overwrite each other, so the last one wins.
				dic[n.Name.LocalName] = isList ? lst : lst.FirstOrDefault();
			}
			return eObj;
		}
	}
}
