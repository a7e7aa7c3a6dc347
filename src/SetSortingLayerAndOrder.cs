/*
 * Sets this renderer's sorting layer name and its order within that layer from Inspector values
 * when it starts.
 */
using UnityEngine;

public class SetSortingLayerAndOrder : MonoBehaviour
{
    public string sortingLayerName;
    public int sortingOrder = 0;

    void Start()
    {
        GetComponent<Renderer>().sortingLayerName = sortingLayerName;
        GetComponent<Renderer>().sortingOrder = sortingOrder;

    }
}
