/*
 * Builds a fixed test level of coloured spheres, a player, a camera pivot that follows the player
 * and a camera, then drives the level by text commands. Build clears the object list and the
 * static jump state first, so each call starts a fresh level. Run feeds each command to PlayerLoop
 * frames and reports the player's state.
 */
using UnityEngine;

public static class Level
{
    public static void Build()
    {
        PlayerLoop.objects.Clear();
        Jump.isJumping = false;
        Jump.isJumpPreview = true;
        JumpPreview.target = null;
        Body("Sphere", 3, 0, 0);
        Body("Ahead", 3, 0, 8);
        GameObject hedgehog = Body("Hedgehog", 6, 5, 5);
        hedgehog.AddComponent<Enemy>();
        hedgehog.AddComponent<Hedgehog>();
        Body("Obstacle", 8, 0, -4);
        Body("Hidden", 3, 0, -8);
        Body("Water", 7, 4, 0);
        Body("Beyond water", 3, 8, 0);
        GameObject spikes = Body("Spikes", 0, -4, 0);
        spikes.AddComponent<KillOnContact>();
        Body("Beyond spikes", 3, -8, 0);
        Body("Switch", 3, -8, 8).AddComponent<DeactivateKillOnContact>().killOnContact = spikes;
        Body("Bush", 0, 0, -2.5f);
        GameObject player = Body("Player", 2, 0, 0);
        // Body's radius 1 is overridden here, and the Rigidbody makes the stub's physics step move
        // the player and report its contacts.
        player.GetComponent<SphereCollider>().radius = 0.5f;
        player.AddComponent<Rigidbody>();
        Jump jump = player.AddComponent<Jump>();
        jump.deerMeshs = new GameObject("Deer meshs");
        jump.deerMeshs.SetActive(false);
        player.AddComponent<Player>();
        GameObject pivot = new GameObject("Pivot");
        FollowObject follow = pivot.AddComponent<FollowObject>();
        follow.obj = player;
        follow.deviation = Vector3.up;
        GameObject camera = new GameObject("Camera");
        camera.transform.parent = pivot.transform;
        // Puts the camera 5 units behind the pivot, at (0, 1, -5) while the player is at the
        // origin.
        camera.transform.localPosition = new Vector3(0, 0, -5);
        camera.AddComponent<CameraRotation>();
        camera.AddComponent<CameraCulling>();
        camera.AddComponent<JumpPreview>().cursor = new GameObject("Cursor");
        camera.AddComponent<CameraMovements>();
    }

    static GameObject Body(string name, int layer, float x, float z)
    {
        GameObject obj = new GameObject(name);
        obj.layer = layer;
        obj.transform.position = new Vector3(x, 0, z);
        obj.AddComponent<SphereCollider>().radius = 1;
        // For example, Ahead at (0, 0, 8) on layer 3 gets colour (0.5, 1, 0.375, 1).
        obj.AddComponent<MeshRenderer>().material.color = new Color(0.5f + x / 16, 0.5f + z / 16, layer / 8f, 1);
        return obj;
    }

    public static string Run(string line)
    {
        string[] words = line.Split(' ');
        string shown = "";
        // Mouse moves and clicks last one frame, because Frame clears input afterwards; an unknown
        // or empty command runs no frame.
        switch (words[0])
        {
            case "mouse":
                Input.axes["Mouse X"] = float.Parse(words[1]);
                Input.axes["Mouse Y"] = float.Parse(words[2]);
                PlayerLoop.Frame();
                break;
            case "click":
                Input.keysUp.Add(Controls.jump);
                PlayerLoop.Frame();
                break;
            case "wait":
                for (int i = 0; i < int.Parse(words[1]); i++) PlayerLoop.Frame();
                break;
            case "zoom":
                CameraMovements movements = Object.FindObjectOfType<CameraMovements>();
                // Runs no frame itself: StartCoroutine advances the routine to its first yield
                // now, and later frames advance the rest.
                movements.StartCoroutine(movements.MoveForward(float.Parse(words[1])));
                break;
            case "show":
                foreach (GameObject obj in PlayerLoop.objects)
                    shown += $"{obj.name} {obj.transform.position} {obj.transform.forward} {obj.GetComponent<MeshRenderer>()?.material.color}{(obj.activeSelf ? "" : " inactive")}\n";
                break;
        }
        // With no starting object the name prints empty, and with no target it reads none.
        return shown + $"player {Object.FindObjectOfType<Player>().transform.position} on {Jump.startingObj?.name} target {JumpPreview.target?.name ?? "none"}";
    }
}
