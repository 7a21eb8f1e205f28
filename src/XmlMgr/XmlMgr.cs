/*
 * Treats one XmlDocument as a store of values addressed by slash-separated paths. The document
 * comes from a file, from a string, or is built empty. Reads resolve the path step by step from
 * the root element or a given node, then take the node's first text or CDATA child. Writes create
 * any missing elements along the path, then store into such a child. Typed overloads convert with
 * ToString and parse back through Common.Parser. Three flags are shared by all members: many
 * methods return false, null or the default until OpenXmlFile, LoadXmlStr or CreateEmptyScript has
 * set the loaded flag. Mutating methods set the save flag, and saving or opening clears it.
 * Fragment methods parse XML in a scratch document, import the nodes, and return a path built by
 * Common.XmlHelper.CreateXPath.
 */
using System;
using System.Xml;
using System.IO;
using System.Security.Cryptography;
using System.Drawing;

namespace XmlMgr
{
	/// <summary>
	/// Summary description for XmlMgr.
	/// </summary>
	public class XmlMgr
	{
		/// <summary>
		/// Path of the last successful open or save; XmlFileName hides it while nothing is loaded,
		/// and SaveXmlFile writes back to it.
		/// </summary>
		private string m_XmlFileName = "";
		/// <summary>
		/// Set by a successful OpenXmlFile, LoadXmlStr or CreateEmptyScript; cleared at the start
		/// of OpenXmlFile and when CreateXmlFile fails.
		/// </summary>
		private bool m_bFileLoaded = false;
		/// <summary>
		/// Save flag: set by mutations and by LoadXmlStr, whose content has no file yet; cleared by
		/// a save, a file load and CreateEmptyScript.
		/// </summary>
		private bool m_fNeedSaving = false;
		private XmlDocument m_xmlDocFile = null;
		/// <summary>
		/// Default start node for the overloads that take no node; resolved lazily by TopXmlNode.
		/// </summary>
		private XmlNode m_TopXmlNode = null;

		public XmlDocument xmlDocFile { get { return m_xmlDocFile ; } }
		public XmlNode TopXmlNode { 
			get 
			{ 
				// The cached root is re-found when it is null or detached (ParentNode null), as
				// after RemoveAll or a reload; the XML declaration, comments and a doctype before it
				// are skipped so the first element is taken.
				if (m_TopXmlNode == null || m_TopXmlNode.ParentNode == null) 
				{
					m_TopXmlNode = m_xmlDocFile.FirstChild;
					while (m_TopXmlNode != null && m_TopXmlNode.NodeType != XmlNodeType.Element)
						m_TopXmlNode = m_TopXmlNode.NextSibling;
				}
				return m_TopXmlNode ; 
			} 
			// A caller may point this at any attached node; the getter keeps it while it has a
			// parent, so path overloads without a node argument then resolve under it (e.g.
			// GetXmlValue("A", "") reads A beneath that node).
			set
			{
				m_TopXmlNode = value;
			}
		}

		/// <summary>
		/// Returns "" rather than a stale path when nothing is loaded.
		/// </summary>
		public string XmlFileName { get { return (m_bFileLoaded?m_XmlFileName:""); } }
		public bool FileLoaded { get { return m_bFileLoaded ; } }
		public bool NeedToSave { get { return m_fNeedSaving ; } }
		public string strContents { get { return m_xmlDocFile.InnerXml ;} }
		/// <summary>
		/// Root element name, used as the stopper when fragment methods build the returned path.
		/// </summary>
		public string BaseName { get { return ((TopXmlNode != null) ? TopXmlNode.Name : ""); }}

        public XmlMgr()
		{
			m_xmlDocFile = new XmlDocument();
			// With no resolver, Load and LoadXml do not fetch external resources such as DTDs.
			m_xmlDocFile.XmlResolver = null;

		}

		public bool SaveXmlFile()
		{
			// After CreateEmptyScript the path is "", so this returns false until SaveXmlAsFile
			// names a file.
			return SaveXmlAsFile(m_XmlFileName);

		}

