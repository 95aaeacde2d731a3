/*
 * An empty asset type with no fields or behaviour of its own.
 */
using UnityEngine;

public class Magic : ScriptableObject
{

}
