using UnityEngine;

public class FollowObject : MonoBehaviour
{
    public GameObject obj;
    public Vector3 deviation;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Fixed world-space offset; the followed object's rotation is ignored.
        transform.position = obj.transform.position + deviation;
    }
}