		public bool SaveXmlAsFile(string strFileName)
		{
			// Nothing is written unless a document is loaded and a target name is given.
			if (!m_bFileLoaded || strFileName == null || strFileName.Length == 0)
			{
				return false;
			}
			try
			{
				if (File.Exists(strFileName))
				{
					// Resets attributes such as read-only so Save can overwrite an existing file.
					File.SetAttributes(strFileName, FileAttributes.Normal);
				}

				m_xmlDocFile.Save(strFileName);
				// The new name is adopted only after the save succeeded, so later SaveXmlFile
				// calls go there.
				m_XmlFileName = strFileName;
				m_fNeedSaving = false;
			}
			catch 
			{
				// Any I/O or serialization error returns false, leaving the path and the save flag
				// as they were.
				return false;
			}


			return true;

		}

		public bool LoadXmlStr(string strXmlString)
		{
			try
			{
				// This runs before the empty check, so a null or empty string still clears the
				// current content; the flags keep their earlier values.
				m_xmlDocFile.RemoveAll();
				if (strXmlString == null || strXmlString.Length == 0)
				{
					return false;
				}
				m_xmlDocFile.LoadXml(strXmlString);
				m_bFileLoaded = true;
				// A string-loaded document has no file behind it, so it starts out as needing a
				// save.
				m_fNeedSaving = true;
				return true;
			}
			catch (Exception E)
			{
				// Parse errors return false without touching the flags.
				return false;
			}
		}
		/// <summary>
		/// XmlScriptName becomes the root element name when a fresh file must be written.
		/// </summary>
		public bool OpenXmlFile(string FileName, string XmlScriptName)
		{
			// Cleared first, so each early return leaves the manager unloaded.
			m_bFileLoaded = false;
			if (FileName == null || FileName == "")
			{
				return false;
			}
			if (!File.Exists(FileName))
			{
				// A missing file is written with just an empty root element, then loaded below
				// like any other file.
				if (!CreateXmlFile(FileName, XmlScriptName))
					return false;
			}

			try
			{

				m_XmlFileName = FileName;
				// The path is stored before loading; on failure it still names this file.
				m_xmlDocFile.Load(FileName);
				m_fNeedSaving = false;
			}
			catch (Exception E)
			{
				// An unreadable or malformed file is overwritten with an empty document, and the
				// recursive call loads that new file.
				if (CreateXmlFile(FileName, XmlScriptName))
				{
					return OpenXmlFile(FileName, XmlScriptName);
				}
				else
				{
					return false;
				}
			}


			m_bFileLoaded = true;
			return true;
		}

		/// <summary>
		/// Replaces all content with one empty root element; it has no file path, yet it counts as
		/// loaded and unmodified.
		/// </summary>
		public void CreateEmptyScript(string XmlBaseNode)
		{
			m_xmlDocFile.RemoveAll();
			XmlNode MyTopNode = m_xmlDocFile.CreateElement(XmlBaseNode);
			m_xmlDocFile.AppendChild(MyTopNode);

			m_XmlFileName = "";
			m_bFileLoaded = true;
			m_fNeedSaving = false;
		}

		private bool CreateXmlFile(string strFileName, string XmlBaseNode)
		{
			try{

				CreateEmptyScript(XmlBaseNode);

				Common.Common.CreateDirectory(strFileName);

				// The save flag is cleared again because the document on disk now matches memory.
				m_xmlDocFile.Save(strFileName);
				m_fNeedSaving = false;
			}
			catch (Exception E){
				
				// The empty document made above was never saved, so nothing counts as loaded.
				m_bFileLoaded = false;
				return false;
			}

			return true;
		}

		#region Form Setting
		/// <summary>
		/// Reads Height, Width, X and Y under strFormName relative to the start node, e.g.
		/// "Main/Height"; a missing element passes the caller's incoming field value through as the
		/// default, so partly stored bounds keep those values.
		/// </summary>
		public bool GetFormValue(string strFormName, ref Rectangle Bounds)
		{
			if (!m_bFileLoaded)
				return false;

			if (strFormName.Length <= 0)
				return false;

			Bounds.Height = GetXmlValue(strFormName + "/Height", Bounds.Height);
			Bounds.Width = GetXmlValue(strFormName + "/Width", Bounds.Width);
			Bounds.X = GetXmlValue(strFormName + "/X", Bounds.X);
			Bounds.Y = GetXmlValue(strFormName + "/Y", Bounds.Y);
		
			return true;
		}

