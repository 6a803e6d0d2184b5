/*
 * Shows one item slot: set loads the item's icon from Resources, white when active and gray when
 * not, and release grays the slot while keeping its item.
 */
using UnityEngine;

public class ItemBox : MonoBehaviour
{
    public SpriteRenderer _renderer;
    
    public bool _active;
    [HideInInspector] public Item  _item;
    
    public void set(Item iItem, bool iActive)
    {
        _item = iItem;
        _active = iActive;
        
        if (_item != null)
        {
            _renderer.sprite = Resources.Load<Sprite>("NoDL_Textures/00_item/" + _item.FileName);
            if (_active)
            {
                _renderer.color = Color.white;
            }
            else
            {
                _renderer.color = Color.gray;
            }
        }
        else
        {
            // A null item clears the icon but keeps the color from any earlier set.
            _renderer.sprite = null;
        }
    }
    
    public void release()
    {
        _active = false;
        if (_renderer.sprite != null)
        {
            _renderer.color = Color.gray;
        }
    }
}
