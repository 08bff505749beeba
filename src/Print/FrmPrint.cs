/*
 * Lets the user pick a printer, paper size and orientation, then prints the task list and bar
 * chart through Print.Execute. ShowDialog fills the printer list and selects the document's
 * printer. That selection fires cmbPrinter_SelectedIndexChanged, which fills the paper list and
 * decides whether Print is enabled. The choices are written back to the one PrintDocument only
 * when the dialog ends with OK, so the next call starts from them.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Jalvenor.Bar;
using Jalvenor.List;
using Jalvenor.Properties;

namespace Jalvenor.Print
{
    /// <summary>
    /// 印刷: プリンタ、用紙、用紙方向を選んで Print で印刷する。FrmMain が一つを使い回すので、
    /// 選んだものは Print の PrintDocument に残り、次の印刷の初期値になる。
    /// </summary>
    internal class FrmPrint : Form
    {
        /// <summary>
        /// Kept for the form's lifetime, so its Document carries the last printer, paper and
        /// orientation into the next ShowDialog.
        /// </summary>
        private Print m_print = new Print();

        public FrmPrint()
        {
            InitializeComponent();
        }

        internal void ShowDialog(Form owner, TreeListView list, BarChartView bar, AppConf conf, string title)
        {
            Text                = Resources.SID_PRINT;
            lblPrinter.Text     = Resources.SID_PRINTER_NAME;
            lblPaper.Text       = Resources.SID_PAPER_SIZE;
            grpOrientation.Text = Resources.SID_PAPER_ORIENTATION;
            rdoVertical.Text    = Resources.SID_VERTICAL;
            rdoHorizontal.Text  = Resources.SID_HORIZONTAL;
            btnPrint.Text       = Resources.SID_PRINT;
            btnCancel.Text      = Resources.SID_CANCEL;

            PrintDocument doc = m_print.Document;
            // Off until the printer selection below finds at least one paper size.
            btnPrint.Enabled = false;
            cmbPrinter.Items.Clear();
            foreach (string name in PrinterSettings.InstalledPrinters)
            {
                cmbPrinter.Items.Add(name);
            }
            // Selecting an item here fires cmbPrinter_SelectedIndexChanged, which fills cmbPaper.
            // If the document's printer name is not among the installed printers, nothing is
            // selected, the paper list stays empty and Print stays disabled.
            cmbPrinter.SelectedItem = doc.PrinterSettings.PrinterName;
            rdoHorizontal.Checked = doc.DefaultPageSettings.Landscape;
            // Keeps exactly one of the two orientation buttons checked.
            rdoVertical.Checked = !rdoHorizontal.Checked;

            // OK comes from btnPrint's DialogResult or from Enter through AcceptButton; Cancel
            // leaves the document unchanged.
            if (ShowDialog(owner) == DialogResult.OK)
            {
                doc.PrinterSettings.PrinterName = (string)cmbPrinter.SelectedItem;
                // cmbPaper holds PaperSize objects shown by PaperName through DisplayMember, so
                // the item casts straight back.
                doc.DefaultPageSettings.PaperSize = (PaperSize)cmbPaper.SelectedItem;
                doc.DefaultPageSettings.Landscape = rdoHorizontal.Checked;
                doc.DocumentName = title;
                m_print.Execute(owner, list, bar, conf);
            }
        }

        // 選んだプリンタの用紙。前の用紙があればそれを、無ければ先頭を選ぶ
        private void cmbPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            PrinterSettings settings = new PrinterSettings();
            settings.PrinterName = (string)cmbPrinter.SelectedItem;
            // Matched by name because each call builds fresh PaperSize objects from a new
            // PrinterSettings. For example, A4 chosen for one printer is chosen again for another
            // printer that also lists A4.
            string paper = m_print.Document.DefaultPageSettings.PaperSize.PaperName;
            cmbPaper.Items.Clear();
            foreach (PaperSize size in settings.PaperSizes)
            {
                cmbPaper.Items.Add(size);
                if (size.PaperName == paper)
                {
                    cmbPaper.SelectedItem = size;
                }
            }
            // When no paper name matches, the first size is taken. A printer that lists no sizes
            // leaves the selection null, which disables Print below.
            if (cmbPaper.SelectedIndex < 0 && cmbPaper.Items.Count > 0)
            {
                cmbPaper.SelectedIndex = 0;
            }
            btnPrint.Enabled = cmbPaper.SelectedItem != null;
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private Label lblPrinter;
        private ComboBox cmbPrinter;
        private Label lblPaper;
        private ComboBox cmbPaper;
        private GroupBox grpOrientation;
        private RadioButton rdoVertical;
        private RadioButton rdoHorizontal;
        private Button btnPrint;
        private Button btnCancel;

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
            this.lblPrinter     = new Label();
            this.cmbPrinter     = new ComboBox();
            this.lblPaper       = new Label();
            this.cmbPaper       = new ComboBox();
            this.grpOrientation = new GroupBox();
            this.rdoVertical    = new RadioButton();
            this.rdoHorizontal  = new RadioButton();
            this.btnPrint       = new Button();
            this.btnCancel      = new Button();
            this.grpOrientation.SuspendLayout();
            this.SuspendLayout();

            // lblPrinter
            this.lblPrinter.AutoSize    = true;
            this.lblPrinter.Location    = new Point(12, 15);
            this.lblPrinter.Name        = "lblPrinter";
            this.lblPrinter.TabIndex    = 0;

            // cmbPrinter
            this.cmbPrinter.DropDownStyle           = ComboBoxStyle.DropDownList;
            this.cmbPrinter.Location                = new Point(90, 12);
            this.cmbPrinter.Name                    = "cmbPrinter";
            this.cmbPrinter.Size                    = new Size(220, 20);
            this.cmbPrinter.TabIndex                = 1;
            this.cmbPrinter.SelectedIndexChanged    += new EventHandler(this.cmbPrinter_SelectedIndexChanged);

            // lblPaper
            this.lblPaper.AutoSize  = true;
            this.lblPaper.Location  = new Point(12, 45);
            this.lblPaper.Name      = "lblPaper";
            this.lblPaper.TabIndex  = 2;

            // cmbPaper
            this.cmbPaper.DisplayMember = "PaperName";
            this.cmbPaper.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPaper.Location      = new Point(90, 42);
            this.cmbPaper.Name          = "cmbPaper";
            this.cmbPaper.Size          = new Size(220, 20);
            this.cmbPaper.TabIndex      = 3;

            // grpOrientation
            this.grpOrientation.Controls.Add(this.rdoVertical);
            this.grpOrientation.Controls.Add(this.rdoHorizontal);
            this.grpOrientation.Location    = new Point(12, 72);
            this.grpOrientation.Name        = "grpOrientation";
            this.grpOrientation.Size        = new Size(298, 48);
            this.grpOrientation.TabIndex    = 4;
            this.grpOrientation.TabStop     = false;

            // rdoVertical
            this.rdoVertical.Location   = new Point(15, 18);
            this.rdoVertical.Name       = "rdoVertical";
            this.rdoVertical.Size       = new Size(80, 22);
            this.rdoVertical.TabIndex   = 0;

            // rdoHorizontal
            this.rdoHorizontal.Location = new Point(100, 18);
            this.rdoHorizontal.Name     = "rdoHorizontal";
            this.rdoHorizontal.Size     = new Size(80, 22);
            this.rdoHorizontal.TabIndex = 1;

            // btnPrint
            this.btnPrint.DialogResult              = DialogResult.OK;
            this.btnPrint.Location                  = new Point(154, 130);
            this.btnPrint.Name                      = "btnPrint";
            this.btnPrint.Size                      = new Size(75, 28);
            this.btnPrint.TabIndex                  = 5;
            this.btnPrint.UseVisualStyleBackColor   = true;

            // btnCancel
            this.btnCancel.DialogResult             = DialogResult.Cancel;
            this.btnCancel.Location                 = new Point(235, 130);
            this.btnCancel.Name                     = "btnCancel";
            this.btnCancel.Size                     = new Size(75, 28);
            this.btnCancel.TabIndex                 = 6;
            this.btnCancel.UseVisualStyleBackColor  = true;

            // FrmPrint
            this.AcceptButton           = this.btnPrint;
            this.AutoScaleDimensions    = new SizeF(6F, 12F);
            this.AutoScaleMode          = AutoScaleMode.Font;
            this.CancelButton           = this.btnCancel;
            this.ClientSize             = new Size(322, 170);
            this.Controls.Add(this.lblPrinter);
            this.Controls.Add(this.cmbPrinter);
            this.Controls.Add(this.lblPaper);
            this.Controls.Add(this.cmbPaper);
            this.Controls.Add(this.grpOrientation);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle        = FormBorderStyle.FixedDialog;
            this.MaximizeBox            = false;
            this.MinimizeBox            = false;
            this.ShowInTaskbar          = false;
            this.StartPosition          = FormStartPosition.CenterParent;
            this.Name                   = "FrmPrint";
            this.Text                   = "FrmPrint";
            this.grpOrientation.ResumeLayout(false);
            this.grpOrientation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
