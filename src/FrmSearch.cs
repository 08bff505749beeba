/*
 * A modal find dialog that searches the displayed rows of a tree list for text in one chosen
 * column and selects the next match on each click. ShowDialog stores the list, columns and items,
 * then init fills the column picker. The search string and last match index stay between clicks,
 * so repeated clicks step forward through matches. Changing the text or the column resets the
 * index so the next search starts again at the first displayed row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Jalvenor.List;
using Jalvenor.Properties;

namespace Jalvenor
{
    public class FrmSearch : Form
    {
        /// <summary>
        /// Set only by ShowDialog; init and the search handler read them, so they must be assigned
        /// first.
        /// </summary>
        private ColumnCollection m_colums;
        private ItemCollection m_items;
        private TreeListView m_prjlist;
        private System.ComponentModel.IContainer components;
        private Label label1;
        private ComboBox comboBox1;
        private TextBox textBox1;
        private Label label2;
        private Button button1;
        private Button button2;
        private string m_search_string = "";
        /// <summary>
        /// Display index of the last match; -1 means the next search starts at display row 0.
        /// </summary>
        private int m_index = -1;

        /** Constructor. */
        public FrmSearch()
        {
            InitializeComponent();
        }

        internal bool ShowDialog(IWin32Window owner, TreeListView prjlist, ColumnCollection columns, ItemCollection items)
        {
            m_prjlist   = prjlist;
            m_colums    = columns;
            m_items     = items;

            // Must run after the fields above are assigned, because it enumerates m_colums.
            init();

            return (ShowDialog(owner) == DialogResult.OK);
        }

        /** Initialization procedure. */
        private void init()
        {
            Text            = Resources.SID_SERCH;
            label1.Text     = Resources.SID_ITEM;
            label2.Text     = Resources.SID_SEARCH_STRING;
            button1.Text    = Resources.SID_SERCH;
            button2.Text    = Resources.SID_CLOSE;

            comboBox1.BeginUpdate();
            comboBox1.Items.Clear();

            foreach (Column c in m_colums)
            {
                // Hidden columns and checkbox columns are not offered for searching.
                if ( c.Disp && c.Type != ColumnType.CHECKED )
                {
                    ComboItem item      = new ComboItem(c.Text, c);
                    comboBox1.Items.Add(item);
                    if ( c.Type == ColumnType.TEXT )
                    {
                        // Each TEXT column overwrites the selection, so the last one wins; with no
                        // TEXT column nothing is selected and searches do nothing.
                        comboBox1.SelectedItem = item;
                    }
                }
            }
            comboBox1.EndUpdate();
            textBox1.Text   = "";
        }

        /// <summary>
        /// Pairs a column with its caption; the combo box shows ToString, so the caption is what
        /// the user sees.
        /// </summary>
        private class ComboItem
        {
            internal readonly Column column;
            private readonly string Text;

            public ComboItem(string Text, Column column)
            {
                this.column = column;
                this.Text   = Text;
                return;
            }

            /**
             * Returns the string representation describing
             * the current object.
             *
             * @return a string descibing this object
             */
            public override string ToString()
            {
                return this.Text;
            }
        };

        private void FrmSearch_Load(object sender, EventArgs e)
        {

        }

        /**
         * Event handler for the click event of the search button
         * widget.
         *
         * @param sender the source of the event
         * @param e      some data describing the event
         */
        private void button1_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // E.g. a match at row 3 makes the next click start at row 4; editing the text first
            // restarts at row 0.
            if ( textBox1.Text.CompareTo(m_search_string) != 0 )
            {
                m_index           = -1;
                m_search_string   = textBox1.Text;
            }
            ComboItem com       = (ComboItem)comboBox1.SelectedItem;

            // items processing (displayed rows, i is the display index)
            for (int i = m_index + 1; com != null && i < m_items.DispCount; i++)
            {
                Item item   = m_items.DispItem(i);
                string text = m_prjlist.getItemValue(item, com.column);
                // A null cell counts as a match only for an empty search string; an empty string
                // also matches every non-null cell, since Contains returns true for it.
                if ( text == null && m_search_string.Length == 0 )
                {
                    m_prjlist.select_item(item);
                    m_index     = i;
                    break;
                }
                else if ( text != null && text.Contains(m_search_string) )
                {
                    m_prjlist.select_item(item);
                    m_index     = i;
                    break;
                }
            }
            Cursor      = Cursors.Default;
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A different column makes the old match position meaningless, so the search restarts.
            m_index       = -1;
        }

        /**
         * Releases the resources used by this form.
         *
         * @param disposing true to release managed resources
         */
        protected override void Dispose(bool disposing)
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /** Builds the controls of this form. */
        private void InitializeComponent()
        {
            this.label1     = new Label();
            this.comboBox1  = new ComboBox();
            this.textBox1   = new TextBox();
            this.label2     = new Label();
            this.button1    = new Button();
            this.button2    = new Button();
            this.SuspendLayout();

            // label1
            this.label1.AutoSize    = true;
            this.label1.Location    = new Point(12, 9);
            this.label1.Name        = "label1";
            this.label1.Size        = new Size(58, 12);
            this.label1.TabIndex    = 0;
            this.label1.Text        = "#COLUMN";

            // comboBox1
            this.comboBox1.DropDownStyle        = ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled    = true;
            this.comboBox1.Location             = new Point(14, 24);
            this.comboBox1.Name                 = "comboBox1";
            this.comboBox1.Size                 = new Size(235, 20);
            this.comboBox1.TabIndex             = 1;
            this.comboBox1.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);

            // textBox1
            this.textBox1.Location  = new Point(14, 62);
            this.textBox1.Name      = "textBox1";
            this.textBox1.Size      = new Size(235, 19);
            this.textBox1.TabIndex  = 2;

            // label2
            this.label2.AutoSize    = true;
            this.label2.Location    = new Point(12, 47);
            this.label2.Name        = "label2";
            this.label2.Size        = new Size(48, 12);
            this.label2.TabIndex    = 3;
            this.label2.Text        = "#VALUE";

            // button1
            this.button1.Location                   = new Point(264, 9);
            this.button1.Name                       = "button1";
            this.button1.Size                       = new Size(64, 28);
            this.button1.TabIndex                   = 4;
            this.button1.Text                       = "button1";
            this.button1.UseVisualStyleBackColor    = true;
            this.button1.Click                      += new EventHandler(this.button1_Click);

            // button2
            this.button2.DialogResult               = DialogResult.Cancel;
            this.button2.Location                   = new Point(264, 38);
            this.button2.Name                       = "button2";
            this.button2.Size                       = new Size(64, 28);
            this.button2.TabIndex                   = 5;
            this.button2.Text                       = "button2";
            this.button2.UseVisualStyleBackColor    = true;

            // FrmSearch
            this.AcceptButton           = this.button1;
            this.AutoScaleDimensions    = new SizeF(6F, 12F);
            this.AutoScaleMode          = AutoScaleMode.Font;
            this.CancelButton           = this.button2;
            this.ClientSize             = new Size(340, 97);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle        = FormBorderStyle.FixedDialog;
            this.MaximizeBox            = false;
            this.MinimizeBox            = false;
            this.Name                   = "FrmSearch";
            this.StartPosition          = FormStartPosition.CenterScreen;
            this.Text                   = "FrmSearch";
            this.Load                   += new EventHandler(this.FrmSearch_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
