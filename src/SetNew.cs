/*
 * Shows this object's renderer only when PlayerPrefs holds a key equal to the object's name, and
 * hides it otherwise.
 */
using UnityEngine;

public class SetNew : MonoBehaviour
{
    void Start()
    {
        if (PlayerPrefs.HasKey(gameObject.name))
        {
            gameObject.GetComponent<Renderer>().enabled = true;
        }
        else
        {
            gameObject.GetComponent<Renderer>().enabled = false;
        }
    }
}
