/*
 * A flower tile with an id; it moves itself to layer 20, the layer that St042FlowerPanel's tap
 * lookup masks.
 */
using UnityEngine;

public class St042Flower : MonoBehaviour {

	public int				_flowerId;

	public SpriteRenderer	_renderer{
		get{
			return GetComponent<SpriteRenderer>();
		}
	}

	void Start(){
		gameObject.layer = 20;
	}
}
