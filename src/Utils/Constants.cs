/*
 * Holds the window message ids for key-down and key-up notifications.
 */
namespace AT_RO_Helper.Utils
{
    internal static class Constants
    {
        public const int WM_KEYDOWN_MSG_ID = 0x0100;
        public const int WM_KEYUP_MSG_ID = 0x0101;
    }
}
