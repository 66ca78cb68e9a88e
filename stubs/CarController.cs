// Stand-in for the standard car controller: it drives nothing; the host sets anyOnGround from where the car stands.
using UnityEngine;

public class CarController : MonoBehaviour
{
    public static bool anyOnGround;
}
