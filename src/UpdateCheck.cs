/*
 * Checks for a newer release by reading a version list in XML and comparing the listed version
 * with the running application's version. Check calls loadUpdateXml, which fills Version, UpdateDT
 * and Reasons from the entry whose product name matches, and only when that succeeds calls
 * compareVersion. Checked is then set whether or not the lookup worked. Errors in each step are
 * caught and logged through Common.printErr, so a failed check looks like no update to the caller.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

using Jalvenor.Cmn;

namespace Jalvenor
{
    /// <summary>
    /// 更新チェッククラス
    /// </summary>
    class UpdateCheck
    {
        #region プロパティ
        private bool m_cheked;
        public bool Checked
        {
            get { return m_cheked; }
        }

        private bool m_versionup;
        public bool VersionUP
        {
            get { return m_versionup; }
        }

        private string m_version;
        public string Version
        {
            get { return m_version; }
        }

        private string m_updatedt;
        public string UpdateDT
        {
            get { return m_updatedt; }
        }

        /// <summary>
        /// Only ever added to, so a second Check appends the reasons again.
        /// </summary>
        private List<string> m_reasons = new List<string>();
        public List<string> Reasons
        {
            get { return m_reasons; }
        }
        #endregion

        #region 内部関数
        /// <summary>
        /// バージョン情報リストファイルからバージョン情報を取得
        /// </summary>
        /// <returns>対象製品のバージョン情報取得=true/失敗=false</returns>
        private bool loadUpdateXml()
        {
            bool ret = false;
            try
            {
                // XMLファイルを読み込む
                XmlDocument doc = new XmlDocument();
                // With no resolver the document does not fetch external resources, such as DTDs,
                // referenced by the file.
                doc.XmlResolver = null;
                doc.Load(
                    Jalvenor.Properties.Resources.URL_JALVENOR_VERSION_XML);

                //
                XmlNodeList prodnodes = doc.DocumentElement.SelectNodes("/productlist/product");

                // Each product whose name attribute matches Application.ProductName, ignoring
                // case, is processed; a later match overwrites Version and UpdateDT and adds its
                // reasons after the earlier ones. A product without a name attribute throws and
                // ends the search.
                foreach (XmlNode prodnode in prodnodes)
                {
                    // 製品名一致チェック
                    if (string.Compare(
                        prodnode.Attributes["name"].Value,
                        Application.ProductName, true) == 0)
                    {
                        // version and update are required: a missing one gives a null node, which
                        // throws into the catch.
                        XmlNode tmpnode = prodnode.SelectSingleNode("version");
                        m_version = tmpnode.InnerText;

                        //更新日時取得
                        tmpnode = prodnode.SelectSingleNode("update");
                        m_updatedt = tmpnode.InnerText;

                        //変更理由取得
                        tmpnode = prodnode.SelectSingleNode("reasons");
                        // reasons is optional, but each child under it needs a description
                        // element, or the null desnode throws into the catch.
                        if (tmpnode != null)
                        {
                            for (int cnt = 0; cnt < tmpnode.ChildNodes.Count; cnt++)
                            {
                                XmlNode reasonnode = tmpnode.ChildNodes[cnt];
                                XmlNode desnode = reasonnode.SelectSingleNode("description");
                                m_reasons.Add(desnode.InnerText);
                            }
                        }
                        //
                        ret = true;

                    }
                }
            }
            catch (Exception ex)
            {
                // Returns ret as it stands, so a failure after an earlier product already matched
                // still returns true.
                Common.printErr("UpdateCheck::loadUpdateXml {0}", ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// バージョン番号比較
        /// </summary>
        /// <param name="newversion"></param>
        /// <param name="oldversion"></param>
        /// <returns></returns>
        private bool compareVersion(string newversion, string oldversion)
        {
            bool ret = false;
            try
            {
                // Both versions are split on dots and the shorter is padded with "0" segments:
                // "1.2.10" against "1.2" compares as 1.2.10 against 1.2.0.
                string[] newverary = newversion.Split('.');
                string[] oldverary = oldversion.Split('.');
                // 配列数確認。もし異なるなら長い方を正とし数を合わせる。
                if (newverary.Length > oldverary.Length)
                {
                    int cnt = newverary.Length - oldverary.Length;
                    ArrayList ary = new ArrayList();
                    for (int ii = 0; ii < oldverary.Length; ii++)
                    {
                        ary.Add(oldverary[ii]);
                    }
                    for (int ii = 0; ii < cnt; ii++)
                    {
                        ary.Add("0");
                    }
                    oldverary = (string[])ary.ToArray(typeof(string));
                }
                else if (oldverary.Length > newverary.Length)
                {
                    int cnt = oldverary.Length - newverary.Length;
                    ArrayList ary = new ArrayList();
                    for (int ii = 0; ii < newverary.Length; ii++)
                    {
                        ary.Add(newverary[ii]);
                    }
                    for (int ii = 0; ii < cnt; ii++)
                    {
                        ary.Add("0");
                    }
                    newverary = (string[])ary.ToArray(typeof(string));
                }

                // 各版数毎に比較する
                for (int ii = 0; ii < newverary.Length; ii++)
                {
                    int newver = int.Parse(newverary[ii]);
                    int oldver = int.Parse(oldverary[ii]);
                    ret = (newver > oldver ? true : false);
                    if (ret || newver < oldver)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.printErr("UpdateCheck::compareVersion {0}", ex.Message);
            }
            return ret;

        }

        #endregion

        #region Publicメソッド
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UpdateCheck()
        {

        }

        /// <summary>
        /// バージョンアップチェック
        /// </summary>
        /// <returns>バージョンアップ可能=true/不要or失敗=false</returns>
        public bool Check()
        {
            try
            {
                if (loadUpdateXml())
                {
                    // Without a successful load m_versionup keeps its earlier value, false on a
                    // fresh instance.
                    m_versionup = compareVersion(m_version, Application.ProductVersion);
                }
            }
            catch (Exception ex)
            {
                Common.printErr("UpdateCheck::Check {0}", ex.Message);
                m_versionup = false;
            }
            // Checked records only that a check ran, not that it succeeded.
            m_cheked = true;
            return m_versionup;
        }

        #endregion


    }
}
