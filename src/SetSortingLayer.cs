/*
 * Puts this object's renderer on the sorting layer named in the Inspector when it starts.
 */
using UnityEngine;

public class SetSortingLayer : MonoBehaviour
{
    public string sortingLayerName;

    void Start()
    {
        GetComponent<Renderer>().sortingLayerName = sortingLayerName;

    }
}
