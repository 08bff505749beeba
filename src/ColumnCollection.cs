/*
 * Keeps a list of Column objects on top of CollectionBase, with a typed indexer and Add, Insert,
 * Remove, IndexOf and Contains methods that pass through to the base List. Every insert or set
 * goes through OnValidate, which lets in only objects whose exact type is Column. DispCount and
 * getColumn scan the items in order, to count displayed columns or to find one by its ColumnType.
 */
using System;
using System.Collections.Generic;

namespace Jalvenor
{
    internal class ColumnCollection : System.Collections.CollectionBase
    {
        /// <summary>
        /// ColumnCollectionクラスのコンストラクタ
        /// </summary>
        public ColumnCollection() { }
        /// <summary>
        /// 表示フラグONの個数を数えるためのプロパティです。
        /// </summary>
        public int DispCount
        {
            // Counts again on every read by scanning all items; an empty collection gives 0.
            get
            {
                int count = 0;
                foreach (Column col in this.List)
                {
                    if (col.Disp)
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        /// <summary>
        /// インデックスを指定してItemを取得、または設定します。
        /// </summary>
        /// <param name="index">取得または設定するElementのゼロから始まるインデックス</param>
        public Column this[int index]
        {
            // Indexes straight into the base List, which throws for an out-of-range index. Setting
            // an item also goes through OnValidate.
            get { return (Column)this.List[index]; }
            set { this.List[index] = value; }
        }

        /// <summary>
        /// ItemをColumnCollectionの末尾に追加します。
        /// </summary>
        /// <param name="value">ColumnCollectionに追加するItem</param>
        public int Add(Column value) { return (this.List.Add(value)); }
        /// <summary>
        /// 指定したColumnCollection内のColumnが格納されている位置(インデックス)を返します。
        /// </summary>
        /// <returns>ColumnCollection内でcolumn が見つかった場合は、0 から始まるインデックス。それ以外の場合は-1。</returns>
        public int IndexOf(Column value) { return (this.List.IndexOf(value)); }
        /// <summary>
        /// ColumnCollectionにアイテムを挿入します。
        /// </summary>
        /// <param name="index">ColumnCollectionのvalueを挿入すべきインデックス</param>
        /// <param name="value">ColumnCollectionに挿入するColumn</param>
        public void Insert(int index, Column value) { this.List.Insert(index, value); }
        /// <summary>
        /// ColumnCollection内を指定(Column)検索し、一致する最初の項目を削除します。
        /// </summary>
        /// <param name="value">ColumnCollectionから削除するColumn。</param>
        public void Remove(Column value) { this.List.Remove(value); }
        /// <summary>
        /// 指定した値がColumnCollection内にあるかどうかを確認します。
        /// </summary>
        /// <param name="value">ColumnCollection内で確認するColumn。valueは null の場合があります</param>
        public bool Contains(Column value) { return (this.List.Contains(value)); }
        /// <summary>
        /// The insert, remove and set hooks add nothing to the base class; type checking is left to
        /// OnValidate.
        /// </summary>
        protected override void OnInsert(int index, object value)
        {
        }
        protected override void OnRemove(int index, object value)
        {
        }
        protected override void OnSet(int index, object oldValue, object newValue)
        {
        }
        /// <summary>
        /// Compares the exact runtime type, so a class derived from Column is rejected too. A null
        /// value fails as soon as GetType is called on it.
        /// </summary>
        protected override void OnValidate(object value)
        {
            if (value.GetType() != typeof(Column))
                throw new ArgumentException("value must be of type Int16.", "value");
        }
        /// <summary>
        /// TypeからColumnを返却する
        /// </summary>
        internal Column getColumn(ColumnType Type)
        {
            // Returns the first column in list order whose Type matches, or null when none does,
            // so with duplicate types the earliest one wins.
            Column retCol = null;
            //一致するTypeを探します。
            foreach (Column col in this.List)
            {
                if (col.Type == Type)
                {
                    retCol = col;
                    break;
                }
            }

            return retCol;
        }
    }
}
