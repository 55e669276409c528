using System.Drawing;

namespace dalledex.Properties
{
    /// <summary>
    /// Icons of the farm file grid. The original images are missing: these are blank placeholders.
    /// </summary>
    internal class Resources
    {
        internal static readonly Bitmap directory = new Bitmap(16, 16);

        internal static readonly Bitmap file = new Bitmap(16, 16);

        internal static readonly Bitmap i_zip = new Bitmap(16, 16);
    }
}
