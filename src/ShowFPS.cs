/*
 * Counts frames in windows of just over one second and shows the result as "fps:N". The object
 * turns itself off in Awake unless GlobalScript.bAllwaysShowFPS is set.
 */
using UnityEngine;

public class ShowFPS : MonoBehaviour
{
    float timeA;
    int fps;
    int lastFPS = 59;

    void Awake()
    {
        if (!GlobalScript.bAllwaysShowFPS)
        {
            TurnOff();
        }
    }

    void Start()
    {
        timeA = Time.timeSinceLevelLoad;
    }

    void Update()
    {
        if (Time.timeSinceLevelLoad - timeA <= 1)
        {
            fps++;
        }
        else
        {
            // The frame that closes the window is not counted in the loop above, so one is added
            // for it.
            lastFPS = fps + 1;
            timeA = Time.timeSinceLevelLoad;
            fps = 0;

            GetComponent<GUIText>().text = "fps:" + lastFPS;
        }
    }

    public void TurnOff()
    {
        gameObject.SetActive(false);
    }
}
