/*
 * Owner-drawn list box whose rows each show a strip filled with the hatch pattern of a
 * HatchStyleListBoxItem. The pattern is drawn in the row's current foreground and background
 * colours, so a selected row shows it in the selection colours. Any other object in Items makes
 * the cast in OnDrawItem throw.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvenor.Cmn
{
  public class HatchStyleListBox : ListBox
  {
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

    public HatchStyleListBox()
      : base()
    {
      this.InitializeComponent();
      this.DrawMode = DrawMode.OwnerDrawFixed;
    }

    public HatchStyleListBox(System.ComponentModel.IContainer container) :
      base()
    {
      container.Add(this);
      this.InitializeComponent();
      this.DrawMode = DrawMode.OwnerDrawFixed;
    }

    protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
    {
      e.DrawBackground();

      if (this.Items.Count > 0)
      {
        e.DrawFocusRectangle();

        Rectangle rt = e.Bounds;
        // The pattern spans the full row width but is inset two pixels top and bottom: a 16-pixel
        // row gives a 12-pixel strip at Y+2.
        rt.Y += 2;
        rt.Height -= 4;

        HatchStyleListBoxItem item = (HatchStyleListBoxItem)(this.Items[e.Index]);
        using (HatchBrush brush = new HatchBrush(item.HatchStyle, e.ForeColor, e.BackColor))
        {
          e.Graphics.FillRectangle(brush, rt);
        }
      }
    }

    public class HatchStyleListBoxItem
    {
      public HatchStyle HatchStyle;

      public HatchStyleListBoxItem(HatchStyle style)
      {
        this.HatchStyle = style;
      }

      public override string ToString()
      {
        // Returns the enum member name, which ListBox uses as the item's text since the row paints
        // no text of its own.
        return HatchStyle.ToString();
      }
    }
  }
}
