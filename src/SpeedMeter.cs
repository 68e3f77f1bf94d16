/*
 * Swings a meter back and forth until the mouse button is released, then launches the player. The
 * launch gets full force only when the meter is near zero degrees, and a smaller random force
 * otherwise. Start must run first, because it builds Force from the player's ValuesIndex and the
 * saved start speed.
 */
using UnityEngine;
using UnityEngine.UI;
public class SpeedMeter : MonoBehaviour
{
    private GameObject player;
    private Text score;
    private ValuesIndex defaultValues;
    private int Force;

    /// <summary>
    /// Degrees subtracted per frame; OnTriggerEnter2D flips its sign so the swing reverses.
    /// </summary>
    private float value = 5;
    private bool active = true;
    private int startspeed;           

    void Start()
    {
        startspeed = PlayerPrefs.GetInt("StartSpeed");         
        player = GameObject.Find("Player");
        defaultValues = GameObject.Find("Player").GetComponent<ValuesIndex>();
        Force = defaultValues.StartForce;
        // Integer division: StartForce 1300 and StartSpeed 20 give 13*20=260, so Force is 1560. A
        // missing key reads 0 and leaves Force unchanged.
        Force = Force + ((Force/100)* startspeed);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        value = value * (-1);
    }
    void Update()
    {
        if (Input.GetMouseButtonUp(0) && active)
        {
            player.GetComponent<Player>().enabled = true;
            Invoke("Active_Instancer", 0.1f);
            // Clearing active limits this to one launch and stops the rotation below.
            active = false;
            if (!active)
            {
                // eulerAngles.z lies in [0,360), so this 16-degree window wraps around zero.
                if ((gameObject.transform.eulerAngles.z > 352) || (gameObject.transform.eulerAngles.z < 8))
                {
                    player.GetComponent<Rigidbody2D>().AddForce(new Vector2(Force, Force));
                    GameObject perfecttxt = Instantiate(Resources.Load("Labels/Perfect")
                        , GameObject.Find("Labels").transform.position, Quaternion.identity) as GameObject;
                    perfecttxt.transform.parent = Camera.main.transform;
                }
                else
                {
                    // With Force 1300 this is Range(650, 866); the int overload excludes the upper
                    // bound.
                    Force = Random.Range(Force / 2, Force / 3 * 2);
                    player.GetComponent<Rigidbody2D>().AddForce(new Vector2(Force, Force));
                }
            }
            player.GetComponent<Animator>().SetBool("Fly", true);
            Invoke("Destroy_SpeedMeter", 2);
        }
        if (active)
        {
            // The step is per frame, so the swing speed depends on frame rate.
            gameObject.transform.rotation = Quaternion.Euler(0, 0, gameObject.transform.eulerAngles.z - value);
        }
    }
    void Destroy_SpeedMeter()
    {
        Destroy(GameObject.Find("SpeedMeter"));
    }
    void Active_Instancer() 
    {
        Camera.main.GetComponent<FoodCreate>().sw = false;
    }
}
