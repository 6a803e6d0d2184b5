/*
 * Holds the flower sprites; St042FlowerPanel uses each array index as a flower id.
 */
using UnityEngine;

public class St042FlowerReses : MonoBehaviour {

	public Sprite[]		_resFlws = new Sprite[7];
}
