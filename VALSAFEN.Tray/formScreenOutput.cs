/*
 * Window whose read-only, multiline text box shows, and gives back, the text set through Output.
 */
using System;
using System.Windows.Forms;

namespace VALSAFEN.Tray
{
  public partial class formScreenOutput : Form
  {
    public String Output
    {
      get { return txtOutput.Text; }
      set { txtOutput.Text = value; }
    }

    public formScreenOutput()
    {
      InitializeComponent();
    }
  }
}
