/*
 * Decides whether a popup may open by watching the user's own input through keyboard and mouse
 * hooks. SetHook records the browser window and subscribes MyKeyboardProc and MyMouseProc. A left
 * click that stays within 4 pixels in the browser or a direct child of it, or a key press enabled
 * under Action\Settings, raises a static override flag and starts a clock. PopUpsOverRide reports
 * that flag and, on each read, drops it once more time than allowed has passed since the last
 * input. The flags and the clock are static and shared by every instance, while the browser handle
 * belongs to each one.
 */
using System;
using System.Drawing;
using System.Collections;                   //used for list
using System.Runtime.InteropServices;       //used for reflection of data
using System.Windows.Forms;                 //Context menu strip
using System.Diagnostics;                   //necessary for process communication
using System.Resources;

using BandObjectLib;                       //this is the Toolbar namespace from the .reg file 
using SHDocVw;

using Microsoft.Win32;      //Microsoft Registry class library 
using System.Globalization; //culture info

using Globals;



namespace RIPPopUps
{
    /// <summary>
    /// Handles Popup
    /// </summary>
    public class HandleHooks
    {
        /// <summary>
        /// Various mouse events
        /// </summary>
        public enum MouseProperties
        {
            LDown = 0x0201,
            LUp = 0x0202,
            RDown = 0x0204,
            RUp = 0x0205,
            Hover = 0x0200,
            Wheel = 0x020A,
            Side = 0x020B
        }

        /// <summary>
        /// Because these are static, input seen by any instance's hooks opens or closes the window
        /// for all of them. The three spans all take Globals.PopUpSleepTime once, when the static
        /// fields are initialized, so a later change to that value is not picked up.
        /// </summary>
        static bool m_fKeyOverRide = false;
        static bool m_fMouseOverRide = false;
        static Point m_LastMouseLocation;
        static DateTime m_dtLastMouseDown;
        static TimeSpan m_tsPopUpsDown = TimeSpan.FromSeconds(Globals.Globals.PopUpSleepTime);
        static TimeSpan m_tsPopUpsUp = TimeSpan.FromSeconds(Globals.Globals.PopUpSleepTime);
        static TimeSpan m_tsPopUpsKeys = TimeSpan.FromSeconds(Globals.Globals.PopUpSleepTime);
        static TimeSpan m_tsPopUpsTimeSpan;
        IntPtr m_BrowserHwnd;

        Win32.Win32Hook m_Win32Hook;
        /// <summary>
        /// Initialize to turn on the Window's Hook
        /// </summary>
        public HandleHooks()
        {
            m_fKeyOverRide = Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Action\Settings", "EnterKey", true);
            m_fKeyOverRide = Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Action\Settings", "ShiftKey", false);
            m_fKeyOverRide = Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Action\Settings", "ControlKey", true);
            m_fKeyOverRide = Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Action\Settings", "AltKey", false);

        }

        /// <summary>
        /// Get/Set Override Property
        /// </summary>
        public bool PopUpsOverRide
        {

            // Reading has a side effect: VerifyTimeLimit may clear both flags before the result is
            // taken, so true is returned only within the time window.
            get
            {
                Globals.Globals.WriteMyEvent("User Would have Getten: " + (m_fMouseOverRide || m_fKeyOverRide), "");
                VerifyTimeLimit();

                Globals.Globals.WriteMyEvent("User Gets: " + (m_fMouseOverRide || m_fKeyOverRide) + " Hwnd: " + m_BrowserHwnd, "");
                return m_fMouseOverRide || m_fKeyOverRide;
            }

            // Setting writes the same value to both flags but does not restart the clock, so a
            // true set after the window has expired lasts only until the next read.
            set
            {
                Globals.Globals.WriteMyEvent("User Setting: " + value + " Hwnd: " + m_BrowserHwnd, "");
                m_fMouseOverRide = m_fKeyOverRide = value;
            }
        }

        public bool PopUpsOverRideKeys 
        {
            get { return m_fKeyOverRide; }
        }

        /// <summary>
        /// Must be called before input can matter, since no hook exists until then. The handle is
        /// also stored as an int in JustLoadedIE.
        /// </summary>
        public void SetHook(IntPtr BrowserHwnd)
        {
            //This should be done only once
            m_BrowserHwnd = BrowserHwnd;

            Globals.Globals.WriteMyEvent("Getting loaded: " + m_BrowserHwnd, "");
            Globals.Globals.SetRegistryValue(@"Software\RIPPopups\Static", "JustLoadedIE", (int)m_BrowserHwnd);
            m_Win32Hook = new Win32.Win32Hook();

            m_Win32Hook.KeyBoardProcEvent +=
                new Win32.KeyBoardProcEventHander(MyKeyboardProc);

            m_Win32Hook.MouseProcEvent +=
                new Win32.MouseProcEventHandler(MyMouseProc);
        }

        void MyKeyboardProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            Int32 intKeyCode = (Int32)wParam;

