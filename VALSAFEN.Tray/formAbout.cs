/*
 * Fills the About dialog's label with the product name, " v" and the product version.
 */
using System.Windows.Forms;

namespace VALSAFEN.Tray
{
  public partial class formAbout : Form
  {
    public formAbout()
    {
      InitializeComponent();
      lblTitle.Text = Application.ProductName + " v" + Application.ProductVersion;
    }
  }
}
