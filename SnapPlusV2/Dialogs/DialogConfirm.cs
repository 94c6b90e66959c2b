/*
 * Shows a Yes/No confirmation with a title and message lines, sized to fit the lines. Call Init
 * before showing the form; the Yes and No buttons close it by their own DialogResult, and
 * getResult then gives the state of the "Always ask" box.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace SnapPlusV2.Dialogs
  {
  public partial class DialogConfirm : Form
    {
    public DialogConfirm()
      {
      InitializeComponent();
      }

    /////////////////////////////////////////////////////////
    #region
    public void Init(string theTitle, List<string> theLines)
      {
      this.ActiveControl = this.buttonYes;  // set focus, enable keypress Enter 

      this.Text = theTitle;

      string sLines = "";
      foreach (string s in theLines)
        sLines = sLines + s + "\r\n";
      this.textBox1.Text = sLines;

      // Allows 18 pixels per line and moves the form by the same amount as the text box. For
      // example, 5 lines give 90, so the delta is 90 - 200 = -110 and both shrink by 110.
      int newHeight = theLines.Count * 18;
      int deltaHeight = newHeight - this.textBox1.Height;
      this.textBox1.Height += deltaHeight;
      this.Height += deltaHeight;
      }


    public bool getResult()
      {
      return checkBoxAsk.Checked;
      }

    #endregion

    /////////////////////////////////////////////////////////
    #region Dialog/Form
    protected override void Dispose(bool disposing)
      {
      if (disposing && (components != null))
        {
        components.Dispose();
        }
      base.Dispose(disposing);
      }
    #endregion
    }
  }
