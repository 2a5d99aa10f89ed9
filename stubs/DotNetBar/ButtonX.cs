// Stand-in for DotNetBar's ButtonX, a commercial control library that no registry here serves.
// A plain Windows Forms button with only the members that frmTest's designer sets; the colour
// scheme and style are kept but not drawn.
namespace DevComponents.DotNetBar
{
    public enum eButtonColor { OrangeWithBackground }

    public enum eDotNetBarStyle { Metro }

    public class ButtonX : System.Windows.Forms.Button
    {
        public eButtonColor ColorTable { get; set; }

        public eDotNetBarStyle Style { get; set; }
    }
}
