// Stand-in for the vehicle controller asset, which would far outgrow its callers: it drives nothing and only holds
// the two flags that the HUD (wheel or touch steering) and the finish line (handbrake) set.
using UnityEngine;

public class CarControllerV2 : MonoBehaviour
{
    public bool steeringWheelControl;
    public static bool FinishHanbrake;
}
