using UnityEngine;

/// <summary>
/// Holds a scene object reference only. Start and Update do nothing.
/// </summary>
public class Barista : MonoBehaviour {

    public GameObject barista;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
