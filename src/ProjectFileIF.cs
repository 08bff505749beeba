/*
 * Implements IProjectDocIF by building project trees in memory: Open reads no file and returns two
 * top-level Items with identical trees of phases and tasks, up to three levels below each project.
 * Each nested Add uses the last-added child as its insertion point, so every task attaches to the
 * phase added just before it.
 */
using System;
using System.Collections.Generic;

namespace Jalvenor
{
  class ProjectFileIF : IProjectDocIF
  {
    #region IProjectDocIF メンバ

    /// <summary>
    /// Items is always assigned a new list, and the method returns true.
    /// </summary>
    public bool Open(out List<Item> Items)
    {
      bool ret = true;

      Items = new List<Item>();

      Item item;

      // item serves as the current project root; it is reassigned for the second project, which is
      // built the same way.
      item = new Item("Test Project1");
      Items.Add(item);

      item.Childs.Add(new Item("調査"));
      // Childs[Count - 1] is the phase added on the line above, so these three become its
      // children.
      item.Childs[item.Childs.Count - 1].Childs.Add(new Item("アーキテクチャー調査"));
      item.Childs[item.Childs.Count - 1].Childs.Add(new Item("ハードウェア調査"));
      item.Childs[item.Childs.Count - 1].Childs.Add(new Item("業務調査"));

      item.Childs.Add(new Item("用件定義"));

      item.Childs.Add(new Item("設計"));
      item.Childs[item.Childs.Count - 1].Childs.Add(new Item("アーキテクチャー設計"));
      item.Childs[item.Childs.Count - 1].Childs.Add(new Item("システム設計"));
      // This indexes the last child of the last phase, the second child of the design phase, so
      // the two tasks below become third-level children under it.
      item.Childs[item.Childs.Count - 1].Childs[item.Childs[item.Childs.Count - 1].Childs.Count - 1].Childs.Add(new Item("基本設計"));
      item.Childs[item.Childs.Count - 1].Childs[item.Childs[item.Childs.Count - 1].Childs.Count - 1].Childs.Add(new Item("詳細設計"));

      item.Childs.Add(new Item("実装"));
      item.Childs[item.Childs.Count - 1].Childs.Add(new Item("サーバー実装"));
      item.Childs[item.Childs.Count - 1].Childs.Add(new Item("クライアント実装"));

      item.Childs.Add(new Item("検証"));
      item.Childs[item.Childs.Count - 1].Childs.Add(new Item("単体テスト"));
      item.Childs[item.Childs.Count - 1].Childs.Add(new Item("ITa"));
      item.Childs[item.Childs.Count - 1].Childs.Add(new Item("ITb"));

      // The second project gets its own new Item objects, so no Item object is shared between the
      // two trees.
      item = new Item("Test Project2");
      Items.Add(item);

      item.Childs.Add(new Item("調査"));
      item.Childs[item.Childs.Count - 1].Childs.Add(new Item("アーキテクチャー調査"));
      item.Childs[item.Childs.Count - 1].Childs.Add(new Item("ハードウェア調査"));
      item.Childs[item.Childs.Count - 1].Childs.Add(new Item("業務調査"));

      item.Childs.Add(new Item("用件定義"));

      item.Childs.Add(new Item("設計"));
      item.Childs[item.Childs.Count - 1].Childs.Add(new Item("アーキテクチャー設計"));
      item.Childs[item.Childs.Count - 1].Childs.Add(new Item("システム設計"));
      item.Childs[item.Childs.Count - 1].Childs[item.Childs[item.Childs.Count - 1].Childs.Count - 1].Childs.Add(new Item("基本設計"));
      item.Childs[item.Childs.Count - 1].Childs[item.Childs[item.Childs.Count - 1].Childs.Count - 1].Childs.Add(new Item("詳細設計"));

      item.Childs.Add(new Item("実装"));
      item.Childs[item.Childs.Count - 1].Childs.Add(new Item("サーバー実装"));
      item.Childs[item.Childs.Count - 1].Childs.Add(new Item("クライアント実装"));

      item.Childs.Add(new Item("検証"));
      item.Childs[item.Childs.Count - 1].Childs.Add(new Item("単体テスト"));
      item.Childs[item.Childs.Count - 1].Childs.Add(new Item("ITa"));
      item.Childs[item.Childs.Count - 1].Childs.Add(new Item("ITb"));

      // ret is never changed from its initial true.
      return ret;
    }

    public bool Save(List<Item> Items)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    #endregion
  }
}
