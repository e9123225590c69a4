/*
 * Finds the windows that the steps go to and sends their keys, through Windows' user32.dll. A step
 * with no TARGET goes to the game window, found by its title; a step whose TARGET names a CONFIG
 * entry goes to the visible top-level window of that entry's process. Keys are posted as a
 * key-down and a key-up message, so the window need not be in front.
 */
using AT_RO_Helper.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace AT_RO_Helper.Macro
{
    public static class MacroHelper
    {
        private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        private static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        [DllImport("user32.dll")]
        private static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        public static IntPtr SelectWindows(string title)
        {
            return FindWindow(null, title);
        }

        public static int? GetPidFromTarget(List<MacroObject.Target> targets, string target)
        {
            // No TARGET means the game window, which RunLoop finds by its title instead.
            if (target == null)
            {
                return 0;
            }

            // A TARGET that no CONFIG entry names gives null, and the step is skipped.
            return targets.FirstOrDefault(t => t.NAME == target)?.PID;
        }

        public static IntPtr GetWindowHandleFromPid(int pid)
        {
            IntPtr found = IntPtr.Zero;
            EnumWindows((hWnd, lParam) =>
            {
                GetWindowThreadProcessId(hWnd, out uint windowPid);
                if (windowPid == pid && IsWindowVisible(hWnd))
                {
                    found = hWnd;
                    return false;
                }
                return true;
            }, IntPtr.Zero);
            return found;
        }

        public static int CharToVkCode(string key)
        {
            // Windows numbers the letter and digit keys by their upper-case character codes.
            if (key != null && key.Length == 1 && char.IsLetterOrDigit(key[0]))
            {
                return char.ToUpperInvariant(key[0]);
            }

            // Any other key by its name in System.Windows.Forms.Keys, such as F9 or Space.
            string name = Enum.GetNames(typeof(Keys)).FirstOrDefault(n => string.Equals(n, key, StringComparison.OrdinalIgnoreCase));
            return name == null ? 0 : (int)Enum.Parse(typeof(Keys), name);
        }

        public static void SendMessage(IntPtr handle, int vkCode)
        {
            PostMessage(handle, Constants.WM_KEYDOWN_MSG_ID, (IntPtr)vkCode, IntPtr.Zero);
            PostMessage(handle, Constants.WM_KEYUP_MSG_ID, (IntPtr)vkCode, IntPtr.Zero);
        }

        public static void Wait(double seconds)
        {
            Thread.Sleep(TimeSpan.FromSeconds(seconds));
        }
    }
}
