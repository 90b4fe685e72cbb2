/*
 * Wraps Chartboost interstitials at the default location behind a lazily created singleton that
 * survives scene loads. Each show attempt displays a cached interstitial if there is one, and
 * otherwise starts caching so a later attempt can succeed.
 */
using UnityEngine;
using ChartboostSDK;

public class S_Chartboost : MonoBehaviour
{

	public static S_Chartboost _instance = null;
	/// <summary>
	/// This finds an existing component in the scene or else creates a persistent object that
	/// carries one, so callers never get null.
	/// </summary>
	public static S_Chartboost instance{ 
		get{ 
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(S_Chartboost)) as S_Chartboost;
				if (_instance == null) {
					GameObject go = new GameObject ("S_Chartboost");
					DontDestroyOnLoad (go);
					_instance = go.AddComponent<S_Chartboost> ();
				}
			}
			return _instance;
		} }

	private bool instantiated;
	/// <summary>
	/// The first instance claims the singleton, and any later duplicate destroys its whole
	/// GameObject.
	/// </summary>
	void Awake()
	{
		if (_instance == null) {
			_instance = gameObject.GetComponent<S_Chartboost> (); 
			DontDestroyOnLoad (this);
		} else {
			if (this != _instance) {
				Destroy (gameObject);
			}
		}
	}


	public void requestInterstitial()
	{
		instantiated = true;
		Chartboost.cacheInterstitial(CBLocation.Default);
	}
	/// <summary>
	/// Returns true only when an ad was shown, and S_AdsOnEnable uses that result to decide whether
	/// to reset its counter.
	/// </summary>
	public bool ShowChartboost()
	{
		print (">>>>>>>");
		if (Chartboost.hasInterstitial (CBLocation.Default))
		{
			Chartboost.showInterstitial (CBLocation.Default);
			return true;
		} 
		else
		{
			Chartboost.cacheInterstitial (CBLocation.Default);
			return false;
		}
	}
	public void ShowChartboostS()
	{
		
		if(Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}else
		{
			Chartboost.cacheInterstitial(CBLocation.Default);
		}
	}
	void Start () {
	
	}
	void Update () {
	
	}
}
