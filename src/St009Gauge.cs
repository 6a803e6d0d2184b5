/*
 * Displays a bar gauge whose first levelValue segments are active and the rest hidden.
 */
using UnityEngine;

public class St009Gauge : MonoBehaviour
{
    public GameObject[] level;

    void Start ()
    {
        for(int i=0;i<level.Length;++i)
        {
            level[i].SetActive(false);
        }
    }
	
	public void levelChange(int levelValue)
    {
        // Hiding all segments first lets a lower value turn the higher ones off.
        for (int i = 0; i < level.Length; ++i)
        {
            level[i].SetActive(false);
        }

        for (int i=0; i<levelValue; ++i)
        {
            level[i].SetActive(true);
        }
    }
}
