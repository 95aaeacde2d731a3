using UnityEngine;

public class AndroidDisableObjects : MonoBehaviour {

	// Use this for initialization
	void Awake () {

        Destroy(gameObject);

	}

}
