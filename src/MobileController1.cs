/*
 * Maps the on-screen wheel, pedals and shift stick onto ControllerBase inputs before the base
 * update runs.
 */
using UnityEngine;

public class MobileController1 : ControllerBase
{

    public IsPressedButton accButton, brakeButton;
    public SteeringWheelScript wheelControllerScript;
    public ShiftStickButton shiftStick;

    // Use this for initialization
    void Start()
    {

    }

    protected override void ControlUpdate()
    {
        steerInput = wheelControllerScript.Steer;
        // The shift stick sets the direction: the pressed pedal gives 1 with the stick on and -1
        // with it off, and a released pedal gives 0.
        accelBrakeInput = (shiftStick.value ? 1 : -1) * (accButton.isPressed ? 1 : 0);
        brakeInput = (brakeButton.isPressed ? 1 : 0);
        base.ControlUpdate();
    }
}
