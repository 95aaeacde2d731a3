/*
 * Holds the scheme index Controls matches to enlarge the selected button.
 */
using UnityEngine;

public class ControlTypeBTN : MonoBehaviour
{
    public int _id;
}
