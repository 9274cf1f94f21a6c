/*
 * Publishes the last awakened instance statically, holding two interface objects.
 */
using UnityEngine;

public class UIHandler : MonoBehaviour {


	public static UIHandler instance;


	public GameObject LoginInterface;
	public GameObject UserInfoAndRegionSelect;

	void Awake ()
	{
		instance=this;

	}
	
	
}
