/*
 * Rotates the free camera rig while the player drags on this widget, and keeps it turning with
 * decaying momentum after release.
 */
using UnityEngine;

public class PanButtonCamera : MonoBehaviour {
    public float sensitivity = 0.02f;
    public float speedDefault = 0.1f;
    [Range(0.0f, 1f)]
    public float speedDamp = 0.96f;
    public float speedMultiply = 0.03f;

    bool isPresed;
    UICamera.MouseOrTouch currentTouch;
    Vector2 touchPosition;
    float speedX, speedY;

    void Start()
    {

    }

    void OnPress(bool isDown)
    {
        // The touch is stored so FixedUpdate can keep reading its live position while held.
        isPresed = isDown;
        if (isDown)
        {
            currentTouch = UICamera.currentTouch;
            touchPosition = currentTouch.pos;
        }
    }

    void FixedUpdate()
    {
        speedX *= speedDamp;
        speedY *= speedDamp;

        if (isPresed)
        {
            CustomUnitySingleton<CameraManager>.Instance.freeRig.HandleRotationMovement(sensitivity * (currentTouch.pos.x - touchPosition.x), sensitivity * (currentTouch.pos.y - touchPosition.y));
            // Drag deltas add into speed, then the reference point moves so each step uses only
            // new movement.
            speedX += currentTouch.pos.x - touchPosition.x;
            speedY += currentTouch.pos.y - touchPosition.y;
            touchPosition = currentTouch.pos;
        }
        else
        {
            // After release, the damped speed scaled by speedMultiply keeps rotating the rig.
            CustomUnitySingleton<CameraManager>.Instance.freeRig.HandleRotationMovement(sensitivity * speedX * speedMultiply, sensitivity * speedY * speedMultiply);
        }
    }
}
