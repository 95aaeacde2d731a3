/*
 * Carries one damage value as a component on its GameObject.
 */
using UnityEngine;

public class SpecialDamage : MonoBehaviour
{
   public float specialDamage;
}
