/*
 * Runs the car selection screen. Start spawns one instance of each prefab in cars under this
 * object and shows only the first. OnGUI draws the spec bars, name, cash, dashboard link, buy or
 * select/play button and arrows for the car at activeNumber. Ownership and selection pass through
 * PlayerPrefs and the lock toggle component expected on cars 0, 1 and 2: a purchase writes a
 * Bought key that the toggle's Update turns into isBought, and selecting sets the toggle's
 * selected flag and stores ActiveCar. Main must run before Start, since it allocates carPool to
 * cars.Length slots.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Cars : MonoBehaviour
{
    public Transform[] cars;
    public GUIStyle specsBG_Style;
    public Texture arrowTexture;
    public GUIStyle carName_style;
    public GUIStyle cashStyle;
    public GUIStyle cashTab_style;
    public GUIStyle dashboardBtn_style;
    public GUIStyle bottomStrip_style;
    public GUIStyle mainStrip_style;
    public GUIStyle mainStripTip_style;
    public GUIStyle rightArrowBtnStyle;
    public GUIStyle leftArrowBtnStyle;
    public GUIStyle selectButtonStyle;
    public GUIStyle playButtonStyle;
    public GUIStyle selectedGUIStyle;
    public GUIStyle errorGUIStyle;
    public Transform topBar_trans;
    /// <summary>
    /// Next free carPool slot while Start fills the pool.
    /// </summary>
    int count;
    /// <summary>
    /// Index of the one visible car in carPool; the arrow buttons keep it between 0 and
    /// carPool.Length - 1.
    /// </summary>
    int activeNumber;
    Transform[] carPool;
    public Texture selectedTexture;
    bool isBought;
    public string playURL;
    string selectMa3_ButtonName = "SELECT MA3";
    /// <summary>
    /// Becomes true when the select button is pressed for the current car, which turns that button
    /// into PLAY; either arrow clears it.
    /// </summary>
    bool selected;
    /// <summary>
    /// Seconds the not-enough-cash box has been shown; a failed purchase resets it to 0.
    /// </summary>
    float countDown;
    [HideInInspector]
    public bool errorScreen;
    Rect specsBG_rect;
    Rect topSpeed_rect;
    Rect handling_rect;
    Rect NOSpower_rect;
    Rect bottomStrip_rect;
    Rect mainStrip_rect;
    Rect mainStripTip_rect;
    Rect carName_rect;
    Rect dashboardBtn_rect;
    Rect cashTab_rect;
    /// <summary>
    /// Price of the current car in BAG$, set inside the spec loop.
    /// </summary>
    float valueOfCar;
    /// <summary>
    /// Row labels for the four spec bars. The first half go in the left column and the rest in the
    /// right, and index i also picks the matching value from the active car's spec array.
    /// </summary>
    UnityScript.Lang.Array vehicleSpecs_Array = new UnityScript.Lang.Array(new object[4]
    {
        "TOP SPEED",
        "HANDLING",
        "ACCELERATION",
        "NOS RELOAD"
    });
    VehicleSpecs vehicleSpecs;
    string MatName;
    float newBalance;

    public virtual void Start()
    {
        // Written on every Start, so the first car always counts as owned and has no purchase
        // path.
        PlayerPrefs.SetInt("debeBought", 1);
        Transform[] prefabs = cars;
        int i = 0;
        for (int length = prefabs.Length; i < length; i++)
        {
            // All cars share one spawn point 0.01 units above this object, and only the active one
            // is visible.
            Vector3 position = transform.position + Vector3.up * 0.01f;
            Transform car = (Transform)Instantiate(prefabs[i], position, Quaternion.identity);
            car.parent = transform;
            carPool[count] = car;
            // Each spawned car starts hidden and only index 0 is shown after the loop, so cars
            // needs at least one prefab.
            car.gameObject.active = false;
            count++;
        }
        carPool[0].gameObject.active = true;
    }

    public virtual void OnGUI()
    {
        // Integer divisions such as Screen.width / 7 truncate before conversion to float. At
        // 1280x720 the arrow is 182 wide and 514.3 high, and the right arrow sits at x 1066.7, y
        // 360 - 309.4 = 50.6.
        float arrowWidth = Screen.width / 7;
        float arrowHeight = Screen.height / 1.4f;
        float rightArrowX = Screen.width / 1.2f;
        float arrowY = Screen.height / 2 - arrowWidth * 1.7f;
        // The short-circuit skips GUI.Button entirely on the last car, so no right arrow appears
        // there.
        if (carPool.Length > 1 && activeNumber < carPool.Length - 1 && GUI.Button(new Rect(rightArrowX, arrowY, arrowWidth, arrowHeight), string.Empty, rightArrowBtnStyle))
        {
            // Hides the current car, shows the next and resets the select state, so the new car
            // must be selected before PLAY appears.
            carPool[activeNumber].gameObject.active = false;
            activeNumber++;
            carPool[activeNumber].gameObject.active = true;
            selected = false;
            selectMa3_ButtonName = "SELECT MA3";
        }
        float buttonX = Screen.width / 2;
        float buttonY = Screen.height / 1.2f;
        float buttonWidth = Screen.width / 6;
        float buttonHeight = Screen.height / 8.9f;
        float specWidth = Screen.width / 3.5f;
        float specHeight = Screen.height / 18;
        float specX = Screen.width / 2 - specWidth;
        float specY = Screen.height / 6;
        // The cash tab height follows the TopBar component's titleBar_height divided by 1.2.
        TopBar topBar = (TopBar)topBar_trans.gameObject.GetComponent(typeof(TopBar));
        float titleBar_height = topBar.titleBar_height;
        titleBar_height /= 1.2f;
        float cashTabWidth = Screen.width / 8;
        float cashTabX = (float)Screen.width - cashTabWidth * 1.2f;
        float cashTabY = 0f;
        cashTab_rect = new Rect(cashTabX, cashTabY, cashTabWidth, titleBar_height);
        float points = 0f;
        for (int i = 0; i < vehicleSpecs_Array.length; i++)
        {
            float bottomStripWidth = specWidth / 1.8f;
            float bottomStripHeight = specHeight / 8.7f;
            float specValue = 0f;
            // Mathf.Approximately on the integer index acts as an equality test. For an index
            // above 2 no branch runs: specValue stays 0, and the name, price and isBought fields
            // keep their earlier values.
            if (Mathf.Approximately(activeNumber, 0))
            {
                MatName = "DEBE";
                valueOfCar = 0f;
                isBought = ((debe_Lock_Toggle)carPool[activeNumber].gameObject.GetComponent(typeof(debe_Lock_Toggle))).isBought;
                // Spec values are used directly as the bar width in pixels and are not scaled by
                // screen size.
                specValue = RuntimeServices.UnboxSingle(vehicleSpecs.debeSpecs_Array[i]);
            }
            else if (Mathf.Approximately(activeNumber, 1))
            {
                MatName = "SPEED DEMON";
                valueOfCar = 200f;
                isBought = ((intel_Lock_Toggle)carPool[activeNumber].gameObject.GetComponent(typeof(intel_Lock_Toggle))).isBought;
                specValue = RuntimeServices.UnboxSingle(vehicleSpecs.intelSpecs_Array[i]);
            }
            else if (Mathf.Approximately(activeNumber, 2))
            {
                MatName = "RED BARON";
                valueOfCar = 100f;
                isBought = ((redBaron_Lock_Toggle)carPool[activeNumber].gameObject.GetComponent(typeof(redBaron_Lock_Toggle))).isBought;
                specValue = RuntimeServices.UnboxSingle(vehicleSpecs.redBaronSpecs_Array[i]);
            }
            // Both the bar thickness and the square tip come from specHeight / 2.7. The tip is
            // placed where the bar ends, at mainStripX + specValue.
            float stripHeight = specHeight / 2.7f;
            float tipHeight;
            float tipWidth = (tipHeight = stripHeight);
            float mainStripX = default(float);
            float mainStripY = default(float);
            float tipX = default(float);
            float tipY = default(float);
            float nameWidth = Screen.width / 5;
            float nameHeight = Screen.height / 9;
            float nameX = buttonX - nameWidth;
            float nameY = Screen.height - nameHeight * 1.5f;
            float dashboardWidth = Screen.width / 6;
            float dashboardHeight = Screen.height / 12.5f;
            float dashboardX = Screen.width - dashboardWidth * 1.2f;
            float dashboardY = Screen.height - dashboardHeight * 1.7f;
            // With four labels, rows 0 and 1 form the left column and rows 2 and 3 the right, each
            // row specHeight + 2 below the last. At 1280x720, specWidth is 365.7 and specHeight is
            // 40, so row 1 starts at x 274.3, y 162, and row 3 at x 676.6 (shifted by specWidth *
            // 1.1), y 162.
            if (i < vehicleSpecs_Array.length / 2)
            {
                float bottomStripX = specX + specWidth / 2.3f;
                // The background track sits specHeight / 1.6 below the row top, and the value bar
                // is drawn one stripHeight above it.
                float bottomStripY = specY + specHeight / 1.6f;
                mainStripX = specX + specWidth / 2.3f;
                mainStripY = specY + specHeight / 1.6f - stripHeight;
                tipX = mainStripX + specValue;
                tipY = specY + specHeight / 1.6f - tipHeight;
                specsBG_Style.alignment = TextAnchor.MiddleLeft;
                specsBG_Style.padding.left = 10;
                specsBG_Style.padding.right = 0;
                specsBG_rect = new Rect(specX, specY + (specHeight + 2f) * (float)i, specWidth, specHeight);
                bottomStrip_rect = new Rect(bottomStripX, bottomStripY + (specHeight + 2f) * (float)i, bottomStripWidth, bottomStripHeight);
                mainStrip_rect = new Rect(mainStripX, mainStripY + (specHeight + 2f) * (float)i, specValue, stripHeight);
                mainStripTip_rect = new Rect(tipX, tipY + (specHeight + 2f) * (float)i, tipWidth, tipHeight);
            }
            else
            {
                float bottomStripX = specX + specWidth / 2.3f;
                float bottomStripY = specY + specHeight / 1.6f;
                mainStripX = specX + specWidth / 2.3f;
                mainStripY = specY + specHeight / 1.6f - stripHeight;
                tipX = mainStripX + specValue;
                tipY = specY + specHeight / 1.6f - tipHeight;
                // half is the first row of the right column; subtracting it restarts the vertical
                // offset at the top row.
                float half = vehicleSpecs_Array.length / 2;
                specsBG_Style.alignment = TextAnchor.MiddleLeft;
                specsBG_Style.padding.left = 10;
                specsBG_Style.padding.right = 0;
                float rowOffset = (specHeight + 2f) * ((float)i - half);
                bottomStrip_rect = new Rect(bottomStripX + specWidth * 1.1f, bottomStripY + rowOffset, bottomStripWidth, bottomStripHeight);
                mainStrip_rect = new Rect(mainStripX + specWidth * 1.1f, mainStripY + rowOffset, specValue, stripHeight);
                mainStripTip_rect = new Rect(tipX + specWidth * 1.1f, tipY + rowOffset, tipWidth, tipHeight);
                specsBG_rect = new Rect(specX + specWidth * 1.1f, specY + rowOffset, specWidth, specHeight);
            }
            // Label text is half the row height.
            specsBG_Style.fontSize = (int)(specHeight / 2f);
            carName_rect = new Rect(nameX, nameY, nameWidth, nameHeight);
            dashboardBtn_rect = new Rect(dashboardX, dashboardY, dashboardWidth, dashboardHeight);
            GUI.Label(specsBG_rect, vehicleSpecs_Array[i].ToString(), specsBG_Style);
            carName_style.fontSize = (int)(nameHeight / 2.6f);
            carName_style.padding.left = 10;
            GUI.Label(carName_rect, MatName, carName_style);
            GUI.Label(bottomStrip_rect, string.Empty, bottomStrip_style);
            GUI.Label(mainStrip_rect, string.Empty, mainStrip_style);
            GUI.Label(mainStripTip_rect, string.Empty, mainStripTip_style);
            cashTab_style.padding.left = 5;
            cashTab_style.padding.top = 3;
            // Refreshed from the Points key on each pass; the last value read is what the purchase
            // check below compares with the price.
            points = PlayerPrefs.GetFloat("Points");
            cashTab_style.fontSize = (int)(titleBar_height / 4f);
            GUI.Label(cashTab_rect, "BAG$", cashTab_style);
            // The balance uses twice the label font and is pushed down by a third of the bar
            // height, so it sits below the BAG$ label inside the same rect.
            cashStyle.fontSize = cashTab_style.fontSize * 2;
            cashStyle.padding.left = 5;
            cashStyle.padding.top = (int)(titleBar_height / 3f);
            GUI.Label(cashTab_rect, points.ToString(), cashStyle);
            dashboardBtn_style.fontSize = (int)(dashboardHeight / 2f);
            if (GUI.Button(dashboardBtn_rect, "DASHBOARD", dashboardBtn_style))
            {
                Application.LoadLevel("Dashboard");
            }
        }
        // The error box stays up until countDown, advanced by Time.deltaTime on each OnGUI call,
        // reaches 5, then clears itself. It is centred on screen and measures 365.7 by 80 at
        // 1280x720.
        if (errorScreen)
        {
            if (!(countDown >= 5f))
            {
                Vector2 boxSize = new Vector2(Screen.width / 3.5f, Screen.height / 9);
                Vector2 boxPosition = new Vector2(Screen.width / 2 - boxSize.x / 2f, Screen.height / 2 - boxSize.y / 2f);
                errorGUIStyle.fontSize = (int)(boxSize.y / 3f);
                GUI.Box(new Rect(boxPosition.x, boxPosition.y, boxSize.x, boxSize.y), "YOU DON'T HAVE ENOUGH BAG$", errorGUIStyle);
                countDown += Time.deltaTime;
            }
            else
            {
                errorScreen = false;
            }
        }
        selectButtonStyle.fontSize = (int)(buttonWidth / 6f);
        playButtonStyle.fontSize = (int)(buttonWidth / 6f);
        // isBought is the value last read from the active car's lock toggle, so a purchase shows
        // as owned once that toggle's Update has reread its PlayerPrefs key.
        if (isBought)
        {
            if (!selected)
            {
                // The first press on an owned car marks its toggle selected, stores its index
                // under ActiveCar and relabels the button PLAY. The PLAY button below then loads
                // the Nairobi scene.
                if (GUI.Button(new Rect(buttonX, buttonY, buttonWidth, buttonHeight), selectMa3_ButtonName, selectButtonStyle))
                {
                    selectMa3_ButtonName = "PLAY";
                    if (Mathf.Approximately(activeNumber, 0))
                    {
                        ((debe_Lock_Toggle)carPool[activeNumber].gameObject.GetComponent(typeof(debe_Lock_Toggle))).selected = true;
                        PlayerPrefs.SetInt("ActiveCar", activeNumber);
                    }
                    else if (Mathf.Approximately(activeNumber, 1))
                    {
                        ((intel_Lock_Toggle)carPool[activeNumber].gameObject.GetComponent(typeof(intel_Lock_Toggle))).selected = true;
                        PlayerPrefs.SetInt("ActiveCar", activeNumber);
                    }
                    else if (Mathf.Approximately(activeNumber, 2))
                    {
                        ((redBaron_Lock_Toggle)carPool[activeNumber].gameObject.GetComponent(typeof(redBaron_Lock_Toggle))).selected = true;
                        PlayerPrefs.SetInt("ActiveCar", activeNumber);
                    }
                    selected = true;
                }
            }
            else if (GUI.Button(new Rect(buttonX, buttonY + 1.5f, buttonWidth, buttonHeight - 1.5f), selectMa3_ButtonName, playButtonStyle))
            {
                Application.LoadLevel("Nairobi");
            }
        }
        else if (!errorScreen && GUI.Button(new Rect(buttonX, buttonY, buttonWidth, buttonHeight), valueOfCar.ToString() + " BAG$", selectButtonStyle))
        {
            // Only indices 1 and 2 can be bought. Example: with 250 Points, buying SPEED DEMON at
            // 200 leaves 50 and sets intelBought to 1; with 150 Points it opens the error box and
            // writes intelBought 0.
            if (Mathf.Approximately(activeNumber, 1))
            {
                if (points < valueOfCar)
                {
                    errorScreen = true;
                    countDown = 0f;
                    PlayerPrefs.SetInt("intelBought", 0);
                }
                else
                {
                    newBalance = PlayerPrefs.GetFloat("Points") - valueOfCar;
                    PlayerPrefs.SetFloat("Points", newBalance);
                    PlayerPrefs.SetInt("intelBought", 1);
                }
            }
            else if (Mathf.Approximately(activeNumber, 2))
            {
                if (points < valueOfCar)
                {
                    errorScreen = true;
                    countDown = 0f;
                    PlayerPrefs.SetInt("redBaronBought", 0);
                }
                else
                {
                    newBalance = PlayerPrefs.GetFloat("Points") - valueOfCar;
                    PlayerPrefs.SetFloat("Points", newBalance);
                    PlayerPrefs.SetInt("redBaronBought", 1);
                }
            }
        }
        // There is no left arrow on the first car, and returning here ends this OnGUI call.
        if (activeNumber <= 0)
        {
            return;
        }
        // Mirrors the right arrow: at 1280 wide, 1280 - 1066.7 * 1.16 = 42.7.
        float leftArrowX = (float)Screen.width - rightArrowX * 1.16f;
        float leftArrowY = Screen.height / 2 - arrowWidth * 1.7f;
        if (GUI.Button(new Rect(leftArrowX, leftArrowY, arrowWidth, arrowHeight), string.Empty, leftArrowBtnStyle))
        {
            carPool[activeNumber].gameObject.active = false;
            activeNumber--;
            carPool[activeNumber].gameObject.active = true;
            selected = false;
            selectMa3_ButtonName = "SELECT MA3";
        }
    }

    public virtual void Main()
    {
        carPool = new Transform[cars.Length];
        // Supplies the per-car spec arrays that OnGUI reads by row index.
        vehicleSpecs = new VehicleSpecs();
    }
}
