// Stand-in for the billing store (there is no store): every purchase answers unpaid.
using System;
using UnityEngine;

public class InappController : MonoBehaviour
{
    public static InappController Instance;
    public static event Action firstInappEvent;
    public static event Action secondInappEvent;
    public static event Action allInappEvent;

    void Awake()
    {
        if (Instance != null && Instance != this) { Destroy(gameObject); return; }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void Buy(int id)
    {
        print("store: purchase " + id + " not paid");
        FailInapp();
    }

    public void FailInapp()
    {
        print("store: purchase failed");
    }
}
