using System;
using System.Drawing;
using System.Windows.Forms;

namespace Graphical_Digit
{
	/// <summary>
	/// One digit of the blocked counter. Number is the whole total; the control shows the digit of
	/// its own place (DigitPlaceHolder 100, 10 or 1), so 457 gives 4, 5 and 7 and leading zeros
	/// show.
	/// </summary>
	public class SingleDigit : System.Windows.Forms.UserControl
	{
		private Color	m_bgColor = SystemColors.Control;
		private Color	m_fgColor = Color.Navy;
		private long	m_nDigitPlaceHolder = 1;
		private long	m_nNumber = 0;
		private string	m_strNumber = "0";

		public SingleDigit()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer, true);
		}

		public Color bgColor
		{
			get { return m_bgColor; }
			set { m_bgColor = value; Invalidate(); }
		}

		public Color fgColor
		{
			get { return m_fgColor; }
			set { m_fgColor = value; Invalidate(); }
		}

		public long DigitPlaceHolder
		{
			get { return m_nDigitPlaceHolder; }
			set { m_nDigitPlaceHolder = value; Number = m_nNumber; }
		}

		public long Number
		{
			get { return m_nNumber; }
			set
			{
				m_nNumber = value;
				NumberStr = ((m_nNumber / m_nDigitPlaceHolder) % 10).ToString();
			}
		}

		/// <summary>
		/// The digit shown.
		/// </summary>
		public string NumberStr
		{
			get { return m_strNumber; }
			set { m_strNumber = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(m_bgColor);
			using (Font DigitFont = new Font(FontFamily.GenericMonospace, Height * 0.8f, FontStyle.Bold, GraphicsUnit.Pixel))
			using (Brush DigitBrush = new SolidBrush(m_fgColor))
			{
				StringFormat Format = new StringFormat();
				Format.Alignment = StringAlignment.Center;
				Format.LineAlignment = StringAlignment.Center;
				e.Graphics.DrawString(m_strNumber, DigitFont, DigitBrush, ClientRectangle, Format);
			}
		}
	}
}
