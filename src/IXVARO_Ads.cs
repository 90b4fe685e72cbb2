using UnityEngine;

public class IXVARO_Ads : MonoBehaviour {
    S_AdmobBanner ixvaroBanner;
    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
