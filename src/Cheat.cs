/*
 * Counts presses on its object. On the tenth press before the timer resets, it adds 10,000,000
 * money, calls InappController.Instance.Buy(4) and starts the count over.
 */
using UnityEngine;

public class Cheat : MonoBehaviour {

    public static Cheat Instance;
    float timer = 0f;
    int countPress = 0;
    // Use this for initialization
    void Start () {
        if (Instance == null) {
            Instance = this;
        }
    }
    void OnPress(bool isPress) {
        if (isPress) {
            countPress++;
            if (countPress==10) {
                print("cheatCode");
                Characteristics.AddMoney(10000000);
                InappController.Instance.Buy(4);
                countPress = 0;
            }
        }
    }
    // Update is called once per frame
    void Update () {
        if (countPress > 0) {
            // The timer grows by 0.01 per frame, not per second, so the count clears 500 frames
            // after the first press.
            timer += 0.01f;
            if (timer>5f) {
                countPress=0;
                timer = 0f;
            }
        } else {
            timer = 0f;
        }
    }
    
}
