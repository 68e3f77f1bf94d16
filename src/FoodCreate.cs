using UnityEngine;

/// <summary>
/// Sits on the main camera. Once SpeedMeter turns sw off at the launch, keeps creating boxes,
/// dynamite and (from Boom level 1) balloons ahead of the player, out of the camera's sight.
/// </summary>
public class FoodCreate : MonoBehaviour {

    /// <summary>
    /// True while a creation is pending, or before the launch, so nothing is made until then.
    /// </summary>
    public bool sw = true;
    /// <summary>
    /// Height of the boxes and dynamite standing on the floor, and the band the balloons fly in.
    /// </summary>
    public float boxHeight = 0.5f;
    public Vector2 balloonHeight = new Vector2(2, 8);
    ValuesIndex defaultValues;
    string[] boxes = { "Food", "Foodx2", "Pressure_" };

    // Use this for initialization
    void Start () {
        defaultValues = GameObject.Find("Player").GetComponent<ValuesIndex>();
    }

    // Update is called once per frame
    void Update () {
        if (sw == false) {
            sw = true;
            Invoke("Create", Random.Range(0.3f, 1f));
        }
    }

    void Create() {
        // Just past the right edge of what the camera sees.
        float x = Camera.main.transform.position.x + Camera.main.orthographicSize * Camera.main.aspect + 1f;

        float box = Random.Range(0f, 1f);
        if (box > defaultValues.CreateBoxRandom.x && box < defaultValues.CreateBoxRandom.y) {
            Spawn(boxes[Random.Range(0, boxes.Length)], new Vector3(x + Random.Range(0f, 2f), boxHeight, 0));
        }
        int dynamite = Random.Range(0, 100);
        if (dynamite > defaultValues.CreateDynamiteRandom.x && dynamite < defaultValues.CreateDynamiteRandom.y) {
            Spawn("Dynamite", new Vector3(x + Random.Range(3f, 5f), boxHeight, 0));
        }
        if (PlayerPrefs.GetInt("Boom") >= 1) {
            Spawn("Balloon", new Vector3(x + Random.Range(0f, 5f), Random.Range(balloonHeight.x, balloonHeight.y), 0));
        }
        sw = false;
    }

    void Spawn(string food, Vector3 position) {
        GameObject created = Instantiate(Resources.Load("Food/" + food), position, Quaternion.identity) as GameObject;
        created.name = food;
    }
}
