/*
 * Each physics step, fades out whatever lies between this camera and the player. FixedUpdate first
 * restores full opacity to everything faded in the previous step. It then raycasts toward the
 * player and sets each hit object's material alpha to 0.2, recording the object in transparentObjs
 * so the next step can undo it.
 */
using UnityEngine;
using System.Collections.Generic;
public class CameraCulling : MonoBehaviour
{
    GameObject player;

    List<GameObject> transparentObjs = new List<GameObject>();
    void Start()
    {
        player = FindObjectOfType<Player>().gameObject;

    }

    void FixedUpdate()
    {
        // Restoring first means objects that are no longer in the way lose their fade.
        UnTransparent();
        Vector3 playerDir = player.transform.position - transform.position;
        float playerDistance = Vector3.Distance(player.transform.position, transform.position);
        foreach (RaycastHit hit in Physics.RaycastAll(transform.position, playerDir, playerDistance))
        {
            MakeTransparent(hit.transform.gameObject);
        }
    }

    void MakeTransparent(GameObject obj)
    {
        if (Jump.isJumpPreview && obj == Jump.startingObj) {
            return;
        }
        Color color = obj.GetComponent<MeshRenderer>().material.color;
        color.a = 0.2f;
        obj.GetComponent<MeshRenderer>().material.color = color;
        transparentObjs.Add(obj);
    }

    void UnTransparent()
    {
        foreach (GameObject obj in transparentObjs)
        {
            Color color = obj.GetComponent<MeshRenderer>().material.color;
            color.a = 1f;
            obj.GetComponent<MeshRenderer>().material.color = color;
        }
        transparentObjs.Clear();
    }
}
