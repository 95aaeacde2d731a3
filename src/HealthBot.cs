/*
 * Moves a bot's floating health bar over its car each frame through the 3D and 2D cameras, showing
 * it only while the car is within 40 units and visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBot : MonoBehaviour
{
    public GameObject car;
    public GameObject mainCam3D;
    public GameObject mainCam2D;
    bool isVisible;
    void Start()
    {
        mainCam3D = Dashboard.Instance.mainCam3D;
        mainCam2D = Dashboard.Instance.mainCam2D;

    }
    void Update()
    {
        // Within 40 units the bar follows the car and shrinks with distance; farther away it only
        // turns transparent and stays where it was.
        float distanceToCar = Vector3.Distance(mainCam3D.transform.position, car.transform.position);
        if (distanceToCar < 40f)
        {
            if (!car.GetComponent<CarCharacteristics>().isVisible)
            {
                GetComponent<Image>().color = new Color(1, 1, 1, 0);
                transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 0);
            }
            else
            {
                GetComponent<Image>().color = new Color(1, 1, 1, .8f);
                transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, .8f);
            }
            Vector3 wpPt = mainCam3D.GetComponent<Camera>().WorldToViewportPoint(car.transform.position);
            transform.position = mainCam2D.GetComponent<Camera>().ViewportToWorldPoint(new Vector3(wpPt.x, wpPt.y, 0));
            // Raised by 2000/distance and scaled by 7/distance: at 20 units that is 100 up and
            // scale 0.35, at 10 units 200 up and 0.7.
            transform.localPosition = new Vector2(transform.localPosition.x, transform.localPosition.y + 2000f / distanceToCar);
            transform.localScale = new Vector2(7f / distanceToCar, 7f / distanceToCar);
        }
        else
        {
            GetComponent<Image>().color = new Color(1, 1, 1, 0);
            transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 0);
        }
    }
}
