/*
 * Each frame writes the rigidbody's speed, cast down to a whole number, into a UI text. Entering a
 * FinalRing-tagged trigger starts the dialog controller's delayed completion.
 */
using UnityEngine;
using UnityEngine.UI;

public class BusControls : MonoBehaviour
{
    public GameLogics GmLogics;
    public DialogBoxController DBC;
    public Text Speed;
    private int Speed1;
	void Start ()
    {
	}
	void Update ()
    {
        Rigidbody Rg = GetComponent<Rigidbody>();
        Speed1 =(int) Rg.velocity.magnitude;        
        Speed.text = Speed1.ToString();
	}  
    void OnTriggerEnter(Collider Col)
    {
        if(Col.gameObject.tag=="FinalRing")
        {
            DBC.OnComplete();
        }    
    }
}