		public bool SetFormValue(string strFormName, Rectangle Bounds)
		{
			if (!m_bFileLoaded)
				return false;

			if (strFormName.Length <= 0)
				return false;
			
			// Each element is created when missing, so the first call builds the whole subtree.
			SetXmlValue(strFormName + "/Height", Bounds.Height.ToString());
			SetXmlValue(strFormName + "/Width", Bounds.Width.ToString());
			SetXmlValue(strFormName + "/X", Bounds.X.ToString());
			SetXmlValue(strFormName + "/Y", Bounds.Y.ToString());

			m_fNeedSaving = true;

			return true;
		}
		#endregion		

		#region SetValue
		/// <summary>
		/// These overloads use culture-dependent ToString, so values should be read back with the
		/// matching GetXmlValue overload on a machine with the same culture settings.
		/// </summary>
		public bool SetXmlValue(string strXPath, double dbValue)
		{
			return SetXmlValue(strXPath, dbValue.ToString());
		}
		public bool SetXmlValue(string strXPath, int nValue)
		{
			return SetXmlValue(strXPath, nValue.ToString());
		}
		public bool SetXmlValue(string strXPath, DateTime dtValue)
		{
			return SetXmlValue(strXPath, dtValue.ToString());
		}

		/// <summary>
		/// Writes "True" or "False".
		/// </summary>
		public bool SetXmlValue(string strXPath, bool fValue)
		{
			return SetXmlValue(strXPath, fValue.ToString());
		}

		public bool SetXmlValue(string strXPath, string strValue)
		{
			return SetXmlValue(TopXmlNode, strXPath, strValue);
		}
		public bool SetXmlValue(XmlNode xmlNode, string strXPath, string strValue)
		{
			if (!m_bFileLoaded)
				return false;

			XmlNode myXmlNode;
			// An empty path writes directly into the given node.
			if (strXPath != null && strXPath.Length > 0)
			{
				// Builds every missing element along the path; null comes back only for a null
				// start node or a chunk that fails as an XPath step.
				myXmlNode = CreateXmlNode(xmlNode, strXPath);
				if (myXmlNode == null)
					return false;
			}
			else
				myXmlNode = xmlNode;

			return SetValue(myXmlNode, strValue);

		}

		public bool SetValue(XmlNode myXmlNode, string Value)
		{
			if (!m_bFileLoaded || myXmlNode == null)
				return false;

			// A null Value clears the node's children instead of writing.
			if (Value != null)
			{
				// The value goes into the first child when it is CDATA or plain text, the child
				// GetValue reads; otherwise a new CDATA section is appended for it.
				if (!myXmlNode.HasChildNodes || 
					(myXmlNode.FirstChild.NodeType != XmlNodeType.CDATA && myXmlNode.FirstChild.NodeType != XmlNodeType.Text))
					myXmlNode = AppendCData(myXmlNode);
				else
					myXmlNode = myXmlNode.FirstChild;

				myXmlNode.Value = Value;
			}
			else
			{
				// Only the children go; the attributes stay.
				while (myXmlNode.HasChildNodes)
					myXmlNode.RemoveChild(myXmlNode.FirstChild);
			}
			
			m_fNeedSaving = true;
		
			return true;
		}

		public void RemoveAttributeValue(string strXPath, string AttrName)
		{
			if (!m_bFileLoaded)
				return;

			// Lookup runs with creation enabled, so a missing path is built even though only a
			// removal follows.
			XmlNode myXmlNode = ExtractXmlNode(strXPath, true);
			if (myXmlNode == null)
				return;

			myXmlNode.Attributes.RemoveNamedItem(AttrName);
		}

		public bool SetAttributeValue(string strXPath, string AttrName, string Value)
		{
			if (!m_bFileLoaded)
				return false;

			XmlNode myXmlNode = ExtractXmlNode(strXPath, true);
			if (myXmlNode == null)
				return false;
		
			return SetAttributeValue(myXmlNode,AttrName,Value);

		}

		/// <summary>
		/// Empty or null names and values return false, so an attribute cannot be set to "";
		/// RemoveAttributeValue deletes one instead.
		/// </summary>
		public bool SetAttributeValue(XmlNode myXmlNode, string AttrName, string Value)
		{
			XmlAttribute attr = null;
			if (!m_bFileLoaded)
				return false;

			if (myXmlNode == null || AttrName == null || AttrName.Length == 0 ||
				Value == null || Value.Length == 0)
				return false;

			attr = CreateAttributeNode(AttrName);
			attr.Value = Value;

			// XmlAttributeCollection.Append replaces an existing attribute of the same name, so
			// repeated calls overwrite rather than duplicate.
			myXmlNode.Attributes.Append(attr);
			m_fNeedSaving = true;
		
			return true;
		}

