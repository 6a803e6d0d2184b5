using UnityEngine;

/// <summary>
/// Colours every sprite renderer in its object's tree at once, hidden ones included.
/// </summary>
public class RendererGroup : MonoBehaviour
{
	public void setColor(float iR, float iG, float iB, float iA)
	{
		foreach(SpriteRenderer aRenderer in GetComponentsInChildren<SpriteRenderer>(true)) {
			aRenderer.color = new Color(iR, iG, iB, iA);
		}
	}
}
