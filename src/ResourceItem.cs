using System;
using System.Drawing;
using System.Xml;
using Jalvenor.Cmn;

namespace Jalvenor
{
	/// <summary>
	/// A resource a task can be given (a person, a team), with the colour its bars take. Tasks keep
	/// only the ID in the document file.
	/// </summary>
	[Serializable]
	internal class ResourceItem
	{
		string m_id;
		string m_text;
		Color m_color;

		public string ID {
			get { return m_id; }
		}

		public string Text {
			get { return m_text; }
			set { m_text = value; }
		}

		public Color Color {
			get { return m_color; }
			set { m_color = value; }
		}

		public ResourceItem() : this("")
		{
		}

		public ResourceItem(string text)
		{
			m_id = System.Guid.NewGuid().ToString();
			m_text = text;
			m_color = Color.Red;
		}

		public override string ToString()
		{
			return m_text;
		}

		/// <summary>
		/// Reads the Resources element of the collection's type (RESOURCE1 or RESOURCE2) from the
		/// document file into items. A file without one gives no items. Returns false on any
		/// error.
		/// </summary>
		public static bool Load(string filename, ref ResourceCollection items)
		{
			bool ret = false;
			try {
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(filename);

				foreach (XmlNode node in doc.DocumentElement.ChildNodes) {
					XmlElement elm = node as XmlElement;
					if (elm != null && elm.Name == "Resources" && elm.GetAttribute("Type") == items.Type.ToString()) {
						foreach (XmlElement res in elm.GetElementsByTagName("Resource")) {
							ResourceItem item = new ResourceItem(res.GetAttribute("Text"));
							item.m_id = res.GetAttribute("ID");
							item.m_color = Color.FromArgb(Convert.ToInt32(res.GetAttribute("Color")));
							items.Add(item);
						}
					}
				}
				ret = true;
			} catch (Exception e) {
				Common.printErr("ResourceItem:Load {0}", e.Message);
			}
			return ret;
		}

		/// <summary>
		/// Writes the collection as a Resources element into the document file that Task.Save has
		/// written, in place of one of the same type already there. Returns false on any error.
		/// </summary>
		public static bool Save(string filename, ResourceCollection items)
		{
			bool ret = false;
			try {
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(filename);

				XmlElement elm = doc.CreateElement("Resources");
				elm.SetAttribute("Type", items.Type.ToString());
				foreach (ResourceItem item in items) {
					XmlElement res = doc.CreateElement("Resource");
					res.SetAttribute("ID", item.ID);
					res.SetAttribute("Text", item.Text);
					res.SetAttribute("Color", item.Color.ToArgb().ToString());
					elm.AppendChild(res);
				}
				XmlNode old_elm = doc.DocumentElement.SelectSingleNode("Resources[@Type='" + items.Type + "']");
				if (old_elm != null) doc.DocumentElement.ReplaceChild(elm, old_elm);
				else doc.DocumentElement.AppendChild(elm);

				using (XmlTextWriter w = new XmlTextWriter(filename, System.Text.Encoding.Default)) {
					w.Formatting = Formatting.Indented;
					w.Indentation = 4;
					doc.Save(w);
				}
				ret = true;
			} catch (Exception e) {
				Common.printErr("ResourceItem:Save {0}", e.Message);
			}
			return ret;
		}
	}
}
