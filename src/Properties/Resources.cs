/*
 * Loads the title-bar button images from PNG resources embedded in the assembly, by name.
 */
using System.Drawing;

namespace StNotepad.Properties
{
    /// <summary>The title-bar button images, embedded from src/Resources.</summary>
    internal static class Resources
    {
        private static Bitmap Load(string name)
        {
            // Each call builds a new Bitmap from the stream, so every property read returns a
            // fresh bitmap that the caller owns.
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("StNotepad.Resources." + name + ".png"));
        }

        internal static Bitmap close { get { return Load("close"); } }

        internal static Bitmap maximize1 { get { return Load("maximize1"); } }

        internal static Bitmap maximize2 { get { return Load("maximize2"); } }

        internal static Bitmap minimize { get { return Load("minimize"); } }
    }
}
