/*
 * Helpers for the options UI. A ListView comparer sorts rows by one column's text, and TreeView
 * extensions read or clear a node's checkbox state image through Win32 messages sent with
 * Globals.Globals.SendMessage.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Win32;


using RIPPopUps;
using Common;
using Privacy;

namespace RIPPopUpsOptions
{
	public class ListViewComparer : IComparer
	{
		/// <summary>
		/// The column index to compare; set it before the ListView sorts with this comparer.
		/// </summary>
		public int SortItemIndex
		{
			get
			{
				return m_nSortItemIndex;
			}
			set
			{
				m_nSortItemIndex = value;
			}
		}

		private int m_nSortItemIndex = 0;
        public int Compare(object item1, object item2)
        {
			// Anything other than two ListViewItems compares as equal.
			if ((!(item1 is ListViewItem)) || !(item2 is ListViewItem))
			{
				return 0;
			}
			
			string First;
			string Second;
			
			ListViewItem cmp1 = (ListViewItem)item1;
			ListViewItem cmp2 = (ListViewItem)item2;
	        
			// Descending order is produced by swapping the operands.
			if (cmp1.ListView.Sorting == System.Windows.Forms.SortOrder.Ascending)
			{
				First = cmp1.SubItems[m_nSortItemIndex].Text;
				Second = cmp2.SubItems[m_nSortItemIndex].Text;
			}
			else
			{
				First = cmp2.SubItems[m_nSortItemIndex].Text;
				Second = cmp1.SubItems[m_nSortItemIndex].Text;
			}
            
			// Column 1 is numeric, and padding to eight digits makes text order match number
			// order: "9" and "10" become "00000009" and "00000010".
			if (m_nSortItemIndex == 1)
			{
				First = Globals.Globals.Int32Parser(First).ToString("00000000");
				Second = Globals.Globals.Int32Parser(Second).ToString("00000000");
			}

			return String.Compare(First, Second);
       }
    }

	public static class TreeViewExtender
	{
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, 
			 CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		private class TVITEM 
		{
			public int mask;
			public IntPtr hItem; 
			public int state;
			public int stateMask;
		};

		const int TVIS_STATEIMAGEMASK = 0xF000;
		const int TVIF_TEXT = 0x0001;
		const int TVIF_IMAGE = 0x0002;
		const int TVIF_STATE = 0x0008;
		const int TVIF_HANDLE = 0x0010;
		const int TVIF_SELECTEDIMAGE = 0x0020;

		private const int TVM_SETITEM    = 4365;

		public static bool HasCheckBox(this TreeNode node) 
		{
			IntPtr hWnd = node.TreeView.Handle;

			// The checkbox lives in the state-image bits; a node has one if either the checked or
			// unchecked image is set.
			IntPtr ptr = Globals.Globals.SendMessage(hWnd, Globals.Globals.TVM_GETITEMSTATE, node.Handle, TVIS_STATEIMAGEMASK);
			return (ptr.ToInt32() & (int)Globals.Globals.TVIS.CHECKED)>0 || (ptr.ToInt32() & (int)Globals.Globals.TVIS.UNCHECKED)>0;
		}

		public static void RemoveCheckBoxFromNode(TreeNode node) 
		{

			IntPtr hWnd = node.TreeView.Handle;
			
			TVITEM tvI = new TVITEM();
			tvI.hItem = node.Handle;
			// Only the handle and state fields are flagged, and state 0 under the state-image mask
			// clears the image, which removes the checkbox.
			tvI.mask = TVIF_STATE | TVIF_HANDLE;
			tvI.stateMask = TVIS_STATEIMAGEMASK;
			tvI.state = 0;
			Globals.Globals.SendMessage(hWnd, TVM_SETITEM, IntPtr.Zero, tvI);
		}
	}
}
