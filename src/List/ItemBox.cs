/*
 * Serializable holder for an untyped ArrayList of items; the list starts empty, and the setter can
 * replace it, including with null.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace Jalvenor.List
{
  [Serializable]
  class ItemBox
  {
    internal ArrayList Items
    {
      get { return m_items; }
      set { m_items = value; }
    }
    private ArrayList m_items = new ArrayList();

    #region コンストラクション

    public ItemBox()
    {
    }
    #endregion コンストラクション
  }
}
