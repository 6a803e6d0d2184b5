/*
 * Holds a block's ID and number and puts the block on layer 20 at Start.
 */
using UnityEngine;

public class St097Block : MonoBehaviour
{
	public int blockID;
	public int blockNo;

	public SpriteRenderer _renderer {
		get { return GetComponent<SpriteRenderer>(); }
	}
	private void Start()
	{
		gameObject.layer = 20;
	}
}
