// Stand-ins for the bought first-person assets: CharacterMotor (the player's motor, reduced to its
// state flags and a half-second jump), SimpleSmoothMouseLook (mouse look without smoothing) and
// BleedBehavior (the screen blood effect, reduced to its amount).
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
    public static bool isAim, isRun, isCrouch;
    public bool grounded = true;
    float landing;

    // Decided in LateUpdate, so the scripts that read the jump key see it on a grounded frame.
    void LateUpdate()
    {
        if (!grounded && Time.time >= landing)
            grounded = true;
        else if (grounded && !isCrouch && Input.GetKeyDown(KeyCode.Space))
        {
            grounded = false;
            landing = Time.time + 0.5f;
        }
    }
}

public class SimpleSmoothMouseLook : MonoBehaviour
{
    public Vector2 sensitivity = new Vector2(1, 1);

    void Update()
    {
        transform.rotation = Quaternion.AngleAxis(Input.GetAxis("Mouse X") * sensitivity.x, Vector3.up) * transform.rotation;
        transform.Rotate(-Input.GetAxis("Mouse Y") * sensitivity.y, 0, 0);
    }
}

public class BleedBehavior : MonoBehaviour
{
    public static float BloodAmount;
}
