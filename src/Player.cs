/*
 * Drives the player body in a side-scrolling flight run and the upgrade shop between runs. Upgrade
 * levels, the best distance and the banked money are stored in PlayerPrefs. Start reads those
 * levels and scales the physics responses in the collision handlers with them. Update watches for
 * the body coming to rest, and Go then ends the run: it saves any record and opens the score
 * window, whose coroutine counts up the run's money. Shop banks that money and opens the shop
 * canvas, where the selector methods set selection and currentPrice before BuyButton spends from
 * the stored total.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour {

    /// <summary>
    /// Run-active flag: a click dive, record saving and the stop check all require it. Go clears it
    /// when the run ends.
    /// </summary>
    public bool enabled;
    /// <summary>
    /// Money earned in the current run; it is banked into "AllMoney" only when Shop is called.
    /// </summary>
    public int money;
    Animator anim;
    Text score;
    GameObject Index;
    float value;
    Vector2 lastKnownVelocity;
    /// <summary>
    /// Gauge sprites indexed by count, so count must stay within 0–6 for the Update lookup to be
    /// valid.
    /// </summary>
    public Sprite[] pressure = new Sprite[7];
    GameObject pressure_;
    int counter;
    /// <summary>
    /// Dive charge from 0 to 6: a dive needs 6 and resets it to 0, each box or balloon hit adds
    /// one, and the pressure box refills it to 6.
    /// </summary>
    int count = 6;
    GameObject spawner;
    GameObject environment;
    int prevmoney;
    /// <summary>
    /// Purchased upgrade levels, each read from the PlayerPrefs key of the same name and capped at
    /// 9 by BuyButton.
    /// </summary>
    int StartSpeed;
    int GetMoney;
    int DownSpeed;
    int UpSpeed;
    int GoSpeed;
    int Boom;
    /// <summary>
    /// Which upgrade the shop is showing: 0 start speed, 1 money, 2 down, 3 up, 4 floor, 5 boom, as
    /// set by the selector methods.
    /// </summary>
    int selection;
    int Record;
    /// <summary>
    /// Price of the next level of the selected upgrade; enableBuy and BuyButton both rely on it
    /// being set first.
    /// </summary>
    int currentPrice;
    GameObject shop;
    GameObject scoreWindow;
    ValuesIndex defaultValues;

	// Use this for initialization
	void Start () {
        // Stored levels are loaded before Init disables the shop canvas. Disabling a Canvas
        // component leaves its objects active, so later Find calls still reach them.
        Get_UserData();
        Init();
    }

    void Init() {
        shop = GameObject.Find("Shop");
        scoreWindow = GameObject.Find("ScoreWindow");
        shop.GetComponent<Canvas>().enabled = false;
        scoreWindow.GetComponent<Canvas>().enabled = false;

        anim = GetComponent<Animator>();
        anim.SetBool("Fly", false);
        Index = GameObject.Find("Index");
        pressure_ = GameObject.Find("Pressure");
        spawner = GameObject.Find("Spawner");
        environment = GameObject.Find("Environment");
        defaultValues = GetComponent<ValuesIndex>();
        score = GameObject.Find("Score").GetComponent<Text>();
    }

    /// <summary>
    /// Loads the levels and fills the shop panel for the default start-speed selection. Example:
    /// with stored StartSpeed 2 the price shown is getPrice(3), "$700".
    /// </summary>
    void Get_UserData() {
        SetLvlData();
        currentPrice = getPrice(PlayerPrefs.GetInt("StartSpeed") + 1);
        GameObject.Find("Price").GetComponent<Text>().text = "$" + currentPrice.ToString();
        GameObject.Find("Content").GetComponent<Text>().text = "Start speed:\n\n\t\t-Increase your start speed +4%.";
    }

    void SetLvlData() {
        Record = PlayerPrefs.GetInt("Record");
        StartSpeed = PlayerPrefs.GetInt("StartSpeed");
        getChild(GameObject.Find("StartSpeed")).GetComponent<Image>().sprite = Resources.Load<Sprite>("Interface/Lvl/Lvl" + StartSpeed.ToString());
        GetMoney = PlayerPrefs.GetInt("GetMoney");
        getChild(GameObject.Find("GetMoney")).GetComponent<Image>().sprite= Resources.Load<Sprite>("Interface/Lvl/Lvl" + GetMoney.ToString());
        DownSpeed = PlayerPrefs.GetInt("DownSpeed");
        getChild(GameObject.Find("DownSpeed")).GetComponent<Image>().sprite= Resources.Load<Sprite>("Interface/Lvl/Lvl" + DownSpeed.ToString());
        UpSpeed = PlayerPrefs.GetInt("UpSpeed");
        getChild(GameObject.Find("UpSpeed")).GetComponent<Image>().sprite= Resources.Load<Sprite>("Interface/Lvl/Lvl" + UpSpeed.ToString());
        GoSpeed = PlayerPrefs.GetInt("GoSpeed");
        getChild(GameObject.Find("GoSpeed")).GetComponent<Image>().sprite= Resources.Load<Sprite>("Interface/Lvl/Lvl" + GoSpeed.ToString());
        Boom = PlayerPrefs.GetInt("Boom");
        getChild(GameObject.Find("Boom")).GetComponent<Image>().sprite= Resources.Load<Sprite>("Interface/Lvl/Lvl" + Boom.ToString());
        Debug.Log("--> Player Data loaded");
    }


    void FixedUpdate() {
        // Kept each physics step so the hit handlers work from the velocity recorded in the last
        // FixedUpdate, not the body's velocity as read inside the callback.
        lastKnownVelocity = gameObject.GetComponent<Rigidbody2D>().velocity;
    }




    // Update is called once per frame
    void Update () {

        pressure_.GetComponent<SpriteRenderer>().sprite = pressure[count];
        // The distance flown is the x position, as a whole number.
        score.text = "" + (int)transform.position.x;

        if (Input.GetKeyUp("r")) { 
            // The r key wipes every stored value and reloads the scene after the delay in
            // ResetScene.
            Debug.Log("--> Please wait: Reset values and scene");// RESET VALUES and RESET SCENE
            ResetValues();
            ResetScene();
        }

        //MOVE DOWN ON CLICK
        if (Input.GetMouseButtonUp(0) && enabled && count == 6) {
            anim.SetBool("Down", true);
            gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(50, -500 - (defaultValues.DownSpeed * DownSpeed)));
            count = 0;
        }

        //STOP
        if (gameObject.GetComponent<Rigidbody2D>().velocity.x + gameObject.GetComponent<Rigidbody2D>().velocity.y == 0f && enabled){
            Invoke("Go", 1f);
        }
        else {
            // Picks the falling animation from the sign of the vertical velocity while moving.
            if (gameObject.GetComponent<Rigidbody2D>().velocity.y > 0f) anim.SetBool("FlyDown", false);
            else anim.SetBool("FlyDown", true);

        }
    }



    //COILLIDERS
    void OnTriggerEnter2D(Collider2D other) {
        //Balloon UP 
        if (other.gameObject.name == "Balloon") {

            // Balloon reward grows by 5 per money level: level 2 pays 10 + 10 = 20.
            money = money + 10 + (5 * GetMoney);

            anim.SetBool("Down_", true);
            // Down_ is set now and cleared by setDown 0.1 s later, and Down from the dive is
            // cleared here. Every hit handler repeats this pattern.
            Invoke("setDown", 0.1f); anim.SetBool("Down", false);

            // Adds a bonus scaled by both the up and boom levels, and either level at 0 removes
            // the bonus. With vy -10, UpOnBalloon 0.1, UpSpeed 2, Boom 1: -10 + (-10 × 0.1 × 2) ×
            // 1 = -12, which the next lines flip to +12.
            float sum = lastKnownVelocity.y + ((lastKnownVelocity.y * defaultValues.UpOnBalloon)* UpSpeed)* Boom;
            float sumX = lastKnownVelocity.x;
            // Taking the absolute value makes every balloon hit send the body upward, whatever the
            // incoming direction.
            if (sum < 0f) sum = -sum;

            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(sumX, sum);
            gameObject.GetComponent<Rigidbody2D>().AddForce(defaultValues.UpOnBalloonForce);
            // Adds one dive charge, stopping at the cap of 6.
            if (count < 6) count += 1;
        }
    }

    void OnCollisionEnter2D(Collision2D coll) {

        //FLOOR
        if (coll.gameObject.name == "Floor") {


            // Bounces only during a run, while smoke is spawned on every floor contact.
            if (enabled){ 
                anim.SetBool("Down_", true);
                Invoke("setDown", 0.1f); anim.SetBool("Down", false);

                // Both velocity parts are scaled by SpeedOnFloor. Example: vx 10 and
                // SpeedOnFloor.x 0.5 give 5. With IncreaseSpeedOnFloor 0.1 and GoSpeed 3, the next
                // step adds 5 × 0.1 × 3 = 1.5, for 6.5.
                float sum = (lastKnownVelocity.y) * defaultValues.SpeedOnFloor.y;
                float sumX = (lastKnownVelocity.x) * defaultValues.SpeedOnFloor.x;

                if (GoSpeed > 0) sumX += (sumX * defaultValues.IncreaseSpeedOnFloor) * GoSpeed;

                if (sum < 0f) sum = -sum;

                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(sumX, sum);
            }
            CreateSmoke();
        }

        //DYNAMITE
        if (coll.gameObject.name == "Dynamite") {
            money = money + defaultValues.MoneyOnBox + (5 * GetMoney);

            anim.SetBool("Down_", true);
            Invoke("setDown", 0.1f); anim.SetBool("Down", false);


            // Same shape as the balloon bonus at half strength. The push along x in the AddForce
            // below is also multiplied by Boom, so at Boom 0 it is zero.
            float sum = lastKnownVelocity.y + ((lastKnownVelocity.y * defaultValues.UpOnDynamite) * UpSpeed)*0.5f*Boom;
            float sumX = lastKnownVelocity.x;
            if (sum < 0f) sum = -sum;

            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(sumX, sum);
            gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(defaultValues.DynamiteSpeed.x*Boom, defaultValues.DynamiteSpeed.y));
            if (count < 6) count += 1;
        }


        //FOOD
        if (coll.gameObject.name == "Food") {
            money = money + defaultValues.MoneyOnBox + (5 * GetMoney);
            anim.SetBool("Down_", true);
            Invoke("setDown", 0.1f); anim.SetBool("Down", false);


            // Box hits keep 4/5 of the incoming speed on both axes and add an up bonus scaled by
            // UpSpeed.
            float sum = (lastKnownVelocity.y*4/5) + ((lastKnownVelocity.y * defaultValues.UpOnBox) * UpSpeed);
            float sumX = (lastKnownVelocity.x*4/5);
            if (sum < 0f) sum = -sum;

            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(sumX, sum);
            gameObject.GetComponent<Rigidbody2D>().AddForce(defaultValues.UpOnBoxForce);
            if (count < 6) count += 1;
        }
        //DOUBLE_FOOD
        if (coll.gameObject.name == "Foodx2") {
            // The doubling covers the whole run total, not only this hit. Example: money 40 with
            // reward 10 becomes (40 + 10) × 2 = 100.
            money = (money + defaultValues.MoneyOnBox + (5 * GetMoney))*2;
            anim.SetBool("Down_", true);
            Invoke("setDown", 0.1f); anim.SetBool("Down", false);


            float sum = (lastKnownVelocity.y * 4 / 5) + ((lastKnownVelocity.y * defaultValues.UpOnBox) * UpSpeed);
            float sumX = (lastKnownVelocity.x * 4 / 5);
            if (sum < 0f) sum = -sum;

            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(sumX, sum);
            gameObject.GetComponent<Rigidbody2D>().AddForce(defaultValues.UpOnBoxForce);
            if (count < 6) count += 1;
        }
        //PRESSURE
        if (coll.gameObject.name == "Pressure_") {
            money = money + defaultValues.MoneyOnBox + (5 * GetMoney);
            anim.SetBool("Down_", true);
            Invoke("setDown", 0.1f); anim.SetBool("Down", false);

            float sum = (lastKnownVelocity.y * 4 / 5) + ((lastKnownVelocity.y * defaultValues.UpOnBox) * UpSpeed);
            float sumX = (lastKnownVelocity.x * 4 / 5);
            if (sum < 0f) sum = -sum;

            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(sumX, sum);
            gameObject.GetComponent<Rigidbody2D>().AddForce(defaultValues.UpOnBoxForce);
            // The pressure box refills the dive charge completely instead of adding one.
            count = 6;
        }

    }

    public void Shop() {
        FindObjectOfType<AllAdsManager>().ShowBanner();

        // Banks money minus one and only when that is positive. Example: money 1 adds nothing,
        // money 51 adds 50. Save writes it right away.
        if ((money -1)>0) PlayerPrefs.SetInt("AllMoney", PlayerPrefs.GetInt("AllMoney") + (money-1));
        GameObject.Find("Allmoney").GetComponent<Text>().text = "" + PlayerPrefs.GetInt("AllMoney");
        PlayerPrefs.Save();

        currentPrice = getPrice(PlayerPrefs.GetInt("StartSpeed") + 1);
        GameObject.Find("Price").GetComponent<Text>().text = "$" + currentPrice.ToString();
        GameObject.Find("Content").GetComponent<Text>().text = "Start speed:\n\n\t\t-Increase your start speed +4%.";
        // Sets the Buy button state for the default start-speed price computed just above.
        enableBuy();
        Invoke("DisableShop", 0.2f);


        
        GameObject.Find("Shop").GetComponent<Canvas>().enabled = true;

        // The score window object is destroyed. enable_ScoreWindow checks whether it exists before
        // using it.
        Destroy(scoreWindow);
    }

    void DisableShop() {
    }

    /// <summary>
    /// Returns the child named "Lvl" that holds the level sprite; with several such children the
    /// last one wins, and with none it returns null.
    /// </summary>
    GameObject getChild(GameObject go) {
        GameObject childGO = null;
        foreach (Transform targetChild in go.transform) {
            if (targetChild.name == "Lvl") childGO = targetChild.gameObject;
        }
        return childGO;
    }

    public void enable_BuyWindow() {
        GameObject.Find("Shop").GetComponent<Canvas>().enabled = true;
    }


    void enable_ScoreWindow() {
        // Runs only while the score window exists, and opens it and starts the count only if its
        // canvas is still disabled. This means repeated calls start the coroutine just once.
        if (GameObject.Find("ScoreWindow")) {
            GetComponent<Animator>().SetBool("Down_", true);
            if (GameObject.Find("ScoreWindow").GetComponent<Canvas>().enabled == false) {
                GameObject.Find("ScoreWindow").GetComponent<Canvas>().enabled = true;

                StartCoroutine(CountDownMoney());
            }
        }
    }

    IEnumerator CountDownMoney() {

        Text money_ = GameObject.Find("Money").GetComponent<Text>();
        Text distance_ = GameObject.Find("Distance").GetComponent<Text>();

        // Copies the distance from the live score label.
        distance_.text = GameObject.Find("Score").GetComponent<Text>().text;

        GameObject.Find("PrevMoney").GetComponent<Text>().text = "" + PlayerPrefs.GetInt("AllMoney");

        float stepWait = 0;

        // Larger amounts use shorter waits per step. The tiers switch at 50, 100 and 500.
        if (money < 50) {
            stepWait = 0.0001f;
        }
        else if (money < 100) {
            stepWait = 0.00007f;
        }
        else if (money < 500) {
            stepWait = 0.000001f;
        }
        else
            stepWait = 0.0000001f;

        // Counts the label from 0 up to money - 1, so a run of 30 ends showing 29, which matches
        // the money - 1 that Shop banks.
        for (int i = 0; i < money; i++) {
            money_.text = "" + i;
            yield return new WaitForSeconds(stepWait);
        }
        // Resume is enabled only once the count has finished.
        GameObject.Find("Resume").GetComponent<Button>().interactable = true;
    }







    public void StartSpeed_() {
        selection = 0;
        // Each selector copies its icon into the preview, prices the next level from the stored
        // value and updates the Buy button. BuyButton then acts on the selection set here.
        GameObject.Find("Current").GetComponent<Image>().sprite = GameObject.Find("StartSpeed_Pic").GetComponent<Image>().sprite;
        currentPrice = getPrice(PlayerPrefs.GetInt("StartSpeed") + 1);
        GameObject.Find("Price").GetComponent<Text>().text = "$" + currentPrice.ToString();
        GameObject.Find("Content").GetComponent<Text>().text = "Start speed:\n\n\t\t-Increase your start speed +4%.";
        enableBuy();
    }

    public void GetMoney_() {
        selection = 1;
        GameObject.Find("Current").GetComponent<Image>().sprite = GameObject.Find("GetMoney_Pic").GetComponent<Image>().sprite;
        currentPrice = getPrice(PlayerPrefs.GetInt("GetMoney") + 1);
        GameObject.Find("Price").GetComponent<Text>().text = "$" + currentPrice.ToString();
        GameObject.Find("Content").GetComponent<Text>().text = "More Money:\n\n\t\t-Increase each box money +5$.";
        enableBuy();
    }

    public void DownSpeed_() {
        selection = 2;
        GameObject.Find("Current").GetComponent<Image>().sprite = GameObject.Find("DownSpeed_Pic").GetComponent<Image>().sprite;
        currentPrice = getPrice(PlayerPrefs.GetInt("DownSpeed") + 1);
        GameObject.Find("Price").GetComponent<Text>().text = "$" + currentPrice.ToString();
        GameObject.Find("Content").GetComponent<Text>().text = "Down speed:\n\n\t\t-Increase your punch down speed +2%.";
        enableBuy();
    }

    public void UpSpeed_() {
        selection = 3;
        GameObject.Find("Current").GetComponent<Image>().sprite = GameObject.Find("UpSpeed_Pic").GetComponent<Image>().sprite;
        currentPrice = getPrice(PlayerPrefs.GetInt("UpSpeed") + 1);
        GameObject.Find("Price").GetComponent<Text>().text = "$" + currentPrice.ToString();
        GameObject.Find("Content").GetComponent<Text>().text = "Up speed:\n\n\t\t-Increase your up speed when hit a box +5%.";
        enableBuy();
    }

    public void GoSpeed_() {
        selection = 4;
        GameObject.Find("Current").GetComponent<Image>().sprite = GameObject.Find("GoSpeed_Pic").GetComponent<Image>().sprite;
        currentPrice= getPrice(PlayerPrefs.GetInt("GoSpeed") + 1);
        GameObject.Find("Price").GetComponent<Text>().text = "$" + currentPrice.ToString();
        GameObject.Find("Content").GetComponent<Text>().text = "Hitting flor:\n\n\t\t-Lose less speed when hit the floor.";
        enableBuy();
    }

    public void Boom_() {
        selection = 5;
        GameObject.Find("Current").GetComponent<Image>().sprite = GameObject.Find("Boom_Pic").GetComponent<Image>().sprite;
        currentPrice = getPrice(PlayerPrefs.GetInt("Boom") + 1);
        GameObject.Find("Price").GetComponent<Text>().text = "$" + currentPrice.ToString();
        GameObject.Find("Content").GetComponent<Text>().text = "Boom speed:\n\n\t\t-Increase your up speed when hit a boom box +0.50%. At level1 enable balloons!!!";
        enableBuy();
    }

    /// <summary>
    /// Maps a target level of 1–9 to its price. Any other level, such as 10 once an upgrade is at
    /// 9, gives 0.
    /// </summary>
    int getPrice(int level) {
        int price = 0;
        switch (level) {
            case 1:
                price = 100;
                break;
            case 2:
                price = 300;
                break;
            case 3:
                price = 700;
                break;
            case 4:
                price = 1200;
                break;
            case 5:
                price = 1800;
                break;
            case 6:
                price = 2500;
                break;
            case 7:
                price = 3300;
                break;
            case 8:
                price = 4500;
                break;
            case 9:
                price = 10000;
                break;
        }

        return price;
    }

    /// <summary>
    /// Spends currentPrice from the stored total without checking funds itself. The Buy button's
    /// interactable state, set by enableBuy, is what gates purchases.
    /// </summary>
    public void BuyButton() {
        switch (selection) {
            case 0:
                // At level 9 the branch is skipped, so nothing is stored or charged. Otherwise the
                // level is written, the price deducted and saved, and the next price shown.
                // Example: level 2 → 3 costs 700, then shows getPrice(4) = 1200.
                if(StartSpeed<9){
                    PlayerPrefs.SetInt("StartSpeed", StartSpeed + 1);
                    PlayerPrefs.SetInt("AllMoney", PlayerPrefs.GetInt("AllMoney") - currentPrice);
                    PlayerPrefs.Save();
                    GameObject.Find("Allmoney").GetComponent<Text>().text = "" + PlayerPrefs.GetInt("AllMoney");

                    currentPrice = getPrice(PlayerPrefs.GetInt("StartSpeed") + 1);
                    GameObject.Find("Price").GetComponent<Text>().text = "$" + currentPrice.ToString();
                    // Also updates the in-memory level so a further click in the same shop visit
                    // buys the following level.
                    StartSpeed++;
                }
            break;
            case 1:
                    if (GetMoney< 9){
                        PlayerPrefs.SetInt("GetMoney", GetMoney + 1);
                        PlayerPrefs.SetInt("AllMoney", PlayerPrefs.GetInt("AllMoney") - currentPrice);
                        PlayerPrefs.Save();
                        GameObject.Find("Allmoney").GetComponent<Text>().text = "" + PlayerPrefs.GetInt("AllMoney");

                        currentPrice = getPrice(PlayerPrefs.GetInt("GetMoney") + 1);
                        GameObject.Find("Price").GetComponent<Text>().text = "$" + currentPrice.ToString();
                        GetMoney++;
                    }
                break;
            case 2:
                if (DownSpeed < 9) {
                    PlayerPrefs.SetInt("DownSpeed", DownSpeed + 1);
                    PlayerPrefs.SetInt("AllMoney", PlayerPrefs.GetInt("AllMoney") - currentPrice);
                    PlayerPrefs.Save();
                    GameObject.Find("Allmoney").GetComponent<Text>().text = "" + PlayerPrefs.GetInt("AllMoney");

                    currentPrice = getPrice(PlayerPrefs.GetInt("DownSpeed") + 1);
                    GameObject.Find("Price").GetComponent<Text>().text = "$" + currentPrice.ToString();
                    DownSpeed++;
                }
                break;
            case 3:
                if (UpSpeed < 9) {
                    PlayerPrefs.SetInt("UpSpeed", UpSpeed + 1);
                    PlayerPrefs.SetInt("AllMoney", PlayerPrefs.GetInt("AllMoney") - currentPrice);
                    PlayerPrefs.Save();
                    GameObject.Find("Allmoney").GetComponent<Text>().text = "" + PlayerPrefs.GetInt("AllMoney");

                    currentPrice = getPrice(PlayerPrefs.GetInt("UpSpeed") + 1);
                    GameObject.Find("Price").GetComponent<Text>().text = "$" + currentPrice.ToString();
                    UpSpeed++;
                }
                break;
            case 4:
                if (GoSpeed < 9) {
                    PlayerPrefs.SetInt("GoSpeed", GoSpeed + 1);
                    PlayerPrefs.SetInt("AllMoney", PlayerPrefs.GetInt("AllMoney") - currentPrice);
                    PlayerPrefs.Save();
                    GameObject.Find("Allmoney").GetComponent<Text>().text = "" + PlayerPrefs.GetInt("AllMoney");

                    currentPrice = getPrice(PlayerPrefs.GetInt("GoSpeed") + 1);
                    GameObject.Find("Price").GetComponent<Text>().text = "$" + currentPrice.ToString();
                    GoSpeed++;
                }
                break;
            case 5:
                if (Boom < 9) {
                    PlayerPrefs.SetInt("Boom", Boom + 1);
                    PlayerPrefs.SetInt("AllMoney", PlayerPrefs.GetInt("AllMoney") - currentPrice);
                    PlayerPrefs.Save();
                    GameObject.Find("Allmoney").GetComponent<Text>().text = "" + PlayerPrefs.GetInt("AllMoney");

                    currentPrice = getPrice(PlayerPrefs.GetInt("Boom") + 1);
                    GameObject.Find("Price").GetComponent<Text>().text = "$" + currentPrice.ToString();
                    Boom++;
                }
                break;
        }
        // Rechecks affordability after the purchase and reloads every level sprite from
        // PlayerPrefs.
        enableBuy();
        SetLvlData();
    }





    void enableBuy() {
        // Disables Buy and shows the "InfoNo" panel when the price exceeds the banked total. An
        // equal amount is still enough.
        if (currentPrice > PlayerPrefs.GetInt("AllMoney")) { 
            GameObject.Find("Buy").GetComponent<Button>().interactable = false;
            GameObject.Find("InfoWindow").GetComponent<Image>().sprite= Resources.Load<Sprite>("Interface/Windows/InfoNo");
        }
        else {
            GameObject.Find("Buy").GetComponent<Button>().interactable = true;
            GameObject.Find("InfoWindow").GetComponent<Image>().sprite= Resources.Load<Sprite>("Interface/Windows/Info");
        }
    }




    //UP DOWN
    void setDown() {
        // Invoked 0.1 s after each hit to clear the Down_ flag.
        anim.SetBool("Down_", false);
    }


    //Stop
    void Go() {


        // Checks the stop condition again after the one-second delay, so a body still moving at
        // this point keeps the run going.
        if (gameObject.GetComponent<Rigidbody2D>().velocity.x + gameObject.GetComponent<Rigidbody2D>().velocity.y == 0f) {

            // The leading "0" lets an empty label parse as 0, while "125" becomes "0125", which
            // parses as 125.
            string textScore = "0" + GameObject.Find("Score").GetComponent<Text>().text;


            // A record is stored only during an active run and only when strictly greater than the
            // saved best.
            if (Record < int.Parse(textScore) && (enabled) ) {
                PlayerPrefs.SetInt("Record", int.Parse(textScore));
                SetRecord();
            }
            

            if (GameObject.Find("Record")) {
                GameObject.Find("Record").GetComponent<Text>().text = "" + PlayerPrefs.GetInt("Record") + " m";
            }
            enableBuy();


            // Clearing enabled stops Update from scheduling Go again and blocks further dives.
            enabled = false;
            enable_ScoreWindow();



            anim.SetBool("Fly", false);
            anim.SetBool("FlyDown", false);


        }

    }

    void SetRecord() {
        Debug.Log("New Record");
        // Places the record label at the Labels marker and parents it to the main camera so it
        // moves with the view.
        GameObject label= Instantiate(Resources.Load("Labels/Record"), GameObject.Find("Labels").transform.position, Quaternion.identity) as GameObject;
        label.transform.parent = Camera.main.transform;
    }

    void CreateSmoke() {
        for (int i = 0; i < 20; i++) {
            // Spawns 20 puffs in a band from 1.2 units behind to 0.3 ahead of the spawner and up
            // to 0.1 above it. Each puff is parented to the environment.
            GameObject smoke = Instantiate(Resources.Load("Smoke/Smoke"), new Vector3(Random.Range(spawner.transform.position.x - 1.2f, spawner.transform.position.x + 0.3f), Random.Range(spawner.transform.position.y, spawner.transform.position.y + 0.1f), spawner.transform.position.z), Quaternion.identity) as GameObject;
            smoke.name = "Smoke";
            smoke.transform.parent = environment.transform;
        }
    }

    public void ResetScene() {
        FindObjectOfType<AllAdsManager>().HideBanner();
        // Reloads after one second, once the banner is hidden.
        Invoke("Load", 1f);
    }

    void Load() { Application.LoadLevel(Application.loadedLevelName); }


    /// <summary>
    /// Writes zero to every key this class reads, which empties the bank, every upgrade level and
    /// the record.
    /// </summary>
    public void ResetValues() {
        PlayerPrefs.SetInt("AllMoney", 0);
        PlayerPrefs.SetInt("StartSpeed", 0);
        PlayerPrefs.SetInt("GetMoney", 0);
        PlayerPrefs.SetInt("DownSpeed", 0);
        PlayerPrefs.SetInt("UpSpeed", 0);
        PlayerPrefs.SetInt("GoSpeed", 0);
        PlayerPrefs.SetInt("Boom", 0);
        PlayerPrefs.SetInt("Record", 0);
        Debug.Log("Values Reseted");
    }





    public void Home() {
        FindObjectOfType<AllAdsManager>().HideBanner();
        Application.LoadLevel("StartScene");
    }
}
