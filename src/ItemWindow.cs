/*
 * Manages six item slots cloned from a template, plus a selector marker for the chosen slot;
 * mSelectNo is -1 when nothing is selected. Items is fetched in Start, so setItem and addItem need
 * Start to have run. Taps arrive through the TouchUpCtrl set up in Awake, and only a slot holding
 * an active item can be selected.
 */
using UnityEngine;

public class ItemWindow : MonoBehaviour
{
    private const int ITEM_COUNT = 6;
    public GameObject _selector;
    public GameObject _itemBoxRes;
    
    [HideInInspector]
    public ItemBox[] _itemBoxes;
    
    private Items mItems;
    
    private int mSelectNo = -1;
    
    void Awake()
    {
        //親の取得
        Transform parent = _itemBoxRes.transform.parent;
        
        _itemBoxes = new ItemBox[ITEM_COUNT];
        
        // Each box is a button that sends its taps to actionTapItem.
        TouchUpCtrl aButton = _itemBoxRes.GetComponent<TouchUpCtrl>();
        // Set on the template before cloning, so each Instantiate copy carries the same receiver
        // settings.
        aButton._RecvObject = gameObject;
        aButton._RecvMethod = "TapItem";
        aButton._ActionCamera = Camera.main;
        
        //選択枠を生成
        for(int i = 0; i < ITEM_COUNT; i++)
        {
            GameObject newObj = Instantiate(_itemBoxRes);
            
            newObj.name = "ItemBox" + (i + 1).ToString("00");
            newObj.transform.parent = parent;

            _itemBoxes[i] = newObj.GetComponent<ItemBox>();
        }
        mSelectNo = -1;
        _selector.SetActive(false);
        
        // The template is destroyed once cloned, leaving only the six copies.
        Destroy(_itemBoxRes);
    }
    
    private void Start()
    {
        mItems = SingletonMonoBehaviour<Items>.GetInstance();
    }
    
    
    #region Public Methods
    
    // 選択しているアイテムを取得する.
    public Item getSelectItem()
    {
        if (mSelectNo >= 0 && mSelectNo < ITEM_COUNT)
        {
            // Returns the item even if its slot was released after being selected.
            return _itemBoxes[mSelectNo]._item;
        }
        return null;
    }
    
    // スロットにアイテムをセット
    public void setItem(string iItemId, int iSlotNo, bool iActive = true)
    {
        Item aItem = mItems.GetItem(iItemId);
        // iSlotNo must be 0 to 5; an unknown id gives a null item, which set shows as an empty
        // slot.
        _itemBoxes[iSlotNo].set(aItem, iActive);
    }
    
    // アイテムを追加する.
    public void addItem(string iItemId)
    {
        // An item already in a slot is shown white and made usable again.
        foreach (ItemBox itembox in _itemBoxes)
        {
            if (itembox._item != null && itembox._item.StringID == iItemId)
            {
                itembox._renderer.color = Color.white;
                itembox._active = true;
                return;
            }
        }
        
        Item aItem = mItems.GetItem(iItemId);
        int  aSlotNo = -1;
        // Takes the first empty slot; failing that, it overwrites the first slot whose item is
        // inactive. With slots A active, B inactive, then empty, the empty slot 2 wins; with no
        // empty slot, B's slot 1 is reused.
        for (int aCounter = 0; aCounter < ITEM_COUNT; aCounter ++)
        {
            if (_itemBoxes[aCounter]._item == null)
            {
                aSlotNo = aCounter;
                break;
            }
            else if (_itemBoxes[aCounter]._active == false)
            {
                if (aSlotNo == -1)
                {
                    aSlotNo = aCounter;
                }
            }
        }
        if (aSlotNo != -1)
        {
            _itemBoxes[aSlotNo].set(aItem, true);
        }
        else
        {
            Debug.LogWarning("Warning! : Null slot was not found.");
        }
    }
    
    // アイテムを解放する.
    public void releaseItem(string iItemId)
    {
        for (int aSlotNo = 0; aSlotNo < ITEM_COUNT; aSlotNo ++)
        {
            if (_itemBoxes[aSlotNo]._item != null && _itemBoxes[aSlotNo]._item.StringID == iItemId)
            {
                // The item stays in its slot, grayed, so addItem with the same id makes it usable
                // again in place.
                _itemBoxes[aSlotNo].release();
            }
        }
    }
    
    // アイテムの初期化
    public void reset()
    {
        foreach (ItemBox itembox in _itemBoxes)
        {
            itembox.set(null, false);
            mSelectNo = -1;
            _selector.SetActive(false);
        }
    }
    
    #endregion
    
    #region Private Methods
    
    // アイテムをタップ
    private void actionTapItem(GameObject iObject)
    {
        Debug.Log("Tap Item : " + iObject);
        ItemBox aBox = iObject.GetComponent<ItemBox>();
        // Tapping an empty or inactive slot clears the selection.
        if (aBox._item == null || !aBox._active)
        {
            mSelectNo = -1;
            _selector.SetActive(false);
            return;
        }
        for (int aSlotNo = 0; aSlotNo < ITEM_COUNT; aSlotNo ++)
        {
            if (_itemBoxes[aSlotNo].gameObject == iObject)
            {
                
                    _selector.SetActive(true);
        
                mSelectNo = aSlotNo;
                _selector.transform.parent = _itemBoxes[mSelectNo].transform;
                // The selector is parented to the chosen box so it follows the box, and it is
                // offset slightly toward negative z.
                _selector.transform.localPosition = Vector3.forward * -0.00001f;
                break;
            }
        }
    }
    
    #endregion
}
