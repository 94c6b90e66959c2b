/*
 * Two small holders, one for undo and one for redo, each keep a menu item, its click handler and a
 * 16 by 16 bitmap made from an icon; both constructors are private, so only the class itself can
 * build one.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SnapPlusV2.Menus
{
   class UndoMenu
   {
      EventHandler UndoHandler;
      ToolStripMenuItem MenuItem;
      Image Image;
      private UndoMenu( ToolStripMenuItem menuItem, EventHandler eH, Icon icon )
      {
         MenuItem = menuItem;
         UndoHandler = eH;
         Image = new Icon(icon,16,16).ToBitmap();
      }
   }

   class RedoMenu
   {
      EventHandler RedoHandler;
      ToolStripMenuItem MenuItem;
      Image Image;
      private RedoMenu( ToolStripMenuItem menuItem, EventHandler eH, Icon icon )
      {
         MenuItem = menuItem;
         RedoHandler = eH;
         Image = new Icon(icon,16,16).ToBitmap();
      }
   }
}
