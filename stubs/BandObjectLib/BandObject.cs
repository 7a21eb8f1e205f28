// Stand-in for BandObjectLib, the browser's band glue (COM, not to be had here): the base
// control a deskband derives from and the attribute that names it, with only the members the
// toolbar uses. The host (stubs/iexplore) sets Explorer before it shows the band.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BandObjectLib
{
	public enum BandObjectStyle
	{
		Vertical
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class BandObjectAttribute : Attribute
	{
		private string m_strName;
		private BandObjectStyle m_Style;
		private string m_strHelpText = "";

		public BandObjectAttribute(string name, BandObjectStyle style)
		{
			m_strName = name;
			m_Style = style;
		}

		public string Name { get { return m_strName; } }
		public BandObjectStyle Style { get { return m_Style; } }
		public string HelpText { get { return m_strHelpText; } set { m_strHelpText = value; } }
	}

	public class BandObject : UserControl
	{
		private object m_Explorer = null;
		private string m_strTitle = "";
		private Size m_MinSize;
		private Size m_MaxSize;
		private Size m_IntegralSize;

		/// <summary>
		/// The browser object that hosts the band.
		/// </summary>
		public object Explorer { get { return m_Explorer; } set { m_Explorer = value; } }
		public string Title { get { return m_strTitle; } set { m_strTitle = value; } }
		public Size MinSize { get { return m_MinSize; } set { m_MinSize = value; } }
		public Size MaxSize { get { return m_MaxSize; } set { m_MaxSize = value; } }
		public Size IntegralSize { get { return m_IntegralSize; } set { m_IntegralSize = value; } }
	}
}
