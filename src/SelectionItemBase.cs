/*
 * Declares an empty abstract base with only a protected constructor.
 */
using System.Windows.Forms;

public abstract class SelectionItemBase : AbstractBase
{
   protected SelectionItemBase()
   {
   }
}
