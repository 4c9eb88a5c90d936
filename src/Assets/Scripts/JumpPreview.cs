/*
 * Chooses and highlights the object the player would jump to. Each physics step while
 * Jump.isJumpPreview is set, it restores the last target's colour and sphere-casts 20 units ahead
 * over the Platform and Enemy layers. It then picks the unobstructed hit nearest the view centre
 * and turns it white. The choice, or null if none qualifies, is published in the static target
 * that Jump aims at.
 */
using UnityEngine;

public class JumpPreview : MonoBehaviour
{
    public GameObject cursor;
    public static GameObject target;
    Color targetColor;
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        if (!Jump.isJumpPreview) {
            cursor.SetActive(false);
        } else {
            cursor.SetActive(true);
            if (target != null) {UnGlow();}
            int layermask = LayerMask.GetMask("Platform", "Enemy");
            RaycastHit[] hits = Physics.SphereCastAll(transform.position, 2f, transform.forward, 20, layermask);
            FindClosestToCenter(hits);
            if (target != null) {Glow();}
        }
    }

    void FindClosestToCenter(RaycastHit[] raycastHits) {
        GameObject minDisObj = null;
        float minDis = float.PositiveInfinity;
        foreach (RaycastHit hit in raycastHits) {
            if (hit.transform.gameObject != Jump.startingObj) {
                Vector3 hitPoint = hit.transform.position;
                Vector3 vectorToObj = (hitPoint- transform.position).normalized;
                // Skips a candidate if an Obstacle-layer collider lies on the ray from the current
                // starting object toward it.
                if (!Physics.Raycast(Jump.startingObj.transform.position, vectorToObj, Vector3.Distance(transform.position, hitPoint), LayerMask.GetMask("Obstacle"))) {
                    // The dot product is 1 dead ahead, so centerDis is 0 there; 60 degrees off, a
                    // dot of 0.5 gives 0.5.
                    float centerDis = Mathf.Abs(Vector3.Dot(vectorToObj, transform.forward) - 1);
                    if (centerDis < minDis) {
                        minDis = centerDis;
                        minDisObj = hit.transform.gameObject;
                    }
                }
            }
        }
        target = minDisObj;
    }

    void UnGlow() {
        target.GetComponent<MeshRenderer>().material.color = targetColor;
    }

    void Glow() {
        Material mat = target.GetComponent<MeshRenderer>().material;
        targetColor = mat.color;
        if (mat.color != Color.white) {
            mat.color = Color.white;
        }
    }
}
