/*
 * Holds the main window's position, size, window state and one further number as a single shared
 * instance, kept in posconf.xml under the user's application-data folder. load replaces the shared
 * instance with the deserialized file when that file exists and reads without error. Otherwise it
 * keeps the current instance or a new default one. save writes the shared instance over the file.
 * XmlSerializer reads and writes only the public Win_* properties; WinSize and WinPos are built
 * from them and marked to be skipped.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Jalvenor.Cmn;
using System.Drawing;
using System.Windows.Forms;


namespace Jalvenor
{
    [Serializable]
    public class PosConf
    {
        const string filename = "posconf.xml";

		//ウィンドウの位置情報
		#region ウィンドウの位置情報
		private int win_x;
        private int win_y;
        private int win_w;
        private int win_h;
		/// <summary>
		/// Defaults used when no file is loaded: -1 here and a maximized window below.
		/// </summary>
		private int win_s = -1;
		private FormWindowState win_st = FormWindowState.Maximized;
	
		#endregion
		[XmlIgnore]
        public Size WinSize
        {
            get { return new Size(win_w, win_h); }

        }

        [XmlIgnore]
        public Point WinPos
        {
            get { return new Point(win_x, win_y); }
        }

        //シリアライズ用をプロパティにします
		//ウィンドウの位置情報
		#region ウィンドウの位置情報
		public int Win_X
        {
            get { return win_x; }
            set { win_x = value; }
        }
        public int Win_Y
        {
            get { return win_y; }
            set { win_y = value; }
        }
        public int Win_W
        {
            get { return win_w; }
            set { win_w = value; }
        }
        public int Win_H
        {
            get { return win_h; }
            set { win_h = value; }
        }
		public int Win_S
		{
			get { return win_s; }
			set { win_s = value; }
		}
		public FormWindowState Win_ST
		{
			get { return win_st; }
			set { win_st = value; }
		}
		#endregion
		#region Singletonパターン
		[NonSerialized]
		static PosConf _instance;
        [XmlIgnore]
        public static PosConf Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new PosConf();
                }
                return _instance;
            }
            set
            {
                _instance = value;
            }
        }

        public static void load()
        {
            string f = Common.UserAppDataPath + "\\" + filename;
            try
            {
                if (File.Exists(f))
                {
                    object o;
                    using (FileStream fs = new FileStream(f, FileMode.Open, FileAccess.Read))
                    {
                        // XmlSerializer relies on this class's public parameterless constructor
                        // and its public read-write properties.
                        XmlSerializer serializer = new XmlSerializer(typeof(PosConf));
                        o = serializer.Deserialize(fs);
                    }
                    Instance = (PosConf)o;
                }
            }
            catch (Exception)
            {
                //作り直し
                PosConf c = Instance;

            }

        }
        public static void save()
        {
            string f = Common.UserAppDataPath + "\\" + filename;
            // FileMode.Create truncates an existing file, so each save replaces the whole file.
            FileStream fs = new FileStream(f, FileMode.Create, FileAccess.Write);
            XmlSerializer serializer = new XmlSerializer(typeof(PosConf));

            serializer.Serialize(fs, Instance);
            fs.Close();
        }

		#endregion

	}

}
