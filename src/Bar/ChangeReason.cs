/*
 * Names the kinds of bar change: NONE (zero), MOVE, FROM and TO.
 */
using System.Windows.Forms;

namespace Jalvenor.Bar
{
   internal enum ChangeReason
   {
      NONE = 0
      ,MOVE
      ,FROM
      ,TO
   };
}
