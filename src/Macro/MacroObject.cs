/*
 * Holds the shapes of a step file: one step of its LOOP array and one entry of its CONFIG array.
 * The grid binds to a list of steps and shows one column per public property.
 */
namespace AT_RO_Helper.Macro
{
    public static class MacroObject
    {
        public class ActionItem
        {
            public string KEY { get; set; }

            // Seconds to wait after the key is sent; fractions are allowed.
            public double DELAY { get; set; }

            // The NAME of a CONFIG entry, or null for the game window.
            public string TARGET { get; set; }
        }

        public class Target
        {
            public string NAME { get; set; }

            // The process id of that game client.
            public int PID { get; set; }
        }
    }
}