		#endregion

		#region GetValue

		/////////////
		// Attribute
		public bool GetAttributeValue(XmlNode xmlNode, string AttrName, bool DefaultValue)
		{
			// The default goes through ToString and is parsed back, so the result always comes
			// from Common.Parser.
			return Common.Parser.BooleanParser(GetAttributeValue(xmlNode, AttrName, DefaultValue.ToString()));
		}


		public int GetAttributeValue(XmlNode xmlNode, string AttrName, int DefaultValue)
		{
			return Common.Parser.Int32Parser(GetAttributeValue(xmlNode, AttrName, DefaultValue.ToString()));
		}
		public string GetAttributeValue(XmlNode xmlNode, string AttrName, string DefaultValue)
		{
			XmlNode node = null;

			if (!m_bFileLoaded)
				return DefaultValue;

			if (xmlNode == null || AttrName == null || AttrName.Length == 0)
				return DefaultValue;

			// Only the attribute's own value is returned; no parsing happens in this overload.
			node = xmlNode.Attributes.GetNamedItem(AttrName);

			if (node == null)
				return DefaultValue;

			return node.Value;
		}

		public void ClearXmlChildren(string strXPath)
		{
			// No elements are created here; a missing path clears nothing but still marks the
			// document as changed.
			XmlNode myXmlNode = ExtractXmlNode(strXPath, false);
			// Only the children go; the attributes stay.
			while (myXmlNode != null && myXmlNode.HasChildNodes)
				myXmlNode.RemoveChild(myXmlNode.FirstChild);

			m_fNeedSaving = true;

		}

		////////////
		// Value
		public DateTime GetXmlValue(XmlNode xmlNode, string strXPath, DateTime DefaultValue)
		{
			// The default is passed as its string form, and DateTimeParser also receives the
			// original default as a fallback.
			return Common.Parser.DateTimeParser(GetXmlValue(xmlNode, strXPath, DefaultValue.ToString()), DefaultValue);
		}

		public DateTime GetXmlValue(string strXPath, DateTime DefaultValue)
		{
			return Common.Parser.DateTimeParser(GetXmlValue(strXPath, DefaultValue.ToString()), DefaultValue);
		}

		public double GetXmlValue(string strXPath, double DefaultValue)
		{
			return Common.Parser.DoubleParser(GetXmlValue(strXPath, DefaultValue.ToString()));
		}

		public int GetXmlValue(XmlNode xmlNode, string strXPath, int DefaultValue)
		{
			return Common.Parser.Int32Parser(GetXmlValue(xmlNode, strXPath, DefaultValue.ToString()));
		}

		public int GetXmlValue(string strXPath, int DefaultValue)
		{
			return Common.Parser.Int32Parser(GetXmlValue(strXPath, DefaultValue.ToString()));
		}

		public bool GetXmlValue(XmlNode xmlNode, string strXPath, bool DefaultValue)
		{
			return Common.Parser.BooleanParser(GetXmlValue(xmlNode, strXPath, DefaultValue.ToString()));
		}

		public bool GetXmlValue(string strXPath, bool DefaultValue)
		{
			return Common.Parser.BooleanParser(GetXmlValue(strXPath, DefaultValue.ToString()));
		}

		public string GetXmlValue(string strXPath, string DefaultValue)
		{
			return GetXmlValue(TopXmlNode, strXPath, DefaultValue);
		}

		/// <summary>
		/// Core read. A null xmlNode falls back to TopXmlNode only through GetXmlNode, i.e. when
		/// the path is non-empty.
		/// </summary>
		public string GetXmlValue(XmlNode xmlNode, string strXPath, string DefaultValue)
		{
			XmlNode node;
			if (!m_bFileLoaded)
				return DefaultValue;

			if (strXPath != null && strXPath.Length > 0)
			{
				node = GetXmlNode(xmlNode, strXPath);
				if (node == null)
					return DefaultValue;
			}
			else
				node = xmlNode;

			// E.g. <Height>300</Height> yields "300"; <Height/> or <Height><A/></Height> yields
			// DefaultValue.
			string MyValue="";

			if (!GetValue(node, ref MyValue))
				return DefaultValue;
		
			return MyValue;
		}


