/*
 * Static helpers shared across the program: reading the section names of an INI file through the
 * Win32 profile API, measuring a text cell size for a font, splitting backslash paths, locating
 * per-product folders and registry keys, and showing message boxes. The folder and registry
 * members append Application.ProductName to a base location. Their private helpers create that
 * folder or key when it is absent, so reading one of those properties can write to disk or to the
 * registry. Each message box uses the product name as its caption and builds its text with
 * string.Format. Every member is static and none shares state.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Jalvenor.Cmn
{
    class Common
    {
        // セクション一覧
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileSectionNamesA")]
        public static extern UInt32 GetPrivateProfileSectionNamesByByteArray(
            byte[] lpReturnedString,
            UInt32 nSize,
            String lpFileName);

        // セクション一覧取得
        public static string[] getSections(string filename)
        {
            // セクション名は、大文字小文字で区別され、
            // 最大 32KB まで使用可能
            byte[] buf = new byte[1024];
            UInt32 size;
            // The API fills buf with the names, each ended by a zero byte, plus one final extra
            // zero. It returns the count of bytes written, not counting that final zero.
            size = Common.GetPrivateProfileSectionNamesByByteArray(
                buf,
                (UInt32)(buf.Length),
                filename);
            // A zero result means there are no sections or the file could not be read. A result of
            // exactly the buffer length minus 2 is how the API reports that the names did not fit.
            // Both cases give null rather than a partial list.
            if (0 == size ||
                buf.Length - 2 == size)
            {
                return null;
            }
            byte[] trunc_buf;
            // The last byte counted is the zero that ends the final name, and dropping it keeps
            // Split from yielding a trailing empty entry. Example: names A and B return 4 for
            // "A\0B\0", the copy is "A\0B", and the split is {A, B}.
            trunc_buf = new byte[size - 1];
            Array.Copy(buf, trunc_buf, size - 1);

            // 読み出した情報を Shift-JIS コードの byte 配列から文字列に変換
            String str;
            str = Encoding.Default.GetString(trunc_buf); // [0]'S',[1]'e',[2]'c'...
            // 情報を区切り文字 0x00 で分割して配列に格納
            String[] section_names = str.Split(new Char[] { (char)0x00 });

            // Sorted with the default culture-aware string comparison, so callers get names in
            // alphabetical order rather than file order.
            Array.Sort(section_names);

            return section_names;
        }

        public static void print(string format, params object[] args)
        {
        }

        public static void printErr(string format, params object[] args)
        {
        }

        // Rectangle -> Point[] 変換処理（左上から時計回りで）
        public static Point[] RectangleToPoints(Rectangle rect)
        {
            // Right and Bottom are X+Width and Y+Height, so the corners lie one pixel past the
            // last covered pixel. A 10x5 rectangle at 0,0 gives (0,0), (10,0), (10,5), (0,5).
            Point[] points = new Point[4];
            points[0] = new Point(rect.Left, rect.Top);
            points[1] = new Point(rect.Right, rect.Top);
            points[2] = new Point(rect.Right, rect.Bottom);
            points[3] = new Point(rect.Left, rect.Bottom);
            return points;
        }


        /// <summary>
        /// Width is the measured width of two digits, and height is 1.5 times the measured height
        /// of a line of kana. Convert.ToInt32 rounds both to whole pixels, taking halves to the
        /// even value. Example: a measured height of 15 gives 22.5, which rounds to 22.
        /// </summary>
        public static void cal_item_size(
            Graphics g,
            Font font,
            out int height,
            out int width)
        {
            SizeF sizef;
            sizef = g.MeasureString("99", font);
            width = Convert.ToInt32(sizef.Width);

            sizef = g.MeasureString("あいうえお", font);
            height = Convert.ToInt32(sizef.Height * 1.5f);
        }
        /// <summary>
        /// Makes the same measurement as the out-parameter overload and returns it as a Size. The
        /// two overloads must be changed together to keep their results identical.
        /// </summary>
        public static Size cal_item_size(
            Graphics g,
            Font font)
        {
            SizeF sizef;
            sizef = g.MeasureString("99", font);
            int width;
            width = Convert.ToInt32(sizef.Width);

            sizef = g.MeasureString("あいうえお", font);
            int height;
            height = Convert.ToInt32(sizef.Height * 1.5f);
                        
            Size size = new Size(width, height);
            return size;
         }

        //------------------------------------------------------------
        
        /// <summary>
        /// ファイルのフルパスからディレクトリパスを取得する
        /// </summary>
        /// <param name="fullpath">ファイルのフルパス</param>
        public static string FullPath_to_Dir(
            string fullpath)
        {
            // Splits on backslash only and rejoins every token but the last, so C:\a\b.txt gives
            // C:\a. A path with no backslash yields an empty string, and a path ending in a
            // backslash comes back without that backslash.
            string[] tokens = fullpath.Split(new char[] {'\\'});
            
            return string.Join("\\", tokens, 0, tokens.Length - 1);
        }
        
        /// <summary>
        /// ファイルのフルパスからファイル名を取得する
        /// </summary>
        /// <param name="fullpath">ファイルのフルパス</param>
        public static string FullPath_to_Filename(
            string fullpath)
        {
            // Returns the text after the last backslash, or the whole string when there is none. A
            // path ending in a backslash gives an empty string.
            string[] tokens = fullpath.Split(new char[] {'\\'});

            return tokens[tokens.Length - 1];
        }

        /// <summary>
        /// ファイルのフルパスから拡張子を除いたパスを取得する
        /// </summary>
        /// <param name="fullpath">ファイルのフルパス</param>
        public static string FullPath_to_NonExt(
            string fullpath)
        {
            // The last dot anywhere in the string is used, so C:\a\b.txt gives C:\a\b. The path
            // needs a dot: with none, LastIndexOf returns -1 and Substring throws
            // ArgumentOutOfRangeException.
            int dotPos = fullpath.LastIndexOf('.');

            string nonExtFullpath = fullpath.Substring(0, dotPos);
           
            return nonExtFullpath;
        }
       
        /// <summary>
        /// ユーザーMyDocumentパス取得処理
        /// </summary>
        public static string UserMyDocPath
        {
            get
            {
                // Unlike the AppData properties, this returns the Personal folder as it is,
                // without a product subfolder and without creating anything.
                return System.Environment.GetFolderPath(
                    System.Environment.SpecialFolder.Personal);
            }
        }

        /// <summary>
        /// ユーザーAppDataパス取得処理
        /// </summary>
        public static string UserAppDataPath
        {
            get
            {
                return GetFileSystemPath(Environment.SpecialFolder.ApplicationData);
            }
        }

        /// <summary>
        /// 全ユーザーAppDataパス取得処理
        /// </summary>
        public static string CommonAppDataPath
        {
            get
            {
                return GetFileSystemPath(Environment.SpecialFolder.CommonApplicationData);
            }
        }
        /// <summary>
        /// ローカルユーザーAppDataパス取得処理
        /// </summary>
        public static string LocalUserAppDataPath
        {
            get
            {
                return GetFileSystemPath(Environment.SpecialFolder.LocalApplicationData);
            }
        }

        /// <summary>
        /// 全ユーザーレジストリ取得処理
        /// </summary>
        public static RegistryKey CommonAppDataRegistry
        {
            get
            {
                return GetRegistryPath(Registry.LocalMachine);
            }
        }

        /// <summary>
        /// ユーザーレジストリ取得処理
        /// </summary>
        public static RegistryKey UserAppDataRegistry
        {
            get
            {
                return GetRegistryPath(Registry.CurrentUser);
            }
        }

        /// <summary>
        /// ユーザファイルシステム取得処理
        /// </summary>
        private static string GetFileSystemPath(Environment.SpecialFolder folder)
        {
            string specialPath
                = Environment.GetFolderPath(folder);

            string userAppDataPath
                = string.Format("{0}\\{1}", specialPath, Application.ProductName);
            // Locking on typeof(Application) serialises the exists-check and the create with any
            // other code in the process that locks the same object.
            lock (typeof(Application))
            {
                if (!Directory.Exists(userAppDataPath))
                {
                    // CreateDirectory also creates any missing parent folders, so the returned
                    // path exists whenever this method returns without an exception.
                    Directory.CreateDirectory(userAppDataPath);
                }
            }
            return userAppDataPath;
        }

        /// <summary>
        /// ユーザレジストリ取得処理
        /// </summary>
        private static RegistryKey GetRegistryPath(RegistryKey key)
        {
            string softwareKey;
            // This is a reference comparison against the static LocalMachine key, so any other
            // root, including CurrentUser, takes the Software branch. Registry names are
            // case-insensitive, so both spellings open the same subkey.
            if (key == Registry.LocalMachine)
            {
                softwareKey = "SOFTWARE";
            }
            else
            {
                softwareKey = "Software";
            }
            string subKeyPath
                = string.Format("{0}\\{1}", softwareKey, Application.ProductName);
            // CreateSubKey opens the key if it exists or creates it, with write access. Each call
            // returns a new RegistryKey that the caller is responsible for closing. Under
            // LocalMachine this needs rights to write there, otherwise it throws.
            return key.CreateSubKey(subKeyPath);
        }


        // Error メッセージボックス表示処理
        public static void ShowErrorMsg(
            IWin32Window owner,
            string FormatMSG,
            params object[] args)
        {
            // FormatMSG always goes through string.Format, even when args is empty. Literal braces
            // in the message must therefore be doubled, or a FormatException is thrown. The Hand
            // icon is the error icon.
            MessageBox.Show(
                owner,
                string.Format(FormatMSG, args),
                Application.ProductName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Hand);
        }

        // Warning メッセージボックス表示処理
        public static void ShowWarningMsg(
            IWin32Window owner,
            string FormatMSG,
            params object[] args)
        {
            MessageBox.Show(
                owner,
                string.Format(FormatMSG, args),
                Application.ProductName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
        }

        // Infomation メッセージボックス表示処理
        public static void ShowInfoMsg(
            IWin32Window owner,
            string FormatMSG,
            params object[] args)
        {
            MessageBox.Show(
                owner,
                string.Format(FormatMSG, args),
                Application.ProductName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);
        }

        // Infomation OK/Cancel表示処理
        public static DialogResult ShowOkCancelMsg(
            IWin32Window owner,
            string FormatMSG,
            params object[] args)
        {
            DialogResult dialog;
            // Returns OK or Cancel. Closing the box without choosing also gives Cancel.
            dialog = MessageBox.Show(
                owner,
                string.Format(FormatMSG, args),
                Application.ProductName,
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question);
            return dialog;
        }

        public static DialogResult ShowYesNoCancelMsg(
           IWin32Window owner,
           string FormatMSG,
           params object[] args)
        {
            DialogResult dialog;
            // Returns Yes, No or Cancel. Closing the box without choosing gives Cancel.
            dialog = MessageBox.Show(
                owner,
                string.Format(FormatMSG, args),
                Application.ProductName,
                MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question);
            return dialog;
        }
    }
}
