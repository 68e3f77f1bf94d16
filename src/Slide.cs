/*
 * Makes a sprite drift upward by a random small amount each frame and fade out in 0.2 alpha steps
 * at random short intervals. It is destroyed shortly after fully fading, so about five steps from
 * full opacity.
 */
using UnityEngine;

public class Slide : MonoBehaviour {

    bool sw;
    float upValue;

	// Use this for initialization
	void Start () {
        upValue = Random.Range(0.001f, 0.01f);


    }
	
	// Update is called once per frame
	void Update () {
        transform.position = new Vector3(transform.position.x, transform.position.y + upValue, transform.position.z);

        // The sw flag allows only one pending setColor at a time; setColor clears it again.
        if (sw == false) {
            sw = true;
            Invoke("setColor", Random.Range(0.04f, 0.25f));
        }

    }

    void setColor() {
        Color tempColor = gameObject.GetComponent<SpriteRenderer>().material.color;
        if (tempColor.a > 0f) {
            tempColor.a = tempColor.a - 0.2f;
        }
        else {
            // Once alpha reaches zero or below, destruction is scheduled after a short random
            // delay.
            Invoke("OnDestroy", Random.Range(0.01f, 0.1f));
        }
        gameObject.GetComponent<SpriteRenderer>().material.color = tempColor;
        sw = false;
    }

    void OnDestroy() {
        Destroy(gameObject);
    }
}