		#endregion

		#region Node Management

		public bool DeleteXmlNode(string strXPath)
		{
			if (!m_bFileLoaded)
				return false;

			// A missing path gives null, and the overload below treats null as already deleted,
			// returning true.
			XmlNode myXmlNode = GetXmlNode(strXPath);

			return DeleteXmlNode(myXmlNode);
		}
		public bool DeleteXmlNode(XmlNode xmlNode)
		{
			if (xmlNode == null)
				return true;

			// The root element's parent is the document, so the root itself can be removed; only a
			// detached node fails here.
			if (xmlNode.ParentNode == null)
				return false;

			xmlNode.ParentNode.RemoveChild(xmlNode);
			m_fNeedSaving = true;
			return true;
		}


		public bool UpdateXml(string strXPath, string strXML)
		{
			return UpdateXml(TopXmlNode, strXPath, strXML);
		}

		/// <summary>
		/// Replaces the found node with the fragment's first top-level node; a leading declaration
		/// or comment would be that node instead of the element.
		/// </summary>
		public bool UpdateXml(XmlNode xmlNode, string strXPath, string strXML)
		{
			if (!m_bFileLoaded)
				return false;

			XmlNode myXmlNode = GetXmlNode(xmlNode, strXPath);

			if (myXmlNode == null)
				return false;

			XmlDocument newChild;
			try{
				newChild = new XmlDocument();
				newChild.XmlResolver = null;
				newChild.LoadXml(strXML);
				XmlNode importedNode = m_xmlDocFile.ImportNode(newChild.FirstChild,true);
				// A node without a parent throws here, and the catch turns that into false.
				myXmlNode.ParentNode.ReplaceChild(importedNode, myXmlNode);
				m_fNeedSaving = true;
			}
			catch (Exception E)
			{
				return false;
			}

			return true;
		}

		public string InsertXml(string strXPath, string strXML, bool bAfter)
		{
			return InsertXml(TopXmlNode, strXPath, strXML, bAfter);
		}
		/// <summary>
		/// Inserts the fragment's first top-level node as a sibling before or after the found node
		/// and returns its path, or null on any failure.
		/// </summary>
		public string InsertXml(XmlNode xmlNode, string strXPath, string strXML, bool bAfter)
		{
			XmlDocument newChild = null;
			if (!m_bFileLoaded)
				return null;

			XmlNode myXmlNode, MyDestNode;
			if (strXPath != null && strXPath.Length > 0)
			{
				myXmlNode = GetXmlNode(xmlNode, strXPath);

				if (myXmlNode == null)
					return null;
			}
			else
				myXmlNode = xmlNode;

			try{
				newChild = new XmlDocument();
				newChild.XmlResolver = null;
				newChild.LoadXml(strXML);
				MyDestNode = m_xmlDocFile.ImportNode(newChild.FirstChild,true);
				if (bAfter)
					myXmlNode.ParentNode.InsertAfter(MyDestNode, myXmlNode);
				else
					myXmlNode.ParentNode.InsertBefore(MyDestNode, myXmlNode);
				m_fNeedSaving = true;

					
			}
			catch (Exception E)
			{
				return null;
			}
			// The path comes from Common.XmlHelper.CreateXPath with the root name as stopper.
			return Common.XmlHelper.CreateXPath(MyDestNode, BaseName);

		}
		public string PrependXml(string strXPath, string strXML)
		{
			return PrependXml(TopXmlNode, strXPath, strXML);
		}
		public string PrependXml(XmlNode xmlNode, string strXPath, string strXML)
		{
			XmlDocument newChild = null;
			if (!m_bFileLoaded)
				return null;

            XmlNode myXmlNode, MyDestNode;
			if (strXPath != null && strXPath.Length > 0)
			{
				myXmlNode = GetXmlNode(xmlNode, strXPath);

				if (myXmlNode == null)
					return null;
			}
			else
				myXmlNode = xmlNode;

			try{
				newChild = new XmlDocument();
				newChild.XmlResolver = null;
                // The wrapper lets strXML hold several sibling nodes or bare text; every child of
                // the wrapper is moved, not just the first.
                newChild.LoadXml("<TOP>" + strXML + "</TOP>");
				MyDestNode = m_xmlDocFile.ImportNode(newChild.FirstChild,true);

                // Counting down keeps the indices valid as PrependChild takes each node out of the
                // list. Each node lands in front of the one moved before it, so order is kept:
                // <A/><B/> gives B first, then A ahead of it.
                for (int i = MyDestNode.ChildNodes.Count - 1; i >= 0; --i)
                {
                    XmlNode thisNode = MyDestNode.ChildNodes[i];
                    myXmlNode.PrependChild(thisNode);
                }
				m_fNeedSaving = true;
					
			}
			catch (Exception E)
			{
				return null;
			}
			// The fragment's first node now stands first under myXmlNode.
			return Common.XmlHelper.CreateXPath(myXmlNode.FirstChild, BaseName);

		}

