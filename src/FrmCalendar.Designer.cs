namespace Jalvenor
{
    partial class FrmCalendar
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCalendar));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCANCEL = new System.Windows.Forms.Button();
            this.btnAllUnSelect = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.calendarView1 = new Jalvenor.Cmn.CalendarView();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(256, 12);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(97, 29);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "button1";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCANCEL
            // 
            this.btnCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCANCEL.Location = new System.Drawing.Point(256, 47);
            this.btnCANCEL.Name = "btnCANCEL";
            this.btnCANCEL.Size = new System.Drawing.Size(97, 29);
            this.btnCANCEL.TabIndex = 2;
            this.btnCANCEL.Text = "button2";
            this.btnCANCEL.UseVisualStyleBackColor = true;
            // 
            // btnAllUnSelect
            // 
            this.btnAllUnSelect.Location = new System.Drawing.Point(256, 82);
            this.btnAllUnSelect.Name = "btnAllUnSelect";
            this.btnAllUnSelect.Size = new System.Drawing.Size(97, 29);
            this.btnAllUnSelect.TabIndex = 3;
            this.btnAllUnSelect.Text = "button3";
            this.btnAllUnSelect.UseVisualStyleBackColor = true;
            this.btnAllUnSelect.Click += new System.EventHandler(this.btnAllUnSelect_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(256, 117);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(97, 29);
            this.btnImport.TabIndex = 4;
            this.btnImport.Text = "button3";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(256, 152);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(97, 29);
            this.btnExport.TabIndex = 5;
            this.btnExport.Text = "button3";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // calendarView1
            // 
            this.calendarView1.BackColor = System.Drawing.Color.White;
            this.calendarView1.Location = new System.Drawing.Point(12, 12);
            this.calendarView1.Max = new System.DateTime(2099, 12, 11, 0, 0, 0, 0);
            this.calendarView1.Min = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.calendarView1.Name = "calendarView1";
            this.calendarView1.SelectedDateTimes = ((System.Collections.Generic.List<System.DateTime>)(resources.GetObject("calendarView1.SelectedDateTimes")));
            this.calendarView1.Size = new System.Drawing.Size(238, 200);
            this.calendarView1.TabIndex = 0;
            // 
            // FrmCalendar
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCANCEL;
            this.ClientSize = new System.Drawing.Size(365, 225);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnAllUnSelect);
            this.Controls.Add(this.btnCANCEL);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.calendarView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCalendar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmCalender";
            this.Load += new System.EventHandler(this.FrmCalender_Load);
            this.ResumeLayout(false);

        }

        private Jalvenor.Cmn.CalendarView calendarView1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCANCEL;
        private System.Windows.Forms.Button btnAllUnSelect;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnExport;
    }
}
