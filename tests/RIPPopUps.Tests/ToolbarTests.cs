using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using iexplore;
using Xunit;
using G = Globals.Globals;

namespace RIPPopUps.Tests
{
	/// <summary>
	/// Jobs 1-13: the toolbar in the stand-in browser.
	/// </summary>
	public class ToolbarTests : IDisposable
	{
		private const string ACTION = "Software\\RIPPopups\\Action";
		private const string STATIC = "Software\\RIPPopups\\Static";

		public ToolbarTests() { Ui.Reset(); }
		public void Dispose() { Ui.Reset(); }

		private static RIPPopUps Band(BrowserWindow w) { return w.Band; }

		[Fact]
		public void PopUpOpenedByThePageIsBlockedCountedAndFlashed()
		{
			string strPage = Ui.Page("popup.html", "<html><body>Hi<script>window.open('ad.html');</script></body></html>");
			BrowserWindow w = Ui.Browse(strPage);

			Ui.WaitFor(() => w.lbStatus.Text.StartsWith("Pop-up blocked"), "the pop-up to be blocked");
			Assert.Equal(RIPPopUps.ToolBarImagesNames.PopupStoppedImg, Ui.Run(() => w.Band.Popups.ImageIndex));
			Assert.Equal(1, G.GetRegistryDWord(ACTION, "TotalBlocked", 0));
			Assert.Equal(1, G.GetRegistryDWord("Software\\RIPPopups\\Sites\\Blocked", "(Local)", 0));
			Ui.WaitFor(() => w.Band.Popups.ImageIndex == RIPPopUps.ToolBarImagesNames.PopupsNotAllowedImg, "the flash to end");
			Assert.Equal("1", Ui.Run(() => ((Graphical_Digit.SingleDigit)Ui.Field(w.Band, "StoppedSingle")).NumberStr));
			Assert.Equal(1, Application.OpenForms.Count);
		}
	}
}
