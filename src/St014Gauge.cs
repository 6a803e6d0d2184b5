/*
 * Displays a bar gauge with the first levelValue segments active and the rest hidden.
 */
using UnityEngine;

public class St014Gauge : MonoBehaviour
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
        // Hiding every segment first lets a lower value turn the upper ones off.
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
