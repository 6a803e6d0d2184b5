/*
 * Only holds an inspector-set array of default panel sprites.
 */
using UnityEngine;

public class St066Panel : MonoBehaviour 
{
	// Local value *****************************************************

    //回答するパネルDefault画像
    public Sprite[] _sprite;
}
