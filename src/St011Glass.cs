/*
 * Plays the glass-breaking effect once. Start freezes and hides the animator. play swaps the
 * sprite for the running animation, and 0.9 seconds later setBroken marks the glass broken.
 */
using UnityEngine;

public class St011Glass : MonoBehaviour
{
    public Animator _animator;

    [HideInInspector]
    public bool _wasBroken;

    SpriteRenderer mRenderer;

    void Start()
    {
        mRenderer = GetComponent<SpriteRenderer>();

        _animator.speed = 0;
        _animator.gameObject.SetActive(false);
    }

    [ContextMenu("play")]
    public void play()
    {
        if (_wasBroken == false)
        {
            // Repeated calls, such as one per frame, start the animation and the timer only once.
            if (_animator.gameObject.activeSelf == false)
            {
                mRenderer.enabled = false;
                _animator.gameObject.SetActive(true);

                _animator.speed = 0.3f;
                Invoke("setBroken", 0.9f);
            }
        }
    }

    void setBroken()
    {
        _wasBroken = true;
        Destroy(_animator);
    }
}
