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
            // With Duration 1, tweens start at 0, 1, 2 s and snap-backs happen at 1.1, 2.1 s.
            InvokeRepeating("DoScaling", 0, Duration);
            InvokeRepeating("RevertInstantly", Duration + 0.1f, Duration);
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
