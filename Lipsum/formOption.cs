using System.Windows.Forms;

namespace Lipsum
{
    // The window that Choose sizes to half the screen's working area.
    class formOption : Form
    {
    }
}
