using UnityEngine;

public class Controls : MonoBehaviour
{
    /// <summary>
    /// Static so other scripts read these without a reference.
    /// </summary>
    public static KeyCode jump = KeyCode.Mouse0;
    public static float sensitivity = 5;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
