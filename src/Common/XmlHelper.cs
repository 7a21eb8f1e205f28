/*
 * Builds a relative XPath from a node up to, but not including, the first ancestor whose name
 * matches a stopper, comparing names case-insensitively.
 */
using System;
using System.Xml;

namespace Common
{
	public class XmlHelper
	{
		public static string CreateXPath(XmlNode xmlNode, string strStopperXPath)
		{
			String strXPath = "";
			int nCount = 0;
			
            // A stopper with a slash after its first character is cut to its second-to-last step
            // without predicate. "root/items/item[2]" gives "items", and so does "items/item[2]",
            // through an empty start marker.
            if (strStopperXPath.IndexOf("/") > 0)
			{
				int nLastindex = strStopperXPath.LastIndexOf("/");
				int nBefore = strStopperXPath.Substring(0, nLastindex).LastIndexOf("/");
				string strNestedStopper;
				if (nBefore < 0)
				{
					strNestedStopper = Parser.GetBetween(0, strStopperXPath, "", "/");
				}
				else
				{
					strNestedStopper = Parser.GetBetween(nBefore, strStopperXPath, "/", "/");
				}
				if (strNestedStopper.IndexOf("[") > 0)
				{
					strNestedStopper = strNestedStopper.Substring(0, strNestedStopper.IndexOf("["));
				}
				strStopperXPath = strNestedStopper;
			}
			
			while (xmlNode != null && xmlNode.Name.ToLower() != strStopperXPath.ToLower())
			{
				String strCurrent = xmlNode.Name;

				XmlNode xmlTemp = xmlNode;
				nCount = 1;
				// Counts earlier siblings with the same name, so every step gets a 1-based index
				// and a first child reads "name[1]".
				while ((xmlTemp = xmlTemp.PreviousSibling) != null)
				{
					if (xmlNode.Name.ToLower() == xmlTemp.Name.ToLower())
					{
						nCount++;
					}
				}
				if (nCount > 0)
				{
					strCurrent = strCurrent + "[" + nCount + "]";
				}
			
				if (strXPath != "")
				{
					strXPath = strCurrent + "/" + strXPath;
				}
				else
				{
					strXPath = strCurrent;
				}

				xmlNode = xmlNode.ParentNode;
			}

			return strXPath;
		}
	}
}
