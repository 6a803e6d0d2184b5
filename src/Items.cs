/*
 * Holds the item catalog as a singleton. Initialize builds an ID dictionary from List for
 * GetItem(int), while GetItem(string) scans List in order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Items : XMLSingleton<Items>
{
    private const string RESOURCE_PATH_FORMAT = "00_item/item";
    private const string SAVE_KEY = "ITEMS";
    
    public Item[] List;
    private ItemDictionary mItemDictionary;
    
    public Item[] GetItems()
    {
        return List;
    }
    
    public Item GetItem(int iID)
    {
        // An unknown ID gives null instead of throwing.
        return mItemDictionary.ContainsKey(iID) ? mItemDictionary[iID] : null;
    }
    
    public Item GetItem(string iStringID)
    {
        
        foreach (Item item in List)
        {
            // When several items share a StringID, the first match is returned.
            if (iStringID.Equals(item.getStringID()))
            {
                return item;
            }
        }
        return null;
    }
    
    protected override void Initialize()
    {
        mItemDictionary = new ItemDictionary(List, 0);
    }
    
    [Serializable]
    private class ItemDictionary : Dictionary<int, Item>
    {
        public ItemDictionary(Item[] iList, int iInvalid)
        {
            if (iList == null)
            {
                return;
            }
            foreach (Item anItem in iList)
            {
                if (anItem != null)
                {
                    // Assigning through the indexer lets a later item with the same ID replace an
                    // earlier one; null entries are skipped.
                    this[anItem.getID()] = anItem;
                }
            }
        }
    }
}
