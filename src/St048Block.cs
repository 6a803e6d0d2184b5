/*
 * A rotatable tile: blocks not of type 3 cycle _no from 0 to 3 on turn and show the matching
 * sprite, type 3 stays fixed at 0, and changeToTrue switches to the solved sprite.
 */
using UnityEngine;

public class St048Block : MonoBehaviour {
    public St048BlockReses _blockReses;
    public int _type;
    public int _no;
    public int _trueNo;
    
    private SpriteRenderer mRenderer;

    void Awake () {
        mRenderer = GetComponent<SpriteRenderer>();
        // Type 3 is forced to 0, so the panel can only clear if its _trueNo is 0.
        if(_type == 3) {
            _no = 0;
        }
        // Layer 20 is the mask the panel uses when picking the tapped block.
        gameObject.layer = 20;
        mRenderer.sprite = _blockReses.getRes(_type, _no);
    }

    public void turn() {
        if(_type != 3) {
            _no++;
            if(_no > 3) {
                _no = 0;
            }
            mRenderer.sprite = _blockReses.getRes(_type, _no);
        }
    }

    public void changeToTrue() {
        _no = _trueNo;
        mRenderer.sprite = _blockReses.getTrueRes(_type, _trueNo); 
    }
}
