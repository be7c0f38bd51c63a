using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds no behaviour; Start and Update are empty, so the component only marks the object it sits
/// on.
/// </summary>
public class LevelResult : MonoBehaviour
{
    // Use this for initialization
    void Start () {
        
    }
    
    // Update is called once per frame
    void Update () {
        
    }
}
