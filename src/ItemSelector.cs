/*
 * Models a radio-button list for a customized file dialog. It holds an ordered set of item
 * controls, a selected index and a chain of selection-changed handlers. Until the control has a
 * parent, SetSelectedIndex only stores the index. Once parented, the index is range-checked and
 * the parent is marked dirty. ApplyTo pushes the list, its items and any selection into the native
 * customize interface, then raises a state change. RaiseChangeNotification runs the handler chain
 * only while the control is enabled.
 */
using System;
using System.Collections.ObjectModel;

using Microsoft.WindowsAPICodePack.Dialogs;

[System.Windows.Markup.ContentProperty("Items")]
public sealed class ItemSelector : DialogControl, IInteropCommon
{
   /// <summary>
   /// Item order defines the indices passed to AddControlItem and SetSelectedControlItem, so
   /// position 0 is the first radio button.
   /// </summary>
   private readonly Collection<UIControl> _items;
   /// <summary>
   /// A value of -1 means nothing is selected; ApplyTo accepts only -1 or an index inside the item
   /// range.
   /// </summary>
   private int _selectedIndex;
   /// <summary>
   /// The chain starts as the shared no-op handler, which outside callers cannot remove, so
   /// RaiseChangeNotification can invoke it without a null check.
   /// </summary>
   private EventHandler _selectedIndexChanged;

   private static EventHandler _defaultSelectedIndexChanged;

   public ItemSelector()
   {
      this._items = new Collection<UIControl>();
      this._selectedIndex = -1;

      // Created lazily and shared by every instance, so all selectors begin with the same
      // delegate.
      if (ItemSelector._defaultSelectedIndexChanged == null)
      {
         ItemSelector._defaultSelectedIndexChanged = new EventHandler(ItemSelector.Default_SelectedIndexChanged);
      }

      this._selectedIndexChanged = ItemSelector._defaultSelectedIndexChanged;
   }

   public Collection<UIControl> GetItems()
   {
      return this._items;
   }

   public int GetSelectedIndex()
   {
      return this._selectedIndex;
   }

   public void SetSelectedIndex(int value)
   {
      // Setting the current value again returns early, so the parent is not marked dirty.
      if (this._selectedIndex == value)
      {
         return;
      }

      // If we don't have native dialog yet, simply set the index
      // so that we can set it later when the native dialog sends the OnControlActivating events
      if (this.GetParent() == null)
      {
         this._selectedIndex = value;
      }
      else
      {
         // With a parent, only 0 through Count-1 is accepted; for example, with 3 items, 3 or -1
         // throws.
         if (value >= 0 && value < this._items.Count)
         {
            this._selectedIndex = value;
            this.DirtyParent(StringResources.GetResourceString(-1661661220));
         }
         else
         {
            throw new System.IndexOutOfRangeException(LocalizedMessages.ItemCollectionInvalidIndex());
         }
      }
   }

   public void AddSelectionChanged(EventHandler value)
   {
      EventHandler handler = this._selectedIndexChanged;
      EventHandler eventHandler;
      // The compare-exchange loop retries when another thread replaced the chain between the read
      // and the swap, so no concurrent add is lost.
      do
      {
         eventHandler = handler;
         EventHandler combined = (EventHandler)Delegate.Combine(eventHandler, value);
         handler = System.Threading.Interlocked.CompareExchange(ref this._selectedIndexChanged, combined, eventHandler);
      } while (handler != eventHandler);
   }

   public void RemoveSelectionChanged(EventHandler value)
   {
      EventHandler handler = this._selectedIndexChanged;
      EventHandler eventHandler;
      do
      {
         eventHandler = handler;
         handler = System.Threading.Interlocked.CompareExchange(ref this._selectedIndexChanged, (EventHandler)Delegate.Remove(eventHandler, value), eventHandler);
      } while (handler != eventHandler);
   }

   // ItemSelectedIndexChange event
   void IInteropCommon.RaiseChangeNotification()
   {
      // Disabled controls swallow the notification.
      if (GetEnabled())
      {
         this._selectedIndexChanged(this, EventArgs.Empty);
      }
   }

   internal override void ApplyTo(IFileDialogCustomize customize)
   {
      customize.AddRadioButtonList(this.GetId());

      for (int i = 0; i < this._items.Count; ++i)
      {
         customize.AddControlItem(GetId(), i, this._items[i].GetText());
      }

      // An out-of-range index stored before parenting is only caught here, after the items were
      // already added.
      if (this._selectedIndex >= 0 && this._selectedIndex < this._items.Count)
      {
         customize.SetSelectedControlItem(this.GetId(), this._selectedIndex);
      }
      else if (this._selectedIndex != -1)
      {
         throw new System.IndexOutOfRangeException(LocalizedMessages.ItemCollectionInvalidIndex());
      }

      RaiseStateChanged();
   }

   private static void Default_SelectedIndexChanged(object sender, EventArgs args)
   {
   }
}