		public string AppendXml(string strXPath, string strXML)
		{
			return AppendXml(TopXmlNode, strXPath, strXML);
		}
		/// <summary>
		/// Only the fragment's first top-level node is appended as the last child; further siblings
		/// in strXML are dropped.
		/// </summary>
		public string AppendXml(XmlNode xmlNode, string strXPath, string strXML)
		{
			XmlDocument newChild = null;
			if (!m_bFileLoaded)
				return null;

			XmlNode myXmlNode, MyDestNode;
			if (strXPath != null && strXPath.Length > 0)
			{
				myXmlNode = GetXmlNode(xmlNode, strXPath);

				if (myXmlNode == null)
					return null;
			}
			else
				myXmlNode = xmlNode;

			try{
				newChild = new XmlDocument();
				newChild.XmlResolver = null;
				newChild.LoadXml(strXML);
				MyDestNode = m_xmlDocFile.ImportNode(newChild.FirstChild,true);
				myXmlNode.AppendChild(MyDestNode);
				m_fNeedSaving = true;
					
			}
			catch (Exception E)
			{
				return null;
			}
			return Common.XmlHelper.CreateXPath(MyDestNode, BaseName);

		}

		public XmlNode InsertXmlNode(string strXPath, string strNodeName, bool bAfter)
		{
			XmlNode myXmlNode = GetXmlNode(strXPath);
			return InsertXmlNode(myXmlNode, strNodeName, bAfter);
		}

		/// <summary>
		/// Creates an empty element named strNodeName as a sibling of the given node; the root or a
		/// detached node has no usable parent, so it returns null.
		/// </summary>
		public XmlNode InsertXmlNode(XmlNode xmlNode, string strNodeName, bool bAfter)
		{
			if (!m_bFileLoaded || xmlNode == null)
				return null;

			XmlNode ParentNode = xmlNode.ParentNode;
			if (ParentNode == null)
				return null;

			XmlNode NewNode = m_xmlDocFile.CreateElement(strNodeName);

			if (bAfter)
				ParentNode.InsertAfter(NewNode, xmlNode);
			else
				ParentNode.InsertBefore(NewNode, xmlNode);
			m_fNeedSaving = true;
		
			return NewNode;
		}

		public XmlNode CreateXmlNode(string strXPath)
		{
			return CreateXmlNode(TopXmlNode, strXPath);
		}

		/// <summary>
		/// Walks the path one chunk at a time; each chunk is tried as a relative XPath, and when it
		/// has no match an element with that name is appended. E.g. "A/B" with A present and B
		/// absent finds the first A and appends B to it.
		/// </summary>
		public XmlNode CreateXmlNode(XmlNode myXmlNode, string strXPath)
		{
			
			XmlNode myResult=null;

			if (myXmlNode == null)
				return null;

			// Slashes are not trimmed here, so a leading or trailing slash yields an empty chunk
			// that fails as XPath and makes the call return null.
			string[] xPathChunks = strXPath.Split('/');
			for (int i = 0; i < xPathChunks.Length; i++)
			{
				//Let us Try to find this node...
				try{ 
					myResult = myXmlNode.SelectSingleNode(xPathChunks[i]);
				}
				catch{
					return null;
				}

				//Check to see if we found it or not.
				if (myResult == null)
				{
					//Didn't find it so create new node and attach to this node...
					myXmlNode = myXmlNode.AppendChild(m_xmlDocFile.CreateElement(xPathChunks[i]));
				}
				else
					myXmlNode = myResult;
			}
			// Set even when every chunk already existed.
			m_fNeedSaving = true;
			return myXmlNode;
		}

