/*
 * Keeps a targeting marker on the 2D UI over the object the player car's self-guided rocket has
 * locked onto, and drops the lock once that object is 70 units or more from the 3D camera. The
 * static Instance lets other code call ShowAIM and HideAIM. Start needs Dashboard.Instance to
 * exist.
 */
using UnityEngine;
using UnityEngine.UI;

public class AIMPosition : MonoBehaviour {

    public static AIMPosition Instance;
    public GameObject root;
    public GameObject mainTarget;
    public Camera mainCam3D;
    public Camera mainCam2D;
    public Sprite deafaultTarget;
    public Sprite capturedTarget;
    public GameObject aim;
    GameObject target;
	void Start () {
        if (Instance == null) {
            Instance = this;
           
        }
        mainCam3D = Dashboard.Instance.mainCam3D.GetComponent<Camera>();
        mainCam2D = Dashboard.Instance.mainCam2D.GetComponent<Camera>();
    }
    public void ShowAIM()
    {
        root.SetActive(true);
    }
    public void HideAIM()
    {
        root.SetActive(false);
    }
    void Update() {
        if (Main3D.Instance.playerCar.GetComponent<CarCharacteristics>().selfGuidedRocket.GetComponent<SelfGuidedWeapon>().SingleTarget != null)
        {
            mainTarget = Main3D.Instance.playerCar.GetComponent<CarCharacteristics>().selfGuidedRocket.GetComponent<SelfGuidedWeapon>().SingleTarget;
            float distanceToTarget = Vector3.Distance(mainCam3D.transform.position, mainTarget.transform.position);
            if (distanceToTarget < 70f)
            {
                // Maps the target through viewport space into the 2D camera, then lifts the marker
                // by 500/distance: 50 units up at distance 10, 10 units up at distance 50.
                Vector3 wpPt = mainCam3D.WorldToViewportPoint(mainTarget.transform.position);
                root.transform.position = mainCam2D.ViewportToWorldPoint(new Vector3(wpPt.x, wpPt.y, 0));
                root.transform.localPosition = new Vector2(root.transform.localPosition.x, root.transform.localPosition.y + 500f / distanceToTarget);
                root.transform.localScale = new Vector2(0.7f,0.7f);
            }
            else
            {
                // Out of range: clear the lock and restart the rocket timer from zero.
                Main3D.Instance.playerCar.GetComponent<CarCharacteristics>().selfGuidedRocket.GetComponent<SelfGuidedWeapon>().ResetAIM();
                Main3D.Instance.playerCar.GetComponent<CarCharacteristics>().selfGuidedRocket.GetComponent<SelfGuidedWeapon>().timer = 0f;
            }
            
        }
    }
   
}
