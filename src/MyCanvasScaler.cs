/*
 * Makes the canvas scaler match height on screens wider than 2:1 and width otherwise; a 2340 by
 * 1080 screen gives about 2.17, so height.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyCanvasScaler : MonoBehaviour
{
    float resolution;
    CanvasScaler mainCanvas;

    void Awake()
    {
        mainCanvas = GetComponent<CanvasScaler>();
        resolution = (float)Screen.width / Screen.height;
        if (resolution > 2f)
        {
            mainCanvas.matchWidthOrHeight = 1f;
        }
        else
        {
            mainCanvas.matchWidthOrHeight = 0f;
        }
    }
}