		public XmlNode GetXmlNode(string strXPath)
		{
			return GetXmlNode(TopXmlNode, strXPath);
		}
		/// <summary>
		/// A null xmlNode starts at TopXmlNode. E.g. "/Settings/Main/" becomes "Settings/Main", and
		/// each chunk must match from the previous node or the result is null.
		/// </summary>
		public XmlNode GetXmlNode(XmlNode xmlNode, string strXPath)
		{
			
			XmlNode myXmlNode = null;
			XmlNode myResult=null;

			myXmlNode = xmlNode;


			if (myXmlNode == null)
				myXmlNode = TopXmlNode;

			if (strXPath == null || strXPath.Length == 0)
				return myXmlNode;

			// Only one slash is trimmed at each end.
			if (strXPath.EndsWith("/"))
				strXPath = strXPath.Substring(0,strXPath.Length-1);

			if (strXPath.StartsWith("/"))
				strXPath = strXPath.Substring(1,strXPath.Length-1);

			String[] xPathChunks = strXPath.Split('/');
			for (int i = 0; i < xPathChunks.Length; i++)
			{
				//Let us Try to find this node...
				try{
					// A chunk may carry a predicate such as Item[@id='3'] as long as it contains
					// no slash.
					myResult = myXmlNode.SelectSingleNode(xPathChunks[i]);
				}
				catch{
					return null;
				}

				//Check to see if we found it or not.
				if (myResult != null)
					myXmlNode = myResult;
				else
					return null;
			}
			return myXmlNode;
		}

		public string ExtractXml(string strXPath)
		{
			XmlNode Node = GetXmlNode(strXPath);

			if (Node == null)
				return null;

			return Node.OuterXml;
		}

		public XmlNode GetNthNode_XmlNode(string strXPath, int N)
		{
			return GetNthNode_XmlNode(TopXmlNode, strXPath, N);
		}

		/// <summary>
		/// Unlike GetXmlNode, the whole path goes to SelectNodes at once. N is zero-based: with 3
		/// matches, N = 3 gives null.
		/// </summary>
		public XmlNode GetNthNode_XmlNode(XmlNode xmlNode, string strXPath, int N)
		{
			XmlNodeList myNodeList;
			XmlNode myXmlNode = null;
			if (xmlNode == null)
				return null;

			if(strXPath.EndsWith("/"))
				strXPath = strXPath.Substring(0,strXPath.Length-1);

			try
			{
				myNodeList = xmlNode.SelectNodes(strXPath);
			}
			catch
			{
				return null;
			}

			if (myNodeList.Count <= N)
				return null;			
			
			myXmlNode = myNodeList[N];
			return myXmlNode;
		}

		public string GetNthNode_XPath(string strXPath, int N, string strStopper)
		{
			XmlNode Node = GetNthNode_XmlNode(strXPath, N);

			if (Node == null)
				return null;
			
			return Common.XmlHelper.CreateXPath(Node, strStopper);
		}

		/// <summary>
		/// Always searches from TopXmlNode; with no match, an invalid XPath or no root, the result
		/// is null.
		/// </summary>
		public XmlNode GetLastNode_XmlNode(string strXPath)
		{
			XmlNodeList myNodeList=null;
			XmlNode myXmlNode = null;
			try
			{
				myNodeList = TopXmlNode.SelectNodes(strXPath);
				myXmlNode = myNodeList[myNodeList.Count-1];
			}
			catch
			{
				return null;
			}
			
			
			return myXmlNode;
		}

		public string GetLastNode_XPath(string strXPath, string strStopper)
		{
			XmlNode myXmlNode = GetLastNode_XmlNode(strXPath);
			return Common.XmlHelper.CreateXPath(myXmlNode, strStopper);
		}

		public int GetTotalNode_XPath(string strXPath)
		{
			return GetTotalNode_XPath(TopXmlNode, strXPath);
		}
		/// <summary>
		/// Returns 0 both for no matches and for an invalid XPath.
		/// </summary>
		public int GetTotalNode_XPath(XmlNode myXmlNode, string strXPath)
		{
			XmlNodeList myNodeList;

			if (strXPath.EndsWith("/"))
				strXPath = strXPath.Substring(0,strXPath.Length-1);

			try
			{
				myNodeList = myXmlNode.SelectNodes(strXPath);
				return myNodeList.Count;
			}
			catch
			{
				return 0;
			}
			
		}

