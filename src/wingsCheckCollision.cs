/*
 * Entering a Building-tagged trigger turns off kinematic mode so physics takes over. It also shows
 * the flame, sets air brakes on the control script, and hides PowerButton, which GameLogics treats
 * as a crash.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Aeroplane;
public class wingsCheckCollision : MonoBehaviour
{
    public AeroplaneUserControl2Axis airBrakes;
    public GameObject PowerButton;
    public GameObject Flame;
	void Start ()
    {
	}
	
	void Update ()
    {
	}
    void OnTriggerEnter(Collider Col)
    {
        if(Col.gameObject.tag=="Building")
        {
            print(Col.gameObject.name);
            GetComponent<Rigidbody>().isKinematic = false;
            Flame.SetActive(true);
            airBrakes.airBrakes = true;
            PowerButton.SetActive(false);

        }
    }
}
