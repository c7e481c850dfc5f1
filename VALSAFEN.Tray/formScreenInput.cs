/*
 * Dialog that opens with the given text in an editable box and hands back the edited text through
 * Input.
 */
using System;
using System.Windows.Forms;

namespace VALSAFEN.Tray
{
  public partial class formScreenInput : Form
  {
    public String Input
    {
      get { return txtInput.Text; }
    }

    public formScreenInput(String baseText)
    {
      InitializeComponent();
      txtInput.Text = baseText;
    }
  }
}
