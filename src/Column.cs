/*
 * Describes one table column (header text, width, visibility, decimal scale with its number
 * format, alignment) and reads or writes a list of them as a Columns element of an XML file. Load
 * builds a ColumnCollection from every Columns element under the root, and Save replaces that
 * element with one built from a collection. Both report success as a Boolean and leave the
 * exception message of a failure in the shared static ErrMessage. The values Save writes with
 * ToString are the forms Load parses back.
 */
using System;
using System.Text;
using System.Xml;

namespace Jalvenor
{
  public class Column
  {
    private ColumnType m_type;
    private string m_text;
    private int m_width;
    private Boolean m_disp;
    /// <summary>
    /// Constructors set m_scale and m_number_format directly, so a new column keeps the format
    /// "{0}" until Scale is assigned.
    /// </summary>
    private ushort m_scale = 0;
    private string m_number_format = "";
    private TextAlign m_text_align;

    internal ColumnType Type
    {
      set { this.m_type = value; }
      get { return this.m_type; }
    }

    internal string Text
    {
      set { this.m_text = value; }
      get { return this.m_text; }
    }

    internal int Width
    {
      set { this.m_width = value; }
      get { return this.m_width; }
    }

    internal Boolean Disp
    {
      set { this.m_disp = value; }
      get { return this.m_disp; }
    }

    /// <summary>
    /// Assigning Scale rebuilds NumberFormat as a .NET custom format with positive, negative and
    /// zero sections; e.g. scale 2 pads an empty string to "00" and gives "0.00;-0.00;0.00", while
    /// scale 0 gives "0". A NumberFormat set earlier is overwritten, so set Scale before any custom
    /// format.
    /// </summary>
    internal ushort Scale
    {
      set
      {
        m_scale = value;
        if (m_scale == 0)
        {
          m_number_format = "0";
        }
        else
        {
          string str = "";
          str = str.PadRight(m_scale, '0');
          m_number_format = String.Format("0.{0};-0.{0};0.{0}", str);
        }
      }
      get { return this.m_scale; }
    }

    internal string NumberFormat
    {
      set { this.m_number_format = value; }
      get { return this.m_number_format; }
    }

    internal TextAlign TextAlign
    {
      set { this.m_text_align = value; }
      get { return this.m_text_align; }
    }

    #region コンストラクション・デストラクション

    public Column(string text, int width, ColumnType type, TextAlign align)
    {
      this.m_text = text;
      this.m_width = width;
      this.m_type = type;
      this.m_disp = true;
      this.m_scale = 0;
      this.m_number_format = "{0}";
      this.m_text_align = align;
    }

    public Column(string text, int width, ColumnType type, TextAlign align, Boolean disp)
    {
      this.m_text = text;
      this.m_width = width;
      this.m_type = type;
      this.m_disp = disp;
      this.m_scale = 0;
      this.m_number_format = "{0}";
      this.m_text_align = align;
    }

    public Column(string text, int width, ColumnType type)
    {
      this.m_text = text;
      this.m_width = width;
      this.m_type = type;
      this.m_disp = true;
      this.m_scale = 0;
      this.m_number_format = "{0}";
      this.m_text_align = TextAlign.LEFT;
    }

    public Column(string text, int width, ColumnType type, Boolean disp)
    {
      this.m_text = text;
      this.m_width = width;
      this.m_type = type;
      this.m_disp = disp;
      this.m_scale = 0;
      this.m_number_format = "{0}";
      this.m_text_align = TextAlign.LEFT;
    }

    /// <summary>
    /// Fields are copied directly, so the format is taken as is even where it no longer matches the
    /// scale.
    /// </summary>
    public Column(Column column)
    {
      this.m_text = column.m_text;
      this.m_width = column.m_width;
      this.m_type = column.m_type;
      this.m_disp = column.m_disp;
      this.m_scale = column.m_scale;
      this.m_number_format = column.m_number_format;
      this.m_text_align = column.m_text_align;
    }

    #endregion コンストラクション・デストラクション

    #region オーバーライド

    public override string ToString()
    {
      return this.Text;
    }
    #endregion オーバーライド

    /// <summary>
    /// Holds the message of the most recent failure in Load or Save; a later success does not clear
    /// it.
    /// </summary>
    public static string ErrMessage;

