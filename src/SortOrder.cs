/*
 * Copies the inspector's sorting layer and order onto this object's renderer once, at Start.
 */
using UnityEngine;

public class SortOrder : MonoBehaviour {

    public string sortingLayerName;
    public int sortingOrder;

    // Use this for initialization
    void Start () {
        renderer.sortingLayerName = sortingLayerName;
        renderer.sortingOrder = sortingOrder;
	}
	
}
