/*
 * Defines shared enums, an interface for opening and saving a document's item list, and
 * ResourceCollection, a typed list of ResourceItem values tagged with one ColumnType. The
 * collection finds items by scanning its list in order. The string indexer looks up by ID.
 * fromText looks up by trimmed text, and returns the matching item or appends a new one, so
 * repeated texts share one item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalvenor
{
   #region ResourceCollection definision
   internal class ResourceCollection : System.Collections.CollectionBase
   {
      ColumnType m_type;
      internal ColumnType Type { get { return m_type; } }

      public ResourceCollection(ColumnType Type)
      {
         m_type = Type;
      }

      internal ResourceItem this[int index]
      {
         get { return (ResourceItem)List[index]; }
         set { List[index] = value; }
      }
      /// <summary>
      /// Linear scan that returns the first item whose ID gives CompareTo equal to 0, or null when
      /// no item matches.
      /// </summary>
      internal ResourceItem this[string ID]
      {
         get
         {
            ResourceItem item = null;
            foreach (ResourceItem temp in this.List)
            {
               if (temp.ID.CompareTo(ID) == 0)
               {
                  item = temp;
                  break;
               }
            }
            return item;
         }
      }

      public int Add(ResourceItem value)
      {
         return (List.Add(value));
      }

      public int IndexOf(ResourceItem value)
      {
         return (List.IndexOf(value));
      }

      public void Insert(int index, ResourceItem value)
      {
         List.Insert(index, value);
      }

      public void Remove(ResourceItem value)
      {
         List.Remove(value);
      }

      public bool Contains(ResourceItem value)
      {
         return (List.Contains(value));
      }

      protected override void OnInsert(int index, Object value)
      {
      }

      protected override void OnRemove(int index, Object value)
      {
      }

      protected override void OnSet(int index, Object oldValue, Object newValue)
      {
      }

      protected override void OnValidate(Object value)
      {
         // This is an exact type test, so a subclass of ResourceItem is rejected as well; a null
         // value fails at GetType with a NullReferenceException.
         if (value.GetType() != typeof(ResourceItem))
         {
            throw new ArgumentException("value must be of type Int16.", "value");
         }
      }


      /// <summary>
      /// Trims the input and returns the item whose Text equals it, adding new ResourceItem(Text)
      /// when none exists; for example "  A " finds an existing "A". Null or blank input returns a
      /// fresh ResourceItem() that is not added.
      /// </summary>
      internal ResourceItem fromText(string Text)
      {
         ResourceItem item = new ResourceItem();
         if (null != Text)
         {
            Text = Text.Trim();
            if (Text.Length > 0)
            {
               foreach (ResourceItem temp in this.List)
               {
                  if (temp.Text.CompareTo(Text) == 0)
                  {
                     return temp;
                  }
               }
               item = new ResourceItem(Text);
               Add(item);
            }
         }
         return item;
      }
   }
   #endregion

   #region TextAlign
   public enum TextAlign { LEFT = 0, CENTER, RIGHT };
   #endregion

   #region ColumnType
   public enum ColumnType
   {
      /// <summary>
      /// Members count up from NO = 0, so CHECKED is 1 and DAYS is 13; inserting a member shifts
      /// every later value.
      /// </summary>
      NO = 0,
      CHECKED,
      TEXT,
      FROM,
      TO,
      PLAN_FROM,
      PLAN_TO,
      PROGRESS,
      RESOURCE1,
      RESOURCE2,
      MEMO,
      NUMBER1,
      NUMBER2,
      DAYS
   };
   #endregion

   #region TaskLayout
   public enum TaskLayout { LAYOUT1 = 0, LAYOUT2, LAYOUT3 };
   #endregion

   #region TaskColorType
   public enum TaskColorType { RESOURCE1, RESOURCE2, COMMON };
   #endregion

   #region BarType
   public enum BarType { LINE, RECT };
   #endregion

   #region DocStatus
   internal enum DocStatus { UNLOADED, LOADED, NEW };
   #endregion

   #region IProjectDocIF
   internal interface IProjectDocIF
   {
      /// <summary>
      /// Open reports success as a bool and hands back the items through the out list; Save
      /// receives the items to write.
      /// </summary>
      bool Open(out System.Collections.Generic.List<Jalvenor.Item> Items);

      bool Save(System.Collections.Generic.List<Jalvenor.Item> Items);
   }
   #endregion
}
