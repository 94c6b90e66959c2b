/*
 * Keeps a drop-down menu of recently opened database files, loaded from and saved back to the
 * application settings. The constructor fills the menu from the saved list through Add. Each Add
 * appends one item, sorts all items newest first by each file's last write time, trims the list to
 * the configured size, and rebuilds both the menu and the name dictionary. Every item's click goes
 * to the one handler passed in, and SaveSettings writes the dictionary's names back to the
 * settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace SnapPlusV2.Menus
{
   public class RecentDatabasesMenu
   {
      Dictionary<string, ToolStripMenuItem> RecentDatabases;
      EventHandler OpenDatabaseHandler;
      ToolStripMenuItem MenuItem;
      Image ItemImage;

      public RecentDatabasesMenu(ToolStripMenuItem menuItem, EventHandler eH, Icon icon)
      {
         MenuItem = menuItem;
         OpenDatabaseHandler = eH;
         ItemImage = new Icon(icon,16,16).ToBitmap();
         RecentDatabases = new Dictionary<string, ToolStripMenuItem>(10);
         // The names of the databases used for training and exercises are confusing
         // so we should exclude them from the list
         MenuItem.DropDownItems.Clear();
         foreach( string fileName in Properties.Settings.Default.RecentDatabases )
         {
            // A name is skipped here only when it contains both words, the same test Add makes;
            // the literal entry "none" is also left out.
            if( fileName.Contains("Training") && fileName.Contains("SampleFarmV2") )
            {
            }
            else if (fileName != "none") Add(fileName);
         }

      }

      /// <summary>
      /// Orders items newest first; a file that does not exist gets the earliest possible date, so
      /// it sorts last and is the first to be trimmed.
      /// </summary>
      private class compareMenuItemsByDate : IComparer
      {
         int IComparer.Compare( Object a, Object b )
         {
            ToolStripMenuItem aMI = (ToolStripMenuItem)a;
            ToolStripMenuItem bMI = (ToolStripMenuItem)b;

            DateTime aDT = File.Exists(aMI.Text)? File.GetLastWriteTime(aMI.Text): default(DateTime);
            DateTime bDT = File.Exists(bMI.Text)? File.GetLastWriteTime(bMI.Text): default(DateTime);
            if (aDT < bDT) return 1;
            else if (bDT < aDT) return -1;
            else return 0;
         }
      }

      public void Add( string fileName )
      {
         if (fileName.Contains("Training") && fileName.Contains("SampleFarmV2"))
             return;

         if( RecentDatabases.ContainsKey(fileName) )
         {
            return;
         }

         // Add to the Menu
         ToolStripMenuItem tsmi = new ToolStripMenuItem();
         tsmi.Text = fileName;
         tsmi.Image = ItemImage;
         // The item itself is the sender of Click, so the shared handler can read the chosen file
         // name from the item's Text.
         tsmi.Click += new System.EventHandler(OpenDatabaseHandler.Invoke);
         MenuItem.DropDownItems.Add( tsmi );

         // Sort the Menu by date
         ArrayList MenuOrder = new ArrayList( MenuItem.DropDownItems );
         MenuOrder.Sort( new compareMenuItemsByDate() );
         // For example, with a size of 5 and a sixth file added, the sixth entry after sorting is
         // dropped: the oldest file, or one that no longer exists.
         while( MenuOrder.Count > Properties.Settings.Default.RecentDatabasesSize )
         {
            MenuOrder.RemoveAt(MenuOrder.Count-1);
         }

         // Rebuild the Menu in sorted order
         Clear();
         foreach( ToolStripMenuItem mi in MenuOrder )
         {
            MenuItem.DropDownItems.Add( mi );
            RecentDatabases[mi.Text] = tsmi;
         }
      }

      public void Clear()
      {
         RecentDatabases.Clear();
         MenuItem.DropDownItems.Clear();
      }

      public void SaveSettings()
      {
         // A new collection is assigned (not the saved one changed in place), so the settings
         // provider sees the change and saves it.
         System.Collections.Specialized.StringCollection recent = new System.Collections.Specialized.StringCollection();
         foreach( string fileName in RecentDatabases.Keys )
         {
            recent.Add( fileName );
         }
         Properties.Settings.Default.RecentDatabases = recent;
      }

      /// <summary>
      /// Drops the name from the dictionary only, so SaveSettings leaves it out; the menu's items
      /// are not touched.
      /// </summary>
      public void Remove( string fileName )
      {
         RecentDatabases.Remove(fileName);
      }
   }
}
