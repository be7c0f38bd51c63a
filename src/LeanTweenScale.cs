using UnityEngine;

public class LeanTweenScale : MonoBehaviour {

    public Vector3 TargetScale;
    Vector3 DefaultScale;

    public float Duration;

    public bool Loop;

	// Use this for initialization
	void Start () 
    {
        // Captured before any tween runs, so each revert returns to the scale set in the scene.
        DefaultScale = transform.localScale;

        if (Loop)
        {
            // With Duration 1, tweens start at 0, 1.2, 2.4 s and snap-backs happen at 1.1, 2.3 s,
            // between the end of one tween and the start of the next.
            InvokeRepeating("DoScaling", 0, Duration + 0.2f);
            InvokeRepeating("RevertInstantly", Duration + 0.1f, Duration + 0.2f);
        }
        else
            DoScaling();
	}

    public void DoScaling()
    {
        LeanTween.scale(gameObject, TargetScale, Duration);
    }

    public void RevertInstantly()
    {
        transform.localScale = DefaultScale;
    }
}
