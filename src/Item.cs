/*
 * Holds one item's definition along with its unlock and use-count state; both state fields are
 * private but serialized. use() changes the count only for an unlocked item that still has uses
 * left.
 */
using UnityEngine;
using System;

[Serializable]
public class Item
{
    private const string SAVE_KEY = "ITEM";
    private const string PREFIX_FORMAT = "{0:000}";
    
    private const string KEY_SLOT_ID   = "slotID";
    private const string KEY_UNLOCK    = "unlock";
    private const string KEY_USE_COUNT = "useCount";
    
    public int ID;
    public string StringID;
    public string Name;
    public string Comment;
    public int SlotID;
    public int MaxUseCount;
    public string FileName;
    
    [SerializeField] private bool mIsUnLock;
    [SerializeField] private int  mUseCount;

    public int getID()
    {
        return ID;
    }
    
    public string getStringID()
    {
        return StringID;
    }
    
    
    public string getName()
    {
        return Name;
    }
    
    
    public int getSlotID()
    {
        return SlotID;
    }
    
    
    public string getComment()
    {
        return Comment;
    }

    // 未所持判定
    public void setUnLock(bool iIsUnLock)
    {
        mIsUnLock = iIsUnLock;
    }
    
    // 解除アイテム?
    public bool isUnLock()
    {
        return mIsUnLock;
    }
    
    // 使い切ったか
    public bool isUseFinish()
    {
        // With MaxUseCount 2, the first two use() calls succeed and the third returns false; a
        // MaxUseCount of 0 counts as used up from the start.
        return mUseCount >= MaxUseCount;
    }
    
    // 誰かが使ったことがあるか
    public bool isUsed()
    {
        return mUseCount > 0;
    }
    
    // 使う
    public bool use()
    {
        if (!isUnLock())
        {
            return false;
        }
        
        if (isUseFinish())
        {
            return false;
        }
        
        mUseCount += 1;
        return true;
    }
}
