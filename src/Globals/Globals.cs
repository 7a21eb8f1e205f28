/*
 * Holds process-wide settings and helpers shared across the program: default colors, trial and
 * registration state, Win32 imports and constants, and static functions over the current user's
 * registry. Registration state lives in RegisterValues and is saved as Blowfish-encrypted XML in a
 * file under the system folder. CheckRegAndExpTime loads that file, advances a per-day usage count
 * and writes it back through SetCheckRegAndExpTime. Most registry readers store their default when
 * a value is missing, so a read can also create keys and values. Nearly every helper swallows
 * exceptions and falls back to a default, empty or null result.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using XmlMgr;
using Blowfish_NET;
using System.Media;
using System.IO;
using System.Diagnostics;
using System.Security;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Text;
using RIPPopUps;

namespace Globals
{
	#region Counters
	/// <summary>
	/// Default colors as ARGB integers; ColorParser turns such an integer back into a Color.
	/// </summary>
	public class Counters
	{
		public static int BGColor = System.Windows.Forms.Control.DefaultBackColor.ToArgb();
		public static int FGColor = Color.DarkBlue.ToArgb();
		public Counters(){}
	}
	#endregion

	#region Registration
	/// <summary>
	/// Shared trial and registration state, filled by Globals.CheckRegAndExpTime and written back
	/// by Globals.SetCheckRegAndExpTime.
	/// </summary>
	public class RegisterValues
	{
		public static bool fRegistered = false;
		public static bool bFreeVersion = false;
		public static bool fExpired = false;
		public static bool bContinue = false;
		/// <summary>
		/// Counts distinct calendar days on which the unregistered, non-free program has run;
		/// CheckRegAndExpTime sets fExpired once it reaches 30.
		/// </summary>
		public static int nTotalUsage = 1;

		/// <summary>
		/// Day of the last counted run; it is saved as "MM/dd/yyyy", so only the date part survives
		/// a save and reload.
		/// </summary>
		public static DateTime LastLoaded = DateTime.Now;
		/// <summary>
		/// Key for the Blowfish cipher that encrypts and decrypts the registration file.
		/// </summary>
		public const string strEncryptKey = "ENCRYPTION_KEY_PLACEHOLDER";

		/// <summary>
		/// Slash-separated XML paths inside the decrypted registration file, one for each persisted
		/// value.
		/// </summary>
		public const string strRegLocation = @"LanbeLor/RIPPopups/Registered";
		public const string strExpLocation = @"LanbeLor/RIPPopups/Expired";
		public const string strFreeVersion = @"LanbeLor/RIPPopups/FreeVersion";
		public const string strVerLocation = @"LanbeLor/RIPPopups/Version";
		public const string strInstalledLocation = @"LanbeLor/RIPPopups/Installed";
		public const string strUsageLocation = @"LanbeLor/RIPPopups/TotalTimesUsed";

		/// <summary>
		/// Reading this runs the Globals static initializers first, including the registry read
		/// behind PATH_BasePath.
		/// </summary>
		public static string strVersion = Globals.myProductVersion;
		public RegisterValues(){}
	}
	#endregion

	#region Globals

	public class Globals
	{
		#region 'Defines'
		public const long ERROR_CACHE_FIND_FAIL = 0;
		public const long ERROR_CACHE_FIND_SUCCESS = 1;
		public const long ERROR_FILE_NOT_FOUND = 2;
		public const long ERROR_ACCESS_DENIED = 5;
		public const long ERROR_INSUFFICIENT_BUFFER = 122;
		public const long MAX_PATH = 260;
		public const long MAX_CACHE_ENTRY_INFO_SIZE = 4096;

		public const long LMEM_FIXED = 0x0;
		public const long LMEM_ZEROINIT = 0x40;
		/// <summary>
		/// Combines a fixed allocation with zero-initialised memory, giving 0x40.
		/// </summary>
		public const long LPTR = (LMEM_FIXED | LMEM_ZEROINIT);

		public const long NORMAL_CACHE_ENTRY = 0x00000001;
		public const long EDITED_CACHE_ENTRY = 0x00000008;
		public const long TRACK_OFFLINE_CACHE_ENTRY = 0x00000010;
		public const long TRACK_ONLINE_CACHE_ENTRY = 0x00000020;
		public const long STICKY_CACHE_ENTRY = 0x00000040;
		public const long SPARSE_CACHE_ENTRY = 0x00010000;
		public const long COOKIE_CACHE_ENTRY = 0x00100000;
		public const long URLHISTORY_CACHE_ENTRY =  0x00200000;
		/// <summary>
		/// Default filter for cache enumeration: the OR of six of the entry-type flags above.
		/// </summary>
		public const long URLCACHE_FIND_DEFAULT_FILTER = NORMAL_CACHE_ENTRY | COOKIE_CACHE_ENTRY | URLHISTORY_CACHE_ENTRY | TRACK_OFFLINE_CACHE_ENTRY | TRACK_ONLINE_CACHE_ENTRY | STICKY_CACHE_ENTRY;

		public const int WM_COMMAND = 0x0111;
		public const int WM_CLOSE = 0x10;
		public const int WM_LBUTTONDOWN = 0x201;
		public const int WM_LBUTTONUP = 0x202;

		/// <summary>
		/// PlaySound flags: SND_FILENAME makes the first argument a file path, and SND_ASYNC
		/// returns before playback ends.
		/// </summary>
		public const int SND_SYNC = 0;
		public const int SND_ASYNC = 0x0001;
		public const int SND_FILENAME = 0x00020000;

		public const int TVM_GETITEMSTATE = 0x1100 + 39;
		/// <summary>
		/// State-image masks of a tree item's unchecked and checked check box images.
		/// </summary>
		public enum TVIS
		{
			UNCHECKED = 0x1000,
			CHECKED = 0x2000
		}
		#endregion

		#region API
		[DllImport("User32")]
		public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

		[DllImport("User32", EntryPoint="FindWindowExA")]
		public static extern IntPtr FindWindowEx (IntPtr hwndParent,  IntPtr hwndChildAfter, string strClass, string strWindow);

		[DllImport("User32")]
		public static extern IntPtr GetParent(IntPtr hwndForm);

		[DllImport("User32", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern IntPtr SendMessage(IntPtr hwnd, int msg, IntPtr wParam, [In, Out, MarshalAs(UnmanagedType.AsAny)] object lParam);

		[DllImport("User32", SetLastError=true)]
		public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32")]
		public static extern IntPtr GetTopWindow(IntPtr hWnd);

		[DllImport("user32")]
		public static extern IntPtr UpdateWindow(IntPtr hWnd);

		[DllImport("User32")]
		public static extern int GetWindowRect(IntPtr hwnd, ref Rectangle aRect);

		[DllImport("User32")]
		public static extern IntPtr GetFocus();

		[DllImport("User32", EntryPoint="GetClassName")]
		public static extern void GetClassName(IntPtr hwnd, StringBuilder s, int nMaxCount);

		[DllImport("Kernel32", EntryPoint="GetLastError")]
		public static extern int GetLastError();

		[DllImport("winmm")]
		public static extern bool PlaySound(string pszSound, string hFile, uint fdwSound);
		
		[DllImport("advapi32.dll")]
		public static extern Int64 RegNotifyChangeKeyValue(uint key, bool watchSubTree, uint notifyFilter, Int64 regEvent, bool async);

		[DllImport("advapi32.dll")]
		public static extern Int64 RegOpenKey(uint key, string subKey, ref uint resultSubKey);

		public const uint HKEY_CURRENT_USER = 0x80000001;

		public const uint REG_NOTIFY_CHANGE_LAST_SET = 4;

		[DllImport("user32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern int GetWindowText(IntPtr hWnd, StringBuilder s, int nMaxCount);

		[DllImport("User32.dll")]
		public static extern IntPtr GetDlgCtrlID(IntPtr hwnd);

		//Function to find the first url from the total internet cache
		[DllImport("wininet.dll")]
		public static extern IntPtr FindFirstUrlCacheEntry(ref string lpszUrlSearchPattern, object lpFirstCacheEntryInfo, long lpdwFirstCacheEntryInfoBufferSize);
		#endregion

		#region 'Variables'
		public static string myProductVersion = typeof(Globals).Assembly.GetName().Version.ToString();
		public const int PopUpSleepTime = 5;
		public const int MessageBoxSleepTime = 500;
		public static bool g_bReminder = false;
		// The install folder is the one the installer records; a build runs from its own folder.
		public static string PATH_BasePath = GetRegistryStr("Software\\RIPPopups\\Static", "LocalPath", Path.GetDirectoryName(typeof(Globals).Assembly.Location) + "\\");
		public static string PATH_SoundPath = PATH_BasePath + "Sound\\";

		public const string g_MsgBoxAppTitle = "RIP Pop-Ups";

		public static bool fCheckDOA = false;
		public static TimeSpan tsDOAPopUps;
		public static DateTime tdLastPopup;

		/// <summary>
		/// Main window; DisplaySettings reads its toolbar images and calls RefreshDisplay through
		/// this, so it must be set before that form opens.
		/// </summary>
		public static RIPPopUps.RIPPopUps g_MyRunningApp = null;
		public static bool fUninstall = false;

		#endregion

		#region General Functions
		/// <summary>
		/// Wraps GetClassName so a failed interop call is not thrown to the caller;
		/// GetWindowTextStub below does the same for GetWindowText.
		/// </summary>
		public static void GetClassNameStub(IntPtr hWnd, System.Text.StringBuilder s, int nMaxCount)
		{
			try
			{
				GetClassName(hWnd, s, nMaxCount);
			}
			catch
			{
				s = new StringBuilder("");
			}
		}
		public static void GetWindowTextStub(IntPtr hWnd, StringBuilder s, int nMaxCount)
		{
			try
			{
				GetWindowText(hWnd, s, nMaxCount);
			}
			catch
			{
				s = new StringBuilder("");
			}
		}
        [DllImport("kernel32.dll")]
        private static extern bool Beep(int freq, int dur);
		/// <summary>
		/// Sounds the speaker at 800 Hz for 200 ms through the kernel32 Beep import.
		/// </summary>
		public static void Beep()
		{
			Beep(800, 200);
		}
		public static void WriteMyEvent(string Source, string Message)
		{
		}
		/// <summary>
		/// Writes an Error entry to the event log under the given source; any failure is swallowed,
		/// so logging never throws to the caller.
		/// </summary>
		public static void WriteErrorEvent(string Source, string Message)
		{
			try
			{
				EventLog.WriteEntry(Source, Message, EventLogEntryType.Error);
			}
			catch
			{			
			}
		}
		/// <summary>
		/// Lowercases the string, then sums character codes at fixed positions into four groups
		/// (0,5,12; 1,6,11; 2,7,10; 3,9). It accepts only when all four sums equal the test
		/// constants. A string shorter than 13 characters throws on indexing and yields false. A
		/// match also calls SendRegMessage before returning true.
		/// </summary>
		public static bool RegVerify(string RegStr)
		{
			int lValue1 = 0;
			int lValue2 = 0;
			int lValue3 = 0;
			int lValue4 = 0;

			int lTest1 = 264;
			int lTest2 = 247;
			int lTest3 = 297;
			int lTest4 = 152;
			try
			{
				StringBuilder mystrTemp = new StringBuilder(RegStr.ToLower());
				lValue1 = mystrTemp[0] + mystrTemp[5] + mystrTemp[12];
				lValue2 = mystrTemp[1] + mystrTemp[6] + mystrTemp[11];
				lValue3 = mystrTemp[2] + mystrTemp[7] + mystrTemp[10];
				lValue4 = mystrTemp[3] + mystrTemp[9];
				if(lValue1 == lTest1 && lValue2 == lTest2 && lValue3 == lTest3 && lValue4 == lTest4)
				{
					SendRegMessage();
					return true;
				}
				return false;
			}
			catch
			{
				return false;
			}
		}
		private static void SendMessage()
		{
		}
		/// <summary>
		/// Runs SendMessage on a new thread so RegVerify returns without waiting; a failure to
		/// start the thread is ignored.
		/// </summary>
		private static void SendRegMessage()
		{
			try
			{
				Thread myThread;
				myThread = new Thread(new ThreadStart(SendMessage));
				myThread.Start();
			}
			catch(Exception)
			{
			}
		}
		/// <summary>
		/// Switches a group of browser settings as one step, driven by the QuickSet flag under
		/// Software\RIPPopups\Action, which reads as false and is stored as "False" when missing.
		/// With QuickSet on, each enabled toggle writes "no" and the class key is renamed to its
		/// _QuickRemove form. With it off, "yes" is written and the key is renamed back. Each
		/// Toggle* flag defaults to true. Errors are swallowed, so a failure partway leaves the
		/// earlier changes in place.
		/// </summary>
		public static void ApplyQuickSet()
		{
			string strFormat = "";
			string strOpposite = "";
			string strOn = "";
			bool boolSet = false;
			bool boolQuickSet = GetRegistryBool(@"Software\RIPPopups\Action", "QuickSet", false);
			if(boolQuickSet)
			{
				strFormat = @"CLSID\{D27CDB6E-AE6D-11cf-96B8-444553540000}";
				strOpposite = @"CLSID\{D27CDB6E-AE6D-11cf-96B8-444553540000_QuickRemove}";
				strOn = "no";
			}
			else
			{
				strFormat = @"CLSID\{D27CDB6E-AE6D-11cf-96B8-444553540000_QuickRemove}";
				strOpposite = @"CLSID\{D27CDB6E-AE6D-11cf-96B8-444553540000}";
				strOn = "yes";
			}
			try
			{
				if(Globals.GetRegistryBool(@"Software\RIPPopups\Static", "ToggleFlash", true))
				{
					// Renames the key by copying its whole tree to the other name and then
					// deleting the original. When the source name is absent nothing moves, so
					// repeated calls with the same flag leave the key alone.
					RegistryKey regFrom = Registry.ClassesRoot.OpenSubKey(strFormat);
					if(regFrom != null)
					{
						RegistryKey regTo = Registry.ClassesRoot.CreateSubKey(strOpposite);
						CopyRegKey(regFrom, regTo);
						regTo.Close();
						regFrom.Close();
						Registry.ClassesRoot.DeleteSubKeyTree(strFormat);
					}
					// Writes 3 when QuickSet is on and 0 when it is off; because the value is an
					// int, it is stored as a DWORD.
					if(strOn == "no")
					{
						Globals.SetRegistryValue(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3", "1001", 0x00000003);
					}
					else
					{
						Globals.SetRegistryValue(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\3", "1001", 0x00000000);
					}
					boolSet = true;
				}
				if(Globals.GetRegistryBool(@"Software\RIPPopups\Static", "ToggleAnimation", true))
				{
					Globals.SetRegistryValue(@"Software\Microsoft\Internet Explorer\Main", "Play_Animations", strOn);
					boolSet = true;
				}
				if(Globals.GetRegistryBool(@"Software\RIPPopups\Static", "ToggleSounds", true))
				{
					Globals.SetRegistryValue(@"Software\Microsoft\Internet Explorer\Main", "Play_Background_Sounds", strOn);
					boolSet = true;
				}
				if(Globals.GetRegistryBool(@"Software\RIPPopups\Static", "ToggleVideos", true))
				{
					Globals.SetRegistryValue(@"Software\Microsoft\Internet Explorer\Main", "Display Inline Videos", strOn);
					boolSet = true;
				}
				if(boolSet)
				{
					// Called only for its side effect: when QuickSetRefresh is missing, it is
					// stored as "True".
					Globals.GetRegistryBool(@"Software\RIPPopups\Static", "QuickSetRefresh", true);
				}
			}
			catch
			{}
  		}
		#endregion

		#region File Functions
		/// <summary>
		/// Copies depth first: each subkey is created under regTo and filled recursively before the
		/// values at the current level are copied. Values already in regTo with the same name are
		/// overwritten. Subkey handles are closed after each recursion, while the caller closes the
		/// top pair.
		/// </summary>
		private static void CopyRegKey(RegistryKey regFrom, RegistryKey regTo)
		{
			string[] subKeys = regFrom.GetSubKeyNames();
			string[] subValues = regFrom.GetValueNames();
			foreach(string strName in subKeys)
			{
				RegistryKey subFrom = regFrom.OpenSubKey(strName);
				RegistryKey subTo = regTo.CreateSubKey(strName);
				CopyRegKey(subFrom, subTo);
				subTo.Close();
				subFrom.Close();
			}
			foreach(string valueName in subValues)
			{
				regTo.SetValue(valueName, regFrom.GetValue(valueName));
			}
		}		

		/// <summary>
		/// Starts iexplore with the URL as its argument; if the process cannot be started, a
		/// message box names the URL instead of throwing.
		/// </summary>
		public static void LaunchIE(string strURL)
		{
			try
			{
				Process.Start("iexplore", strURL);
			}
			catch
			{
				MessageBox.Show("Could not navigate to " + strURL, "RIP Pop-ups");
			}
		}
		/// <summary>
		/// Path of the registration file in the system folder, or in PATH_BasePath when the system
		/// folder does not exist.
		/// </summary>
		private static string HiddenFileName()
		{
			string strPath = Environment.GetFolderPath(Environment.SpecialFolder.System);
			if(!Directory.Exists(strPath))
			{
				strPath = Globals.PATH_BasePath;
			}
			string myStr = strPath + @"\mcp82.dll";
			return myStr;
		}
		/// <summary>
		/// Always replaces XmlLoadValues with a new manager. Returns false only when the file does
		/// not exist, and then loads an empty root element instead. A file that fails to decrypt
		/// still returns true, with "" passed to LoadXmlStr. Burn is called on the cipher on both
		/// the success and the failure path.
		/// </summary>
		private static bool LoadRegFile(ref XmlMgr.XmlMgr XmlLoadValues)
		{
			string strXml = "";
			string txtstrXml = "";
			XmlLoadValues = new XmlMgr.XmlMgr();
			string strRegFile = HiddenFileName();
			if(File.Exists(strRegFile))
			{
				StreamReader srLoadFile = new StreamReader(strRegFile,System.Text.Encoding.ASCII);
				txtstrXml = srLoadFile.ReadToEnd();
				srLoadFile.Close();

				Blowfish_NET.BlowfishSimple myCrypto = new BlowfishSimple(RegisterValues.strEncryptKey);
				try
				{
					strXml = myCrypto.Decrypt(txtstrXml);
					myCrypto.Burn();
				}
				catch
				{
					myCrypto.Burn();
					strXml = "";
				}
				XmlLoadValues.LoadXmlStr(strXml);
			}
			else
			{
				XmlLoadValues.LoadXmlStr("<LanbeLor></LanbeLor>");
				return false;
			}
			return true;
		}
		/// <summary>
		/// Loads registration state, passing each current static value as the fallback to
		/// GetXmlValue. When no file exists, one is written first from the current defaults. For an
		/// unregistered, non-free copy, the first run on a new calendar day increments nTotalUsage,
		/// sets g_bReminder and saves. For example, a count of 29 on a new day becomes 30 and sets
		/// fExpired. A later run on the same day sets bContinue and leaves the count unchanged.
		/// </summary>
		public static void CheckRegAndExpTime()
		{
			XmlMgr.XmlMgr XmlLoadValues = null;
			if(!LoadRegFile(ref XmlLoadValues))
			{
				SetCheckRegAndExpTime();
			}
			RegisterValues.fRegistered = XmlLoadValues.GetXmlValue(RegisterValues.strRegLocation, RegisterValues.fRegistered);
			RegisterValues.fExpired = XmlLoadValues.GetXmlValue(RegisterValues.strExpLocation, RegisterValues.fExpired);
			RegisterValues.LastLoaded = XmlLoadValues.GetXmlValue(RegisterValues.strInstalledLocation, RegisterValues.LastLoaded);
			RegisterValues.nTotalUsage = XmlLoadValues.GetXmlValue(RegisterValues.strUsageLocation, RegisterValues.nTotalUsage);
			RegisterValues.bFreeVersion = XmlLoadValues.GetXmlValue(RegisterValues.strFreeVersion, RegisterValues.bFreeVersion);
			if(!RegisterValues.fRegistered && !RegisterValues.bFreeVersion)
			{
				Globals.g_bReminder = false;
				// Compares year, month and day separately, so any time on the same date counts as
				// the same day.
				if(DateTime.Now.Year != RegisterValues.LastLoaded.Year || DateTime.Now.Month != RegisterValues.LastLoaded.Month || DateTime.Now.Day != RegisterValues.LastLoaded.Day)
				{
					RegisterValues.nTotalUsage++;
					RegisterValues.LastLoaded = DateTime.Now;
					if(RegisterValues.nTotalUsage >= 30)
					{
						RegisterValues.fExpired = true;
					}
					Globals.g_bReminder = true;
					SetCheckRegAndExpTime();
				}
				else
				{
					RegisterValues.bContinue = true;
				}
			}
			// Replaces the decrypted contents held in memory once the values have been copied out.
			XmlLoadValues.LoadXmlStr("<Empty></Empty>");
		}
		/// <summary>
		/// Reloads the existing file so that XML nodes not set here are kept, then overwrites the
		/// six tracked values, including the product version. It encrypts the whole document and
		/// overwrites the file as ASCII. No exception is caught here, so a failed read, encryption
		/// or write reaches the caller.
		/// </summary>
		public static void SetCheckRegAndExpTime()
		{
			string strXml = "";
			XmlMgr.XmlMgr XmlLoadValues = null;
			string strRegFile = Globals.HiddenFileName();
			LoadRegFile(ref XmlLoadValues);
			XmlLoadValues.SetXmlValue(RegisterValues.strRegLocation, RegisterValues.fRegistered.ToString());
			XmlLoadValues.SetXmlValue(RegisterValues.strExpLocation, RegisterValues.fExpired.ToString());
			XmlLoadValues.SetXmlValue(RegisterValues.strFreeVersion, RegisterValues.bFreeVersion.ToString());
			XmlLoadValues.SetXmlValue(RegisterValues.strInstalledLocation, RegisterValues.LastLoaded.ToString("MM/dd/yyyy"));
			XmlLoadValues.SetXmlValue(RegisterValues.strUsageLocation, RegisterValues.nTotalUsage.ToString());
			XmlLoadValues.SetXmlValue(RegisterValues.strVerLocation, Globals.myProductVersion);
			Blowfish_NET.BlowfishSimple myCrypto = new BlowfishSimple(RegisterValues.strEncryptKey);
			strXml = myCrypto.Encrypt(XmlLoadValues.strContents);
			StreamWriter sw = new StreamWriter(strRegFile, false, System.Text.Encoding.ASCII);
			sw.WriteLine(strXml);
			sw.Close();
			XmlLoadValues.LoadXmlStr("<Empty></Empty>");
		}
		/// <summary>
		/// Stops any sound already playing by passing a null sound, then starts the file
		/// asynchronously. Returns true when the file exists, not when playback starts.
		/// </summary>
		public static bool PlayMySound(string strSoundFile)
		{
			if(File.Exists(strSoundFile))
			{
				Globals.PlaySound(null, null, Globals.SND_ASYNC);
				Globals.PlaySound(strSoundFile, null, Globals.SND_FILENAME | Globals.SND_ASYNC);
				return true;
			}
			return false;
		}
		#endregion
		
		#region RegistryFunctions
		/// <summary>
		/// Creates the key under HKEY_CURRENT_USER when needed; the stored kind follows the
		/// object's type, and every error is ignored.
		/// </summary>
		public static void SetRegistryValue(string Key, string Name, object Value)
		{
			try
			{
				using(RegistryKey key = Registry.CurrentUser.CreateSubKey(Key))
				{
					if(key != null)
						key.SetValue(Name, Value);
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Opens the key with CreateSubKey, so a missing key is created empty. A missing value
		/// throws, and that error is ignored along with every other.
		/// </summary>
		public static void DeleteRegistryValue(string Key, string Name)
		{
			try
			{
				using(RegistryKey key = Registry.CurrentUser.CreateSubKey(Key))
				{
					if(key != null)
						key.DeleteValue(Name, true);
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Opens the key under HKEY_LOCAL_MACHINE for writing; a missing key or value, or a lack of
		/// access, ends silently.
		/// </summary>
		public static void DeleteLocalMachineRegistryValue(string Key, string Name)
		{
			try
			{
				using(RegistryKey key = Registry.LocalMachine.OpenSubKey(Key, true))
				{
					if(key != null)
						key.DeleteValue(Name, true);
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Deletes the key and all its subkeys under HKEY_CURRENT_USER; a missing key or any other
		/// error is ignored.
		/// </summary>
		public static void DeleteSubKey(string Key)
		{
			try
			{
				Registry.CurrentUser.DeleteSubKeyTree(Key);
			}
			catch
			{
			}
		}
		/// <summary>
		/// Reads the value with its default written as "True" or "False", then parses it. Anything
		/// that does not parse as a boolean gives false.
		/// </summary>
		public static bool GetRegistryBool(string szKey, string szName, bool fDefault)
		{
			return BooleanParser(Common.Parser.GoodString(GetRegistryValue(szKey, szName, fDefault.ToString())));
		}
		/// <summary>
		/// Returns the stored object as it is. When the key or value is missing, it writes
		/// szDefault there and returns it, so a first read creates the setting. If opening the key
		/// throws, szDefault is returned without being stored.
		/// </summary>
		public static object GetRegistryValue(string szKey, string szName, object szDefault)
		{
			try
			{
				object szReturn;
				using(RegistryKey key = Registry.CurrentUser.OpenSubKey(szKey))
				{
					if(key != null)
					{
						if (null != (szReturn = key.GetValue(szName)))
						{
							return szReturn;
						}
					}
				}
				SetRegistryValue(szKey, szName, szDefault);
			}
			catch
			{}
			return szDefault;
		}
		public static string GetRegistryStr(string szKey, string szName, string szDefault)
		{
			// A stored value that is not a string reads as "".
			return Common.Parser.GoodString(GetRegistryValue(szKey, szName, szDefault));
		}
		/// <summary>
		/// Returns the key's value names, or null when the key is missing or cannot be read.
		/// </summary>
		public static string[] GetAllRegistryValues(string Key)
		{
			try
			{
				string [] strRetVal;
				using(RegistryKey key = Registry.CurrentUser.OpenSubKey(Key))
				{
					if(key != null)
					{
						strRetVal = key.GetValueNames();
						return strRetVal;
					}
				}
			}
			catch
			{}
			return null;
		}
		/// <summary>
		/// Because the default passed on is an int, a missing value is stored as a DWORD. A stored
		/// value of any other type, such as a string, yields nDefault.
		/// </summary>
		public static int GetRegistryDWord(string szKey, string szName, int nDefault)
		{
			object myReturn;
			myReturn = GetRegistryValue(szKey, szName, nDefault);
			if(myReturn.GetType().ToString()=="System.Int32")
			{
				return (int)myReturn;
			}
			else
			{
				return nDefault;
			}
		}
		/// <summary>
		/// With a null Name, only the existence of the key is checked. Unlike the other readers,
		/// this neither catches exceptions nor writes defaults.
		/// </summary>
		public static bool RegistryValueExist(string Key, string Name)
		{
			using(RegistryKey key = Registry.CurrentUser.OpenSubKey(Key))
			{
				if(key == null)
				{
					return false;
				}
				if(Name != null)
				{
					object val = key.GetValue(Name);
					if(val == null)
					{
						return false;
					}
				}
				return true;
			}
		}
		/// <summary>
		/// Walks from the last item to the first, so removing an item never shifts one not yet
		/// visited. The text of each removed item is the value name deleted under strRegKey.
		/// </summary>
		public static void RemoveListViewElm(System.Windows.Forms.ListView myListView, string strRegKey, bool fDeleteAll)
		{
			for(int i = (myListView.Items.Count - 1); i >= 0; i--)
			{
				if(fDeleteAll || myListView.Items[i].Selected)
				{
					DeleteRegistryValue(strRegKey, myListView.Items[i].Text);
					myListView.Items[i].Remove();
				}
			}
		}
		#endregion
		
		#region Type Conversions
		/// <summary>
		/// A non-string argument fails the cast and gives false. Boolean.Parse ignores case, so
		/// "TRUE" and "true" both give true.
		/// </summary>
		public static bool BooleanParser(object objBoolean)
		{
			//Try to parse, if failture then return false
			try
			{
				return System.Boolean.Parse((string)objBoolean);
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// Null, a non-string value or non-numeric text all give 0.
		/// </summary>
		public static int Int32Parser(object objInterger)
		{
			//Try to parse, if failture then return 0
			try
			{
				if(objInterger!=null)
				{
					return System.Int32.Parse((string)objInterger);
				}
			}
			catch
			{
			}
			return 0;
		}
		public static Color ColorParser(int rgbColor, int rgbDefault)
		{
			try
			{
				return Color.FromArgb(rgbColor);
			}
			catch
			{}
			return Color.FromArgb(rgbDefault);
		}
		#endregion

		#region Utility
		public static string ExtractDomain(string Url)
		{
			string strTemp = Url.ToLower();
			strTemp = Globals.GetBetween(0, strTemp, "http://", null);
			strTemp = Globals.GetBetween(0, strTemp, "https://", null);
			if(strTemp.StartsWith("www."))
			{
				strTemp = Globals.GetBetween(0, strTemp, "www.", null);
			}
			strTemp = Globals.GetBetween(0, strTemp, null, "/");
			if(strTemp.Length == 0 || strTemp.ToLower() == "file:")
			{
				strTemp = "(Local)";
			}
			return strTemp;
		}

		/// <summary>
		/// Returns the text after FirstStr and before the next EndStr found after it. A null
		/// FirstStr means the start of the string, and StartIndex is then not used; a null EndStr
		/// means the end. If either marker is not found, SearchStr comes back unchanged. For
		/// example, (0, "a=b;c", "=", ";") gives start 2, end 3 and returns "b".
		/// </summary>
		public static string GetBetween(int StartIndex, string SearchStr, string FirstStr, string EndStr)
		{
			int nStartIndex = 0;
			int nEndIndex = 0;
			if(FirstStr == null)
			{
				nStartIndex = 0;
			}
			else
			{
				nStartIndex = SearchStr.IndexOf(FirstStr, StartIndex);
				if(nStartIndex < 0)
				{
					return SearchStr;
				}
				nStartIndex += FirstStr.Length;
			}
			if(EndStr == null)
			{
				nEndIndex = SearchStr.Length;
			}
			else
			{
				nEndIndex = SearchStr.IndexOf(EndStr, nStartIndex);
				if(nEndIndex < 0)
				{
					return SearchStr;
				}
			}
			return SearchStr.Substring(nStartIndex, nEndIndex - nStartIndex);
		}
		#endregion

		#region Cache Structs
		public struct FILETIME
		{
			public long dwLowDateTime;
			public long dwHighDateTime;
		}
		public struct INTERNET_CACHE_ENTRY_INFO
		{
			public long dwStructSize;
			public long lpszSourceUrlName;
			public long lpszLocalFileName;
			public long CacheEntryType;
			public long dwUseCount;
			public long dwHitRate;
			public long dwSizeLow;
			public long dwSizeHigh;
			public FILETIME LastModifiedTime;
			public FILETIME ExpireTime;
			public FILETIME LastAccessTime;
			public FILETIME LastSyncTime;
			public long lpHeaderInfo;
			public long dwHeaderInfoSize;
			public long lpszFileExtension;
			public long dwExemptDelta;
		}
		#endregion
	}
	#endregion
}
