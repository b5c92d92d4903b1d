// Stand-in for the FontAwesome.Sharp package (not served here): a plain button that keeps the
// icon settings the designer sets. The icon font itself is not to be had, so no icon is drawn.
using System.Drawing;
using System.Windows.Forms;

namespace FontAwesome.Sharp
{
    public enum IconChar
    {
        None,
        FolderOpen
    }

    public enum IconFont
    {
        Auto
    }

    public class IconButton : Button
    {
        public IconChar IconChar { get; set; }
        public Color IconColor { get; set; }
        public IconFont IconFont { get; set; }
        public int IconSize { get; set; }
    }
}
