/*
 * Swaps the mesh renderer's material for androidMaterial at start, leaving it unchanged when none
 * is assigned.
 */
using UnityEngine;

public class MaterialChanger : MonoBehaviour
{
    public Material iosMaterial;
    public Material androidMaterial;

    void Start()
    {
        if (androidMaterial != null)
        {
            GetComponent<MeshRenderer>().material = androidMaterial;
        }
    }
}
