/*
 * Raises the static closeInterstitial event for each subscriber, and does nothing when there are
 * none.
 */
using UnityEngine;

public class MyEventManager : MonoBehaviour
{
    public delegate void Alert();
    public static event Alert closeInterstitial;

    public static void SendCloseInterstitial()
    {
        if (closeInterstitial != null)
            closeInterstitial();
    }
}