		/// <summary>
		/// Adds another element with the path's last name beside the first existing match, so
		/// repeated calls produce siblings: "List/Item" with one Item gives a second Item under
		/// List. If nothing matches, the whole path is built by CreateXmlNode.
		/// </summary>
		public XmlNode CreateNewXmlNode_XmlNode(string strXPath)
		{
			XmlNode myResult=null;
			XmlNode myXmlNode=null;

			myXmlNode = TopXmlNode;


			if (strXPath.EndsWith("/"))
				strXPath = strXPath.Substring(0,strXPath.Length-1);

			string[] Chunks = strXPath.Split('/');

			string strNodeName = Chunks[Chunks.Length-1];

			try
			{
				myResult = myXmlNode.SelectSingleNode(strXPath);
			}
			catch
			{
				return null;
			}

			if (myResult == null)
			{
				myResult = CreateXmlNode(strXPath);
				return myResult;

			}

			myResult = myResult.ParentNode;
			myResult = myResult.AppendChild(m_xmlDocFile.CreateElement(strNodeName));
			m_fNeedSaving = true;
			return myResult;

		}


		public string CreateNewXmlNode_XPath(string strXPath)
		{
			return CreateNewXmlNode_XPath(strXPath, BaseName);
		}

		public string CreateNewXmlNode_XPath(string strXPath, string strStopperXPath)
		{
			XmlNode myXmlNode = CreateNewXmlNode_XmlNode(strXPath);

			return Common.XmlHelper.CreateXPath(myXmlNode,strStopperXPath);

		}

		/// <summary>
		/// Tries the whole path as one XPath from TopXmlNode first; an invalid expression is
		/// swallowed and falls through to creation when that is requested.
		/// </summary>
		private XmlNode ExtractXmlNode(string strXPath, bool CreateIfNotThere)
		{
			if (!m_bFileLoaded)
				return null;

			if (strXPath == null || strXPath.Length == 0)
				return null;

			if (strXPath.EndsWith("/"))
				strXPath = strXPath.Substring(0,strXPath.Length-1);

			XmlNode myResult = null;
			try
			{
				myResult = TopXmlNode.SelectSingleNode(strXPath);
			}
			catch
			{
			}

			if (myResult != null)
				return myResult;

			if (CreateIfNotThere)
				return CreateXmlNode(strXPath);
			else
				return null;
		}

		#endregion


		/// <summary>
		/// Builds a detached element holding an empty CDATA section; the caller must attach it.
		/// </summary>
		private XmlNode CreateCDataNode(string NodeName)
		{
			XmlNode MyNode = m_xmlDocFile.CreateElement(NodeName);
			AppendCData(MyNode);

			return MyNode;
		}

		private XmlAttribute CreateAttributeNode(string AttributeName)
		{
			// The attribute has no namespace and is not yet attached to any node.
			return (XmlAttribute)m_xmlDocFile.CreateNode(XmlNodeType.Attribute,AttributeName, null);
		}

		/// <summary>
		/// Returns the new CDATA section so SetValue writes into it rather than into the element.
		/// </summary>
		private XmlNode AppendCData(XmlNode xmlNode)
		{
			return xmlNode.AppendChild(m_xmlDocFile.CreateCDataSection(""));
		}

		/// <summary>
		/// Reads only the first child: &lt;A&gt;x&lt;B/&gt;y&lt;/A&gt; gives "x", and an element
		/// whose first child is a comment or element gives false.
		/// </summary>
		public bool GetValue(XmlNode myXmlNode, ref string strValue)
		{

			if (!m_bFileLoaded || myXmlNode == null || myXmlNode.FirstChild == null)
				return false;

			if (myXmlNode.FirstChild.NodeType == XmlNodeType.CDATA || myXmlNode.FirstChild.NodeType == XmlNodeType.Text)
			{
				myXmlNode = myXmlNode.FirstChild;
				strValue = myXmlNode.Value;
			}
			else
				return false;

			return true;
		}

	}
}
