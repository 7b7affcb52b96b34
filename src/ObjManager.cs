/*
 * Holds only values set in the Inspector: an id, a group, parts, a button and a drag flag.
 */
using UnityEngine;

public class ObjManager : MonoBehaviour
{
    public int myID, myGroup;
    public GameObject[] myParts;
    public GameObject btn;
    public bool isDragable;
}
