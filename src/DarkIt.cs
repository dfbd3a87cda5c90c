using UnityEngine;

/// <summary>
/// This class has no behaviour of its own; both callbacks are empty.
/// </summary>
public class DarkIt : MonoBehaviour
{
    
    // Use this for initialization
    void Start ()
    {
    
    }
    
    // Update is called once per frame
    void Update ()
    {
    
    }
}
