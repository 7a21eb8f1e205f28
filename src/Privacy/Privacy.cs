/*
 * Clears browser and shell privacy traces and keeps counts of what is left for display. Registry
 * lists (typed URLs, run history, media and recent-document lists) and the temp folders are
 * cleared directly. History, image cache, cookies and the recycle bin are handed to a helper
 * executable through a keyword command line and the shared text file Cks.txt. CalcTotalItems has
 * the helper dump entries to that file and CountCookieFile tallies them into the static
 * CookieTreeViewTotals fields, from which CalcUnDeleted records what survived. Each category is
 * switched by a bool under the Static settings key, read on every call rather than cached.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace Privacy
{
    public class Privacy
    {
        /// <summary>
        /// Static counters shared by every caller in the process. The plain totals are refreshed by
        /// CalcTotalItems and zeroed as DeleteSelected clears a registry list; the NotDeleted ones
        /// are set only by CalcUnDeleted.
        /// </summary>
        public struct CookieTreeViewTotals
        {
            public static int BrowserHistory = 0;
            public static int BrowserHistoryNotDeleted = 0;
            public static int ImageCache = 0;
            public static int ImageCacheNotDeleted = 0;
            public static int Cookies = 0;
            public static int CookiesNotDeleted = 0;
            public static int TypeUrls = 0;
            public static int RunHistory = 0;
            public static int RecentDocuments = 0;
            public static int MediaPlayer = 0;
        }

        /// <summary>
        /// Built by UpdateAboutToDelete: the long form starts with a prompt, puts each item on a
        /// new line and is capped at 75 characters, while the short form ends each item with a
        /// newline. Both are replaced by "Nothing" texts when no category is on.
        /// </summary>
        public static string m_strAboutToDelete;
        public static string m_strAboutToDeleteShort;
        public static string m_szArguments;

        [DllImport("shell32.dll")]
        public static extern
        int SHFileOperation(ref SHFILEOPSTRUCT FileOp);

        [DllImport("shell32.dll")]
        public static extern void SHAddToRecentDocs(
                          uint uFlags,
                          string pv);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public class SHFILEOPSTRUCT
        {
            public IntPtr hwnd;
            [MarshalAs(UnmanagedType.U4)]
            public int wFunc;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pFrom;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pTo;
            public short fFlags;
            [MarshalAs(UnmanagedType.Bool)]
            public bool fAborted;
            public IntPtr hNameMaps;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string sProgress;
        }

        [DllImport("Kernel32.dll")]
        public static extern bool SetSystemTime(ref SystemTime sysTime);

        [DllImport("Kernel32.dll")]
        public static extern void GetSystemTime(ref SystemTime sysTime);

        [StructLayout(LayoutKind.Sequential)]
        public struct SystemTime
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMiliseconds;
        }
        public Privacy()
        {
        }

        /// <summary>
        /// Tallies the lines of Cks.txt into three buckets by the text before the first colon: a
        /// "Visited" prefix counts as history, "Cookie" as a cookie, and anything else, including
        /// lines with no prefix, as image cache. The three totals are zeroed first, so a missing or
        /// unreadable file leaves them at zero, or at a partial count if reading fails midway.
        /// </summary>
        private static void CountCookieFile()
        {
            StreamReader MyReader = null;
            string szBuffer;
            string szURL;

            CookieTreeViewTotals.BrowserHistory = 0;
            CookieTreeViewTotals.Cookies = 0;
            CookieTreeViewTotals.ImageCache = 0;

            try
            {


                MyReader = File.OpenText(Globals.Globals.PATH_BasePath + "Cks.txt");
                MyReader.BaseStream.Seek(0, SeekOrigin.Begin);
                while ((szBuffer = MyReader.ReadLine()) != null)
                {

                    szURL = Globals.Globals.GetBetween(0, szBuffer, null, ":");
                    if (szURL.Length > 0)
                    {
                        if (szURL != "http" && szURL != "https")
                        {
                            szBuffer = Globals.Globals.GetBetween(0, szBuffer, ":", null);
                        }
                        else
                        {
                            szURL = String.Empty;
                        }
                    }

                    switch (szURL)
                    {
                        case "Visited":
                            CookieTreeViewTotals.BrowserHistory++;
                            break;
                        case "Cookie":
                            CookieTreeViewTotals.Cookies++;
                            break;
                        default:
                            CookieTreeViewTotals.ImageCache++;
                            break;
                    }

                }
            }
            catch
            {
            }
            finally
            {
                // Closing in finally releases the file even when reading throws, so the helper can
                // delete or rewrite Cks.txt on its next run.
                if (MyReader != null)
                {
                    MyReader.Close();
                }

            }
        }

        /// <summary>
        /// Re-counts Cks.txt as it stands and, for each category selected for deletion, takes
        /// whatever is still listed as not deleted, storing the figure both in the totals and under
        /// a value named with a "Nope" suffix in the Static key. Unselected categories keep their
        /// earlier NotDeleted figures. This method does not start the helper, so the counts are
        /// only as current as the file.
        /// </summary>
        public static void CalcUnDeleted()
        {
            CountCookieFile();
            if (Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Static", "BrowserHistory", false))
            {
                CookieTreeViewTotals.BrowserHistoryNotDeleted = CookieTreeViewTotals.BrowserHistory;
                Globals.Globals.SetRegistryValue(@"Software\RIPPopups\Static", "BrowserHistoryNope", CookieTreeViewTotals.BrowserHistoryNotDeleted);
            }
            if (Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Static", "ImageCache", false))
            {
                CookieTreeViewTotals.ImageCacheNotDeleted = CookieTreeViewTotals.ImageCache;
                Globals.Globals.SetRegistryValue(@"Software\RIPPopups\Static", "ImageCacheNope", CookieTreeViewTotals.ImageCacheNotDeleted);
            }
            if (Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Static", "Cookies", false))
            {
                CookieTreeViewTotals.CookiesNotDeleted = CookieTreeViewTotals.Cookies;
                Globals.Globals.SetRegistryValue(@"Software\RIPPopups\Static", "CookiesNope", CookieTreeViewTotals.CookiesNotDeleted);

            }
        }



        /// <summary>
        /// Asks for confirmation first when the Warn setting is on, its default; a declined dialog
        /// returns false with nothing deleted. obj is matched by its full type name, and only the
        /// options form is repainted after the modal dialog closes. obj must not be null, because
        /// GetType is called on it.
        /// </summary>
        public static bool DeletePrivacyInfo(Object obj)
        {
            if (Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Static", "Warn", true))
            {
                RIPPopUps.CheckBeforefrm CkFrm = new RIPPopUps.CheckBeforefrm();
                CkFrm.ShowDialog();
                CkFrm.Dispose();
                if (obj.GetType().ToString() == "RIPPopUpsOptions.RIPOptions")
                {
                    ((Form)obj).Refresh();
                }

                if (CkFrm.m_fContinue == false)
                {
                    return (false);
                }
                CkFrm = null;
            }

            return DeleteSelected();
        }
        /// <summary>
        /// Clears each selected category and returns false only if an exception escapes, for
        /// example from creating Cks.txt. Per-entry errors in the temp cleanup are swallowed and do
        /// not count as failure. Registry lists are removed at once, while browser data is left to
        /// the helper, which is started without waiting, so this returns before that work is done.
        /// </summary>
        public static bool DeleteSelected()
        {
            bool fSucceed=true;

            string szCookiesTextfile = Globals.Globals.PATH_BasePath + "Cks.txt";
            string szCommandLine;
            // The helper's verb and file path always lead the command, and each selected category
            // appends one keyword. With history and images on, the line reads: DeleteAllCookies
            // "<base>Cks.txt" BrowserHistory Images.
            string szFirstLine = "DeleteAllCookies \"" + szCookiesTextfile + "\"";



            szCommandLine = szFirstLine;
           try
            {

                if (Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Static", "RunHistory", true))
                {
                    Globals.Globals.DeleteSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\RunMRU");
                    CookieTreeViewTotals.RunHistory = 0;
                }

                if (Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Static", "TypeUrls", true))
                {
                    Globals.Globals.DeleteSubKey(@"Software\Microsoft\Internet Explorer\TypedURLs");
                    CookieTreeViewTotals.TypeUrls = 0;
                }

                if (Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Static", "MediaPlayer", false))
                {
                    Globals.Globals.DeleteSubKey(@"Software\Microsoft\MediaPlayer\Player\RecentFileList");
                    CookieTreeViewTotals.MediaPlayer = 0;
                }

                if (Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Static", "UserTempFolder", true))
                {
                    string strPath = System.IO.Path.GetTempPath();
                    string path2;
                    // Derives the browser cache folder as a sibling of the temp folder: the
                    // trailing backslash is dropped, the last segment is cut off and the cache
                    // subpath is appended. Example: "C:\A\B\Temp\" becomes "C:\A\B\Temp", is cut
                    // at its last backslash to "C:\A\B", and gives "C:\A\B\Temporary Internet
                    // Files\Content.IE5".
                    path2 = strPath.Substring(0,strPath.Substring(0,strPath.Length-1).LastIndexOf("\\"))+"\\Temporary Internet Files\\Content.IE5";



                    // Each folder is tried on its own, so a failure on the first still lets the
                    // second run. The temp folder itself stays: its files and folders are deleted
                    // one by one, so one in use doesn't keep the rest.
                    try
                    {
                        if (System.IO.Directory.Exists(strPath))
                        {
                            foreach (string strEntry in System.IO.Directory.GetFileSystemEntries(strPath))
                            {
                                try
                                {
                                    if (System.IO.Directory.Exists(strEntry))
                                        System.IO.Directory.Delete(strEntry, true);
                                    else
                                        System.IO.File.Delete(strEntry);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    catch
                    {

                    }
                    try
                    {

                        if (System.IO.Directory.Exists(path2))
                        {
                            // The cache folder goes in one recursive delete that removes the
                            // folder itself with its contents; an error there abandons whatever
                            // remains of it.
                            System.IO.Directory.Delete(path2, true);
                        }
                    }
                    catch
                    {
                    }

                }

                if (Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Static", "RecentDocuments", false))
                {
                    Globals.Globals.DeleteSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\RecentDocs");
                    // With a null path this call clears the shell's recent-documents list, which
                    // goes along with the registry key deleted just above.
                    SHAddToRecentDocs(2, null);
                    CookieTreeViewTotals.RecentDocuments = 0;
                }

                if (Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Static", "RecycleBin", false))
                {
                    szCommandLine += " RecycleBin";
                }

                if (Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Static", "BrowserHistory", true))
                {
                    szCommandLine += " BrowserHistory";
                }

                if (Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Static", "ImageCache", true))
                {
                    szCommandLine += " Images";
                }

                if (Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Static", "Cookies", false))
                {
                    szCommandLine += " Cookies";
                }


                // Only non-free builds keep allowed cookies. The site list is written to Cks.txt
                // one entry per line, and DontDeleteCookies is added, which tells the helper to
                // spare them and stops StartProcess from deleting this file. If the Sites key
                // yields null, nothing is written and no keyword is added.
                if (!Globals.RegisterValues.bFreeVersion)
                {
                    String[] szCookSame = Globals.Globals.GetAllRegistryValues(@"Software\RIPPopups\Sites\AllowedCookies");
                    if (szCookSame != null)
                    {
                        StreamWriter MyWriter = File.CreateText(szCookiesTextfile);
                        foreach (String szURL in szCookSame)
                        {
                            MyWriter.WriteLine(szURL);
                        }
                        szCommandLine += " DontDeleteCookies";
                        MyWriter.Close();
                    }
                }

                // Unless at least one keyword, DontDeleteCookies included, was appended, the
                // helper is not started at all.
                if (szCommandLine != szFirstLine)
                {
                    StartProcess(szCommandLine, false);
                }
            }
            catch (Exception)
            {
                fSucceed = false;
            }
            return fSucceed;
        }
        /// <summary>
        /// Runs CksExt.exe from the base path, hidden, with the given arguments; if the file is
        /// absent nothing runs and no error is raised. Before launching, Cks.txt is deleted unless
        /// the arguments carry DontDeleteCookies, so a listing run starts from no file and a failed
        /// helper leaves zero counts rather than stale ones. With fWait the call blocks for up to
        /// 240000 ms, four minutes. Close only frees the handle and does not stop a helper still
        /// running.
        /// </summary>
        private static void StartProcess(string strArguments, bool fWait)
        {

            Process p = new Process();


            //prevent an error for those that don't have it 

            ProcessStartInfo psiOpt;
            if (strArguments.IndexOf("DontDeleteCookies") < 0)
            {
                try
                {
                    File.Delete(Globals.Globals.PATH_BasePath + "Cks.txt");
                }
                catch
                {
                }
            }
            if (File.Exists(Globals.Globals.PATH_BasePath + "CksExt.exe"))
            {

                psiOpt = new ProcessStartInfo(Globals.Globals.PATH_BasePath + "CksExt.exe");
                psiOpt.CreateNoWindow = true;
                psiOpt.WindowStyle = ProcessWindowStyle.Hidden;
                psiOpt.UseShellExecute = true;



                psiOpt.Arguments = strArguments;

                p.StartInfo = psiOpt;
                p.Start();


                if (fWait)
                {
                    p.WaitForExit(240000);
                }
                p.Close();

            }   // parameter is full path and executable name
        }

        /// <summary>
        /// What may be deleted is stored in the registry usually in @"Software\RIPPopups\Static",  Warn  and  Setup. 
        ///  This procedure outputs a string to use for the MouseOver help
        /// and the checkbeforedelete form.
        /// It also tries to do one of its own formatting.   I figure it would better than all the linked lists
        /// used by the C++ snippets around. It will be easier to use.
        /// 
        /// </summary>
        public static void UpdateAboutToDelete()
        {
            // fTest records whether any category is on. The order of the checks below fixes the
            // order in which items are listed.
            bool fTest = false;
            m_strAboutToDelete = "Click to DELETE: ";
            m_strAboutToDeleteShort = "";

            // The defaults here are those DeleteSelected uses, so what is listed is what is deleted.
            if (Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Static", "BrowserHistory", true))
            {
                m_strAboutToDelete += "\n  *Browser History";
                m_strAboutToDeleteShort += "  *Browser History\n";
                fTest = true;
            }

            if (Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Static", "ImageCache", true))
            {
                m_strAboutToDelete += "\n  *Image Cache";
                m_strAboutToDeleteShort += "  *Image Cache\n";
                fTest = true;
            }

            if (Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Static", "Cookies", false))
            {
                m_strAboutToDelete += "\n  *Cookies";
                m_strAboutToDeleteShort += "  *Cookies\n";
                fTest = true;
            }

            if (Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Static", "TypeUrls", true))
            {
                m_strAboutToDelete += "\n  *Typed Urls";
                m_strAboutToDeleteShort += "  *Typed Urls\n";
                fTest = true;
            }

            if (Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Static", "RunHistory", true))
            {
                m_strAboutToDelete += "\n  *Run History";
                m_strAboutToDeleteShort += "  *Run History\n";
                fTest = true;
            }

            if (Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Static", "RecentDocuments", false))
            {
                m_strAboutToDelete += "\n  *Recently Viewed Documents";
                m_strAboutToDeleteShort += "  *Recently Viewed Documents\n";
                fTest = true;
            }

            if (Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Static", "RecycleBin", false))
            {
                m_strAboutToDelete += "\n  *Recycle Bin";
                m_strAboutToDeleteShort += "  *Recycle Bin\n";
                fTest = true;
            }

            if (Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Static", "MediaPlayer", false))
            {
                m_strAboutToDelete += "\n  *Windows Media History";
                m_strAboutToDeleteShort += "  *Windows Media History\n";
                fTest = true;
            }

            if (Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Static", "UserTempFolder", true))
            {
                m_strAboutToDelete += "\n  *User Temp Folder";
                m_strAboutToDeleteShort += "  *User Temp Folder\n";
                fTest = true;
            }

            if (!fTest)
            {
                m_strAboutToDelete = "Nothing";
                m_strAboutToDeleteShort = "Nothing is selected to be deleted.";
            }
            else
            {
                // The long text is cut to 75 characters and then back to the start of the last
                // item it reaches, ending in "*...". With the default selection (history, image
                // cache, typed URLs, run history, temp folder) it is 100 characters, and index 75
                // falls inside the run-history item, whose "*" sits at index 68, so the text ends
                // "*Typed Urls\n  *...". The first item's "*" is always at index 20, so
                // LastIndexOf always finds one.
                if (m_strAboutToDelete.Length > 75)
                {
                    m_strAboutToDelete = m_strAboutToDelete.Substring(0, 75);
                    m_strAboutToDelete = m_strAboutToDelete.Substring(0, m_strAboutToDelete.LastIndexOf("*")) + "*...";
                }
            }
        }
        private void DeleteList(string szKey)
        {

            try
            {
                Globals.Globals.DeleteSubKey(szKey);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Refreshes every total. The helper is run with OutputCookies and waited on, so Cks.txt is
        /// rewritten before CountCookieFile reads it, and then the four registry lists are counted
        /// by their value names. Run history and recent documents have one value subtracted,
        /// floored at zero, so a key holding a single value counts as empty. The result is always
        /// true; failures show up only as zero counts.
        /// </summary>
        public static bool CalcTotalItems()
        {

            bool fSucceed=true;
            
            StartProcess("OutputCookies \"" + Globals.Globals.PATH_BasePath + "Cks.txt\"",true);
            CountCookieFile();

            CookieTreeViewTotals.TypeUrls = CountList(@"Software\Microsoft\Internet Explorer\TypedURLs");
            CookieTreeViewTotals.RunHistory = Math.Max(CountList(@"Software\Microsoft\Windows\CurrentVersion\Explorer\RunMRU") - 1, 0);
            CookieTreeViewTotals.MediaPlayer = CountList(@"Software\Microsoft\MediaPlayer\Player\RecentFileList");
            CookieTreeViewTotals.RecentDocuments = Math.Max(CountList(@"Software\Microsoft\Windows\CurrentVersion\Explorer\RecentDocs") - 1, 0);



            return fSucceed;
        }

        /// <summary>
        /// Counts the value names of a key under the current user; a missing key or any registry
        /// error gives 0. Example: a TypedURLs key holding url1, url2 and url3 gives 3.
        /// </summary>
        private static int CountList(string szKey)
        {
            int iTot = 0;
            try
            {
                RegistryKey regkey = Registry.CurrentUser.OpenSubKey(szKey);
                if (regkey != null)
                {
                    //how many runs were done- how many agreed to be dug up
                    string[] vkey = regkey.GetValueNames();
                    iTot = vkey.Length;
                    regkey.Close();
                }

            }
            catch
            {
            }

            return iTot;
        }
    }
}
