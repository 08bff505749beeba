/*
 * Lists selection states, from NONE (zero) through the selected and focused combinations.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Jalvenor.Cmn;

namespace Jalvenor.List
{
   internal enum SelectedType
   {
      NONE = 0,
      SELECTED_CUR_NO_FOCUSED,
      SELECTED_CUR_FOCUSED,
      SELECTED_NO_FOCUSED,
      SELECTED_FOCUSED
   }
}
