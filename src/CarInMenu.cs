using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A car model in the garage; weapons holds one object per weapon id.
/// </summary>
public class CarInMenu : MonoBehaviour
{
    public int speed;
    public int armor;
    public int handing;
    public int damage;
    public bool isLock;
    public List<GameObject> weapons;
}