            // Only a positive lParam, meaning its top bit is clear, is handled as a press. For
            // such a press of Enter, Shift, Ctrl or Alt the flag takes that key's setting, and any
            // other key leaves it as it was.
            bool KeyDown = ((Int32)lParam > 0);
            if (KeyDown)
            {

                switch (intKeyCode)
                {
                    case (int)System.Windows.Forms.Keys.Enter:
                        m_fKeyOverRide = Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Action\Settings", "EnterKey", true);
                        break;
                    case (int)System.Windows.Forms.Keys.ShiftKey:
                        m_fKeyOverRide = Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Action\Settings", "ShiftKey", false);
                        break;
                    case (int)System.Windows.Forms.Keys.ControlKey:
                        m_fKeyOverRide = Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Action\Settings", "ControlKey", true);
                        break;
                    case (int)System.Windows.Forms.Keys.Menu:
                        m_fKeyOverRide = Globals.Globals.GetRegistryBool(@"Software\RIPPopups\Action\Settings", "AltKey", false);
                        break;
                }
                
            }
            // While the flag is on, every key event, releases included, restarts the clock, so
            // typing keeps the window open. Example: with ControlKey on, its default, pressing
            // Ctrl turns the flag on, and popups stay allowed for PopUpSleepTime seconds after the
            // last key event.
            if (m_fKeyOverRide == true)
            {
                Globals.Globals.WriteMyEvent("Char Down: " + wParam, "Enter = 13, Shift = 16, Ctrl = 17");
                m_tsPopUpsTimeSpan = m_tsPopUpsKeys;
                m_dtLastMouseDown = DateTime.Now;
            }
        }
        void MyMouseProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            MouseProperties MouseProp = (MouseProperties)(Int32)wParam;
            VerifyMouseActivity(MouseProp);
        }

        /// <summary>
        /// A left press always opens the mouse window and remembers where it happened. The release
        /// checks that the pointer has not moved and, if the window is still open, restarts the
        /// clock from the release. Other messages, such as moves or wheel turns, are checked only
        /// while the window is open, and any that finds the pointer moved closes it.
        /// </summary>
        private void VerifyMouseActivity(MouseProperties MyMouseProp)
        {

            if (MyMouseProp == MouseProperties.LDown)
            {
                Globals.Globals.WriteMyEvent("Mouse Down QuickNav=" + RIPPopUps.m_bQuickNavCheck.ToString(), "");
                RIPPopUps.m_bQuickNavCheck = false;
                m_LastMouseLocation = Control.MousePosition;
                m_tsPopUpsTimeSpan = m_tsPopUpsDown;
                m_dtLastMouseDown = DateTime.Now;
                Globals.Globals.WriteMyEvent("Allowed Down: "+m_BrowserHwnd, "");
                m_fMouseOverRide=true;
            }
            else if(MyMouseProp == MouseProperties.LUp) 
            {
                Globals.Globals.WriteMyEvent("Mouse Up", "");
                VerifyMouseMovement();
                if (m_fMouseOverRide)
                {
                    m_tsPopUpsTimeSpan = m_tsPopUpsUp;
                    m_dtLastMouseDown = DateTime.Now;
                }

            }
            else
            {
                if (m_fMouseOverRide)
                {
                    VerifyMouseMovement();
                }
            }


        }


        private void VerifyMouseMovement()
        {
            IntPtr ActiveWindow;
            Point MouseLocation;
            bool fAllowed = false;

            //if the active window is the Browser, as then check the mouse movement - the user may be
            //doing something odd, like resizing.  The user could be even
            //beyond the browser window,  but then the touchpad's movements wouldn't get to us.

            MouseLocation = Control.MousePosition;
            // Both axes must stay under 5 pixels from the press point. Example: a press at
            // (100,100) and a release at (104,103) pass, while a release at (105,100) fails and
            // clears the flag.
            if ((Math.Abs(MouseLocation.X - m_LastMouseLocation.X) < 5) && (Math.Abs(MouseLocation.Y - m_LastMouseLocation.Y) < 5))
            {


                ActiveWindow = Util.Windows.Forms.ActiveWindow.Active.Handle;
                if (ActiveWindow.Equals(m_BrowserHwnd))
                {
                    fAllowed = true;
                }
                else
                {
                    //maybe under a toolbar
                    IntPtr HParent = Globals.Globals.GetParent(ActiveWindow);


                    // Only the active window's immediate parent is compared, so a window nested
                    // two levels below the browser is not accepted.
                    if (HParent == m_BrowserHwnd)
                    {
                        fAllowed = true;
                    }



                }

                if (fAllowed)
                {
                    Globals.Globals.WriteMyEvent("Allowed MouseMove: " + m_BrowserHwnd, "");
                    m_fMouseOverRide = true;
                    return;
                } else {
                    //pass through
                    Globals.Globals.WriteMyEvent("Not Right Window", "");
                }


            }
            Globals.Globals.WriteMyEvent("Mouse Moved", "");
            Globals.Globals.WriteMyEvent("Not Allowed Moved", "");
            m_fMouseOverRide = false;

        }

        /// <summary>
        /// Compares the time since the last recorded input with the span set by that input (press,
        /// release or key). Example: with a 3-second span, a read 3.5 s after the release clears
        /// both flags; the test is strictly greater, so a read at exactly the span still passes.
        /// Nothing happens when both flags are already off.
        /// </summary>
        private void VerifyTimeLimit() 
        {

            if (m_fMouseOverRide || m_fKeyOverRide)
            {
                DateTime dtTimeNow = DateTime.Now;
                TimeSpan tsClockedTime = dtTimeNow - m_dtLastMouseDown;
                Globals.Globals.WriteMyEvent("Checking Limit Up", "Allowed Time: " + m_tsPopUpsTimeSpan.Ticks.ToString() + " Clocked Time: " + tsClockedTime.Ticks.ToString());
                if (dtTimeNow - m_dtLastMouseDown > m_tsPopUpsTimeSpan)
                {
                    Globals.Globals.WriteMyEvent("Not Allowed Time Up", "");
                    m_fMouseOverRide = false;
                    m_fKeyOverRide = false;
                }

            }
        }
    }
}
