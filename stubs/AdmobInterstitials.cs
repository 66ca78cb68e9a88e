// Stand-ins for the ad services' interstitials: they show no ad and only log that one was asked for.
using UnityEngine;

public class AdmobMIRETRA_Interstitial : MonoBehaviour
{
    public static void _showInterstitialImmediately() => Debug.Log("Interstitial ad asked for (MIRETRA); none is shown.");
}

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
    public static void _showInterstitialImmediately() => Debug.Log("Interstitial ad asked for (VNTIS); none is shown.");
}