    /// <summary>
    /// columns is assigned even on failure and may then hold the columns read before the error.
    /// Returns true whenever the file parses without an exception, including a file with no Columns
    /// element, where the collection stays empty.
    /// </summary>
    internal static Boolean Load(string filename, out ColumnCollection columns)
    {
      Boolean ret = false;

      columns = new ColumnCollection();

      try
      {
        XmlDocument doc = new XmlDocument();
        // A null resolver keeps the loader from fetching external resources, such as a DTD,
        // referenced by the file.
        doc.XmlResolver = null;
        doc.Load(filename);

        XmlElement root = doc.DocumentElement;

        if (root != null)
        {
          // Each child of the root is cast to XmlElement, so a non-element child such as a comment
          // throws and Load returns false.
          foreach (XmlElement elm in root.ChildNodes)
          {
            if (elm.Name.CompareTo("Columns") == 0)
            {
              foreach (XmlElement elm2 in elm.ChildNodes)
              {
                string value = elm2.GetAttribute("Type");
                // Enum.Parse is case-sensitive here; a missing Type attribute yields an empty
                // string, which throws.
                ColumnType type = (ColumnType)Enum.Parse(typeof(ColumnType), value);

                // Defaults for child elements missing from the file: null text, zero width,
                // hidden, scale 0, left-aligned; unknown child elements are ignored.
                string text = null;
                int width = 0;
                Boolean disp = false;
                ushort scale = 0;
                TextAlign align = TextAlign.LEFT;

                foreach (XmlElement elm3 in elm2.ChildNodes)
                {
                  if (elm3.Name.CompareTo("Text") == 0)
                  {
                    text = elm3.InnerText;
                  }
                  else if (elm3.Name.CompareTo("Width") == 0)
                  {
                    width = Convert.ToInt32(elm3.InnerText);
                  }
                  else if (elm3.Name.CompareTo("Disp") == 0)
                  {
                    disp = Convert.ToBoolean(elm3.InnerText);
                  }
                  else if (elm3.Name.CompareTo("Scale") == 0)
                  {
                    scale = Convert.ToUInt16(elm3.InnerText);
                  }
                  else if (elm3.Name.CompareTo("TextAlign") == 0)
                  {
                    align = (TextAlign)Enum.Parse(typeof(TextAlign), elm3.InnerText);
                  }
                }

                Column column = new Column(text, width, type);
                column.Disp = disp;
                // Scale goes through its setter, so every loaded column gets a format built from
                // its scale, e.g. "0" for scale 0, not the constructor's "{0}".
                column.Scale = scale;
                column.TextAlign = align;

                columns.Add(column);
              }

              // After each Columns element, a hidden, centred DAYS column 40 wide is added when
              // getColumn returns null for DAYS.
              if (columns.getColumn(ColumnType.DAYS) == null) columns.Add(new Column(Jalvenor.Properties.Resources.RID_DAYS, 40, ColumnType.DAYS, TextAlign.CENTER, false));
            }
          }
        }
        ret = true;
      }
      catch (System.Exception e)
      {
        Column.ErrMessage = e.Message;
      }
      finally
      {
      }

      return ret;
    }

    /// <summary>
    /// The file must already exist and have a root element; the new Columns element takes the place
    /// of one already there, or is appended to the content.
    /// </summary>
    internal static Boolean Save(string filename, ColumnCollection columns)
    {
      Boolean ret = false;

      try
      {
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.Load(filename);

        XmlElement root = doc.DocumentElement;

        XmlElement column_elm = doc.CreateElement("Columns");
        // A Columns element already in the file is replaced, so Load reads these columns once.
        XmlNode old_elm = root.SelectSingleNode("Columns");
        if (old_elm != null) root.ReplaceChild(column_elm, old_elm);
        else root.AppendChild(column_elm);

        // Columns are written in collection order; a null Text throws at its ToString, and since
        // the file is written only after this loop, it is then left unchanged.
        foreach (Column column in columns)
        {
          XmlElement elm = doc.CreateElement("Column");
          elm.SetAttribute("Type", column.Type.ToString());

          XmlElement name_elm;
          name_elm = doc.CreateElement("Text");
          name_elm.AppendChild(doc.CreateTextNode(column.Text.ToString()));
          elm.AppendChild(name_elm);

          name_elm = doc.CreateElement("Width");
          name_elm.AppendChild(doc.CreateTextNode(column.Width.ToString()));
          elm.AppendChild(name_elm);

          name_elm = doc.CreateElement("Disp");
          // Boolean.ToString writes "True" or "False", which Convert.ToBoolean in Load accepts.
          name_elm.AppendChild(doc.CreateTextNode(column.Disp.ToString()));
          elm.AppendChild(name_elm);

          name_elm = doc.CreateElement("Scale");
          name_elm.AppendChild(doc.CreateTextNode(column.Scale.ToString()));
          elm.AppendChild(name_elm);

          name_elm = doc.CreateElement("TextAlign");
          name_elm.AppendChild(doc.CreateTextNode(column.TextAlign.ToString()));
          elm.AppendChild(name_elm);

          column_elm.AppendChild(elm);
        }

        // The whole file is rewritten from the loaded document, so the rest of its content is
        // kept; output is indented by four spaces.
        using (XmlTextWriter xw = new XmlTextWriter(filename, System.Text.Encoding.Default))
        {
          xw.Formatting = Formatting.Indented;
          xw.Indentation = 4;
          doc.Save(xw);
        }

        ret = true;
      }
      catch (System.Exception e)
      {
        Column.ErrMessage = e.Message;
      }
      finally
      {
      }

      return ret;
    }
  }
}
