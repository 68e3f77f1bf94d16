using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the object's x position as a whole number, cut toward zero.
/// </summary>
public class SetDistance : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GetComponent<Text>().text = "" + (int)transform.position.x;


    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
