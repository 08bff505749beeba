/*
 * Hosts a NumericUpDown in a ToolStrip, setting its arrows to the right and its starting value to
 * 9.
 */
using System;

namespace Jalvenor
{
   public class ToolStripNumericUpDown : System.Windows.Forms.ToolStripControlHost
   {
      public ToolStripNumericUpDown() : base(new System.Windows.Forms.NumericUpDown())
      {
         // Control is the NumericUpDown handed to the base constructor, so this cast yields it.
         System.Windows.Forms.NumericUpDown NumericUpDown = Control as System.Windows.Forms.NumericUpDown;
         NumericUpDown.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
         NumericUpDown.Value = 9;
         NumericUpDown.Enter += new System.EventHandler(numericUpDown_Enter);
      }

      private void numericUpDown_Enter(object sender, EventArgs e)
      {
      }
   }
}
