/*
 * On entering an Arrow-tagged trigger, plays a clip on the main camera's AudioSource, advances
 * GameLogics.WhichRing and calls checkWhichLevel so the next ring is activated.
 */
using UnityEngine;

public class CheckPointsCheck : MonoBehaviour
{
    public AudioClip audio;
    public GameLogics GmLogics;
	void Start ()
    {
	
	}
	
	void Update ()
    {	
	}
    void OnTriggerEnter(Collider Col)
    {
        print(Col.gameObject.tag);
        if(Col.gameObject.tag=="Arrow")
        {
            Camera.main.GetComponent<AudioSource>().PlayOneShot(audio);
            GmLogics.WhichRing++;
            GmLogics.checkWhichLevel();           
        } 
    }    
}
