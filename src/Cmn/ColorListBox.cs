/*
 * Owner-drawn list box that shows each ColorListBoxItem as a black-outlined colour swatch followed
 * by its text. Both constructors switch DrawMode to OwnerDrawFixed, so every row goes through
 * OnDrawItem, which casts the row's object to the nested item type; any other object placed in
 * Items makes that cast throw. An item whose Color is empty gets only the outline over the row
 * background.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvenor.Cmn
{
  public class ColorListBox : ListBox
  {
    public ColorListBox()
      : base()
    {
      this.InitializeComponent();
      this.DrawMode = DrawMode.OwnerDrawFixed;
    }

    public ColorListBox(System.ComponentModel.IContainer container)
      : base()
    {
      // The container must be non-null, because this control is added to it before its own
      // components container is created.
      container.Add(this);
      this.InitializeComponent();
      this.DrawMode = DrawMode.OwnerDrawFixed;
    }

    protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
    {
      e.DrawBackground();

      // The guard means Items is never indexed when it has no entries.
      if (this.Items.Count > 0)
      {
        Rectangle bounds = e.Bounds;
        Rectangle rt = e.Bounds;
        // The swatch is a square of the row height, inset one pixel top and bottom: a 16-pixel row
        // gives a 16 by 14 box starting at Y+1.
        rt.Width = rt.Height;
        rt.Y += 1;
        rt.Height -= 2;

        ColorListBoxItem pcolor = (ColorListBoxItem)(this.Items[e.Index]);

        if (pcolor.Color.IsEmpty)
        {
          e.DrawBackground();
        }
        else
        {
          using (SolidBrush brush = new SolidBrush(pcolor.Color))
          {
            e.Graphics.FillRectangle(brush, rt);
          }
        }
        e.Graphics.DrawRectangle(Pens.Black, rt);

        // Text begins two pixels past the swatch, e.g. 18 pixels right of the row's left edge for
        // a 16-pixel row.
        bounds.X += bounds.Height + 2;

        using (SolidBrush brush = new SolidBrush(e.ForeColor))
        {
          e.Graphics.DrawString(pcolor.Text, e.Font, brush, bounds);
        }

        // Drawn last, so the row background that an empty colour repaints does not erase it.
        e.DrawFocusRectangle();
      }
    }

    public class ColorListBoxItem
    {
      public String ID;
      public String Text;
      public Color Color;

      public ColorListBoxItem(string text, Color color)
      {
        // The two-argument form leaves ID null; ID is only stored here and plays no part in
        // drawing.
        this.ID = null;
        this.Color = color;
        this.Text = text;
      }

      public ColorListBoxItem(string id, string text, Color color)
      {
        this.ID = id;
        this.Color = color;
        this.Text = text;
      }

      /// <summary>
      /// ListBox takes an item's text from ToString when it needs it, since OnDrawItem paints the
      /// text itself.
      /// </summary>
      public override string ToString()
      {
        return this.Text;
      }
    }

    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }
  }
}
