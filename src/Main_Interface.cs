/*
 * Runs the main menu and the upgrade shop as a state machine keyed on the shared static
 * GameStat.MenState. Start loads saved scores and upgrade levels from PlayerPrefs, picks the
 * full-version link for demo builds, sizes fonts and rectangles from the screen, and then counts
 * stars per level. Each frame, Update handles Escape, turns the scene and shows, hides, spawns or
 * destroys 3D props and preview models for the current state. OnGUI then draws that state's
 * buttons and changes the state on clicks. Shop pages spend GameStat.points on upgrade levels held
 * in Val, SaveUpgrades writes them back when a shop page is left, and level buttons go through
 * LoadLevel to Val.NextLevel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// The values are explicit numbers because Start writes the same number to the "demo" PlayerPrefs
/// key and to GameStat.TargPlatform. Start writes 0 in both places for builds that are not demos.
/// </summary>
public enum Targ
{
    Google = 1,
    Samsung = 2,
    WinPhone = 3,
    Amazon = 5,    //     Google = 1,  Samsung = 2, WinPhone = 3,  5 = amazon, 6 = opera
    Opera = 6
}



[System.Serializable]
public class Main_Interface : MonoBehaviour
{
    /// <summary>
    /// Start overwrites the font sizes of these styles from the screen height, so font sizes set in
    /// the inspector are lost.
    /// </summary>
    public GUIStyle newGame;
    public GUIStyle yadro;
    public GUIStyle clean;
    public GUIStyle Board;
    public GUIStyle Board_f;
    public GUIStyle Logo_f;
    public GUIStyle Logo_o;
    public GUIStyle Loading;
    public GameObject[] Buttons = new GameObject[10];
    Rect midRect, riRect,larRect,larRect_FV, upLarRect, upLarRect_FV;
    [System.NonSerialized]
    public static Rect StarCount;
    GameObject Cannon_inst;
    public GUIStyle arrow_l;
    public GUIStyle arrow_r;
    [System.NonSerialized]
    public static float highMod = 0.01f;
    [System.NonSerialized]
    public static int yadroSize;
    [System.NonSerialized]
    public static bool loading;
    [System.NonSerialized]
    public static int CanonTime_Level, CanonTime_Score;
    /// <summary>
    /// Read only when ItsADemo is true.
    /// </summary>
    public Targ Platform;
    public bool ItsADemo;
    float textBegin = 0.1f;
    /// <summary>
    /// Price of the next level on the ramrod and ammo pages, set in OnGUI just before the buy
    /// button that shows it.
    /// </summary>
    int Cost;
    float spisY;
    GameObject RamR, PlatM, Cristall, BaseRO;
    public GameObject Magaz;
    /// <summary>
    /// Respawn flags. Indices 0, 1 and 2 mean the preview for shop page 42, 43 or 44 must be
    /// instantiated under Magaz on the next OnGUI pass. Index 4 means Update must spawn the cannon
    /// that matches Val.CurrCann. A flag is set when its model is destroyed and cleared when the
    /// model is spawned.
    /// </summary>
    public bool[] Instacl = new bool[5];
    public GameObject MagazCurOb;
    public GameObject EnfC, UnicornO, CulO, UnicornLarge;
    public GameObject Cannon_place;
    public GameObject Cannon_ng, Cannon_ng_1, Cannon_ng_2, Cannon_ng_3;
    [System.NonSerialized]
    public static bool test = true;
    [System.NonSerialized]
    public static string LoadGame = string.Empty, Back = string.Empty, Pow1 = string.Empty, Pow1_p = string.Empty, Own = string.Empty, Se = string.Empty, RateT = string.Empty, HelpMess1 = string.Empty, Lv16 = string.Empty, Unicorn = string.Empty, Mode1 = string.Empty, Mode2 = string.Empty, Soon = string.Empty, LoadingT = string.Empty, Buy1000 = string.Empty, Buy2000 = string.Empty, Buy3000 = string.Empty, NBigger = string.Empty, EnC = string.Empty, ExitMess = string.Empty, ExitT = string.Empty;
    /// <summary>
    /// Frame counter that debounces Escape. Update can lower it twice per frame, so a value of 10
    /// blocks Escape for about five frames.
    /// </summary>
    int escDelay;
    /// <summary>
    /// Loop counter shared by Start, StarsInit and AllStarsF; each one resets it to Val.TotalLevels
    /// before use.
    /// </summary>
    int LevelSlot;
    [System.NonSerialized]
    public static bool WinPhoneAdGo = false;
    /// <summary>
    /// Indexed by level slot. Entries may be null, and every non-null entry must carry a ThreeStars
    /// component.
    /// </summary>
    public GameObject[] StarsGameObjects = new GameObject[20];
    /// <summary>
    /// Index 1 is shown in states 0 and 1000. Index 3 receives the points text on shop pages.
    /// Indices 4 to 8 are switched on the star page, state 3.
    /// </summary>
    public GameObject[] Interface3D = new GameObject[20];
    [System.NonSerialized]
    public static int[] AllStars = new int[4];
    int TotalStars;
    /// <summary>
    /// Shared rectangle for every buy or owned button: four level-button widths wide and half of
    /// one high.
    /// </summary>
    Rect UpgButton;
    public virtual void Start()
    {
        // The ad is requested only when the active scene is named "men".
        if (SceneManager.GetActiveScene().name == "men")
            AdConnector.ShowAd();
        // Start always opens on the top menu, state 0, so the first OnGUI pass fills the text
        // strings.
        GameStat.MenState = 0;
        Val.LoadGame();
        WinPhoneAdGo = false;
        LevelSlot = Val.TotalLevels;
        // Loads stored scores for slots from TotalLevels down to 1; slot 0 is skipped.
        // PlayerPrefs.GetFloat returns 0 for a missing key, so a level never played scores 0 and
        // gets no stars.
        for (; LevelSlot != 0; LevelSlot--) Val.LvlScore[LevelSlot] = (int)PlayerPrefs.GetFloat("LvlScore_" + LevelSlot);
        RamR = GameObject.Find("RamR");
        PlatM = GameObject.Find("PlatM");
        Cristall = GameObject.Find("Cristall");
        BaseRO = GameObject.Find("BaseR");
        Cannon_place = GameObject.Find("Cannon_place");
        // Font sizes follow the screen height. On a screen 1080 pixels high, 7% gives 75 (75.6
        // truncated) and 5% gives 54.
        Logo_f.fontSize = (int)(Screen.height * 0.07f);
        Logo_o.fontSize = (int)(Screen.height * 0.07f);
        yadro.fontSize = (int)(Screen.height * 0.05f);
        newGame.fontSize = (int)(Screen.height * 0.07f);
        Board.fontSize = (int)(Screen.height * 0.05f);
        Loading.fontSize = (int)(Screen.height * 0.05f);
        clean.fontSize = (int)(Screen.height * 0.07f);
        Board_f.fontSize = (int)(Screen.height * 0.07f);
        yadroSize = (int)(Screen.width * 0.15f);
        loading = false;
        // Upgrade levels are stored as floats and truncated to int on load. These key names must
        // match the ones SaveUpgrades writes.
        Val.platform = (int)PlayerPrefs.GetFloat("platform");
        Val.BaseR = (int)PlayerPrefs.GetFloat("BaseR");
        Val.EnfC = (int)PlayerPrefs.GetFloat("EnfC");
        Val.CanT = (int)PlayerPrefs.GetFloat("CanT");
        Val.Msg1Sh = (int)PlayerPrefs.GetFloat("Msg1Sh");
        Val.Msg2Sh = (int)PlayerPrefs.GetFloat("Msg2Sh");
        Val.battleLvl = (int)PlayerPrefs.GetFloat("battleLvl");
        // A full build stores 0, which hides the full-version button on the star page. A demo
        // stores the enum number and, for every platform but Samsung, sets the link that this
        // button and state 100 open.
        if (ItsADemo == false)
        {
            PlayerPrefs.SetFloat("demo", 0);
            GameStat.TargPlatform = 0;
        }
        else
        {
            if (Platform == Targ.Google)
            {
                PlayerPrefs.SetFloat("demo", 1);
                GameStat.TargPlatform = 1;
                Val.FullV = "https://play.google.com/store/apps/details?id=YOUR_PACKAGE_ID";
            }
            if (Platform == Targ.Samsung)
            {
                PlayerPrefs.SetFloat("demo", 2);
                GameStat.TargPlatform = 2;
            }
            if (Platform == Targ.WinPhone)
            {
                PlayerPrefs.SetFloat("demo", 3);
                GameStat.TargPlatform = 3;
                Val.FullV = "http://www.windowsphone.com/s?appid=YOUR_APP_ID";
            }
            if (Platform == Targ.Amazon)
            {
                PlayerPrefs.SetFloat("demo", 5);
                GameStat.TargPlatform = 5;
                Val.FullV = "http://www.amazon.com/dp/YOUR_ASIN";
            }
            if (Platform == Targ.Opera)
            {
                PlayerPrefs.SetFloat("demo", 6);
                GameStat.TargPlatform = 6;
                Val.FullV = "http://android.oms.apps.opera.com/en_us/cannon_time.html";
            }
        }
        // These rectangles are computed once, from the screen size at start, so they do not follow
        // later resolution changes. StarCount is a square whose side is 20% of the screen height.
        StarCount = new Rect(Screen.width * 0.7f, Screen.height * 0.06f, Screen.height * 0.2f, Screen.height * 0.2f);
        UpgButton = new Rect(Screen.width * 0.2f, Screen.height * 0.8f, yadroSize * 4, yadroSize / 2);
        midRect = new Rect(Screen.width * 0.35f, Screen.height * 0.3f, Screen.width * 0.25f, Screen.width * 0.25f);
        riRect = new Rect(Screen.width * 0.65f, Screen.height * 0.3f, Screen.width * 0.25f, Screen.width * 0.25f);
        larRect = new Rect(Screen.width * 0.35f, Screen.height * 0.3f, Screen.width * 0.25f, Screen.width * 0.25f);
        larRect_FV = new Rect(Screen.width * 0.35f, Screen.height * 0.2f, Screen.width * 0.65f, Screen.height * 0.6f);
        upLarRect = new Rect(Screen.width * 0.35f, Screen.height * 0.15f, Screen.width * 0.6f, Screen.height * 0.15f);
        // For TargPlatform 3 this bar sits near the bottom, 85% down, instead of 10% from the top.
        if (GameStat.TargPlatform == 3) upLarRect_FV = new Rect(Screen.width * 0.37f, Screen.height * 0.85f, Screen.width * 0.63f, Screen.height * 0.15f); else upLarRect_FV = new Rect(Screen.width * 0.37f, Screen.height * 0.1f, Screen.width * 0.63f, Screen.height * 0.15f);
        // StarsInit must run first, because AllStarsF reads back the star counts that StarsInit
        // pushes into the ThreeStars components. AllStars[0] is not filled here.
        StarsInit();
        AllStarsF(1);
        AllStarsF(2);
        AllStarsF(3);
    }
    public virtual void Update()
    {
        if (escDelay > 0) escDelay -= 1;
        // Escape is polled with GetKey, so holding it repeats the action each time escDelay
        // returns to 0. Update runs before OnGUI in a frame. The delay it sets keeps OnGUI's own
        // Escape checks, which need escDelay 0, from acting on the same press, for example from
        // quitting right after the return to state 0.
        if (Input.GetKey(KeyCode.Escape) && escDelay == 0)
        {
            escDelay = 10;
            // The quit check runs before the reset, so Escape quits only from the top menu. Any
            // other state with a positive value, or -1, returns to the top menu. This runs before
            // OnGUI, so the upgrades are saved here for Escape from a shop page.
            if (GameStat.MenState == 0) Application.Quit();
            if (GameStat.MenState > 0 || GameStat.MenState == -1) { SaveUpgrades(); GameStat.MenState = 0; }
        }
        if (escDelay != 0) escDelay -= 1;
        // Turns this object 0.05 degrees about its local y axis on each frame, so the speed
        // depends on the frame rate.
        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y + 0.05f, transform.localEulerAngles.z);
        // Leaving the top menu hides the 3D element, removes the cannon preview and flags it for
        // respawn.
        if (GameStat.MenState != 0)
        {
            Interface3D[1].SetActive(false);
            Destroy(Cannon_inst);
            Instacl[4] = true;
        }
        // In states 0 and 1000, the preview is spawned under Cannon_place from the prefab for
        // Val.CurrCann (0, 1, 2 or 3). Any other value spawns nothing and leaves the flag set.
        if (GameStat.MenState == 0 || GameStat.MenState == 1000)
        {
            Interface3D[1].SetActive(true);
            if (Instacl[4] == true)
            {
                if (Val.CurrCann == 0)
                {
                    Instacl[4] = false;
                    Cannon_inst = Instantiate(Cannon_ng, Cannon_place.transform.position, Cannon_place.transform.rotation);
                    Cannon_inst.transform.parent = Cannon_place.transform;
                }
                if (Val.CurrCann == 1)
                {
                    Instacl[4] = false;
                    Cannon_inst = Instantiate(Cannon_ng_1, Cannon_place.transform.position, Cannon_place.transform.rotation);
                    Cannon_inst.transform.parent = Cannon_place.transform;
                }
                if (Val.CurrCann == 2)
                {
                    Instacl[4] = false;
                    Cannon_inst = Instantiate(Cannon_ng_2, Cannon_place.transform.position, Cannon_place.transform.rotation);
                    Cannon_inst.transform.parent = Cannon_place.transform;
                }
                if (Val.CurrCann == 3)
                {
                    Instacl[4] = false;
                    Cannon_inst = Instantiate(Cannon_ng_3, Cannon_place.transform.position, Cannon_place.transform.rotation);
                    Cannon_inst.transform.parent = Cannon_place.transform;
                }
            }
        }
        // Each prop is visible only on its own shop page: RamR on page 4, PlatM on page 40, BaseRO
        // on page 41. Cristall appears on page 40 only at platform level 1 or 2; at level 0 it
        // stays hidden from the line that hides it outside that page.
        if (GameStat.MenState == 4) RamR.SetActive(true);
        if (GameStat.MenState != 4) RamR.SetActive(false);
        if (GameStat.MenState == 40) PlatM.SetActive(true);
        if (GameStat.MenState != 40) PlatM.SetActive(false);
        if (GameStat.MenState == 40 && Val.platform == 1) Cristall.SetActive(true);
        if (GameStat.MenState == 40 && Val.platform == 2) Cristall.SetActive(true);
        if (GameStat.MenState != 40) Cristall.SetActive(false);
        if (GameStat.MenState == 41) BaseRO.SetActive(true);
        if (GameStat.MenState != 41) BaseRO.SetActive(false);
        // The previews are found by clone name. Unity names an instance after its prefab plus
        // "(Clone)", so these lookups match only if the prefabs are named so. Resetting the flag
        // makes OnGUI spawn the preview again when its page is entered.
        if (GameStat.MenState != 42)
        {
            Destroy(GameObject.Find("CEnf_magaz(Clone)"));
            Instacl[0] = true;
        }
        if (GameStat.MenState != 43)
        {
            Destroy(GameObject.Find("Unicorn_magaz(Clone)"));
            Destroy(GameObject.Find("Unicorn_l_magaz(Clone)"));
            Instacl[1] = true;
        }
        if (GameStat.MenState != 44)
        {
            Destroy(GameObject.Find("Culevrine_magaz(Clone)"));
            Instacl[2] = true;
        }
    }
    public virtual void OnGUI()
    {
        // State 100 opens the full-version link and returns to state 0 at once, so the next OnGUI
        // call in the same frame does not open the link again.
        if (GameStat.MenState == 100)
        {
            Application.OpenURL(Val.FullV);
            GameStat.MenState = 0;
        }
        if (GameStat.MenState == 3)
        {
            // The label shows the sum of all four groups against a fixed 54; the button does
            // nothing.
            TotalStars = AllStars[0] + AllStars[1] + AllStars[2] + AllStars[3];
            if (GUI.Button(StarCount, TotalStars + "/54", newGame)) { }
        }
        if (GameStat.MenState == 0)
        {
            // The strings are reassigned on every OnGUI call in state 0, so a change of
            // GameStat.Lang shows the next time the top menu is drawn.
            if (GameStat.Lang == 0)
            {
                LoadGame = "Levels"; Back = "Back"; Own = "You have this item"; Pow1_p = "Platform upgrade"; HelpMess1 = "Now you can use extra powder charge! (tap here to continue)"; Mode1 = "Hit a target"; Mode2 = "Defend mode"; Lv16 = "Battle mode"; LoadingT = "Loading..."; Se = "Wooden swivel base, +50% turning speed"; NBigger = "Need a bigger platform"; Pow1 = "Cleaning rod,-10% reloading time per lvl, lvl "; Buy1000 = "Buy (1000 points)"; Buy2000 = "Buy (2000 points)"; Buy3000 = "Buy (3000 points)"; EnC = "Strengthening rings"; ExitT = "Exit"; Unicorn = "1/2 Unicorn cannon, +10% projectile weight";
            }
            if (GameStat.Lang == 1)
            {
                LoadGame = "Уровни"; Back = "Назад"; Own = "У вас это есть"; Pow1_p = "Улучшить платформу"; HelpMess1 = "Теперь можно использовать усиленный пороховой заряд! (коснитесь тут что бы продолжить)"; Mode1 = "Попади в цель"; Mode2 = "Защита"; Lv16 = "Битва"; LoadingT = "Загрузка..."; Se = "Деревянная поворотная основа, +50% к скорости поворота"; NBigger = "Нужна платформа побольше"; Pow1 = "Шомпол,-10% время перезарядки, за уровень, ур "; Buy1000 = "Купить (1000 очков)"; Buy2000 = "Купить (2000 очков)"; Buy3000 = "Купить (3000 очков)"; EnC = "Усиливающие кольца"; ExitT = "Выход"; Unicorn = "1/2 пудовый единорог, 10% к весу снарядов";
            }
            // Exit and back buttons are squares Val.BBS pixels wide at the top-left corner.
            if (GameStat.MenState != 1000) if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.01f, Val.BBS, Val.BBS), ExitT + string.Empty, yadro)) Application.Quit();
            if (escDelay == 0 && Input.GetKeyDown(KeyCode.Escape))
                    Application.Quit();
        }
        if (GameStat.MenState == 1)
        {
            // Level grid: buttons 1 to 5 on the first row and 6 to 10 on the second. Button n
            // shows once GameStat.levelsOpened exceeds n - 2, so button 2 needs 1. LoadLevel gets
            // an id, not the label; for example, button 2 passes 10.
            if (GameStat.TargPlatform == 3) highMod = 0.2f; else highMod = 0.01f;

            if (GUI.Button(new Rect(Screen.width * 0.15f, Screen.height * highMod, yadroSize, yadroSize), "1", Logo_o)) LoadLevel(1);
            if (GameStat.levelsOpened > 0) if (GUI.Button(new Rect(Screen.width * 0.32f, Screen.height * highMod, yadroSize, yadroSize), "2", Logo_o)) LoadLevel(10);
            if (GameStat.levelsOpened > 1) if (GUI.Button(new Rect(Screen.width * 0.48f, Screen.height * highMod, yadroSize, yadroSize), "3", Logo_o)) LoadLevel(2);
            if (GameStat.levelsOpened > 2) if (GUI.Button(new Rect(Screen.width * 0.64f, Screen.height * highMod, yadroSize, yadroSize), "4", Logo_o)) LoadLevel(20);
            if (GameStat.levelsOpened > 3) if (GUI.Button(new Rect(Screen.width * 0.8f, Screen.height * highMod, yadroSize, yadroSize), "5", Logo_o)) LoadLevel(3);
            // Second row: 31% down, or 50% for TargPlatform 3.
            if (GameStat.TargPlatform == 3) highMod = 0.5f; else highMod = 0.31f;
            if (GameStat.levelsOpened > 4) if (GUI.Button(new Rect(Screen.width * 0.15f, Screen.height * highMod, yadroSize, yadroSize), "6", Logo_o)) LoadLevel(30);
            if (GameStat.levelsOpened > 5) if (GUI.Button(new Rect(Screen.width * 0.32f, Screen.height * highMod, yadroSize, yadroSize), "7", Logo_o)) LoadLevel(4);
            if (GameStat.levelsOpened > 6) if (GUI.Button(new Rect(Screen.width * 0.48f, Screen.height * highMod, yadroSize, yadroSize), "8", Logo_o)) LoadLevel(40);
            if (GameStat.levelsOpened > 7) if (GUI.Button(new Rect(Screen.width * 0.64f, Screen.height * highMod, yadroSize, yadroSize), "9", Logo_o)) LoadLevel(5);
            if (GameStat.levelsOpened > 8) if (GUI.Button(new Rect(Screen.width * 0.8f, Screen.height * highMod, yadroSize, yadroSize), "10", Logo_o)) LoadLevel(50);
            // The "S" button depends on Val.secretL, not on levelsOpened.
            if (Val.secretL > 2) if (GUI.Button(new Rect(Screen.width * 0.32f, Screen.height * 0.6f, yadroSize, yadroSize), "S", Logo_o)) LoadLevel(101);
        }
        if (GameStat.MenState == 2)
        {
            // This page continues the unlock count. Button 1 is always shown, and buttons 2 to 5
            // need levelsOpened above 9, 10, 11 and 12.
            if (GUI.Button(new Rect(Screen.width * 0.15f, Screen.height * 0.01f, yadroSize, yadroSize), "1", Logo_o)) LoadLevel(102);
            if (GameStat.levelsOpened > 9) if (GUI.Button(new Rect(Screen.width * 0.32f, Screen.height * 0.01f, yadroSize, yadroSize), "2", Logo_o)) LoadLevel(103);
            if (GameStat.levelsOpened > 10) if (GUI.Button(new Rect(Screen.width * 0.48f, Screen.height * 0.01f, yadroSize, yadroSize), "3", Logo_o)) LoadLevel(104);
            if (GameStat.levelsOpened > 11) if (GUI.Button(new Rect(Screen.width * 0.64f, Screen.height * 0.01f, yadroSize, yadroSize), "4", Logo_o)) LoadLevel(105);
            if (GameStat.levelsOpened > 12) if (GUI.Button(new Rect(Screen.width * 0.8f, Screen.height * 0.01f, yadroSize, yadroSize), "5", Logo_o)) LoadLevel(107);
        }
        if (GameStat.MenState == 450)
        {
            // Buttons here need levelsOpened above 13 to 16. The 1000 passed to LoadLevel is a
            // level id and has nothing to do with menu state 1000.
            if (GameStat.levelsOpened > 13) if (GUI.Button(new Rect(Screen.width * 0.15f, Screen.height * 0.01f, yadroSize, yadroSize), "1", Logo_o)) LoadLevel(106);
            if (GameStat.levelsOpened > 14) if (GUI.Button(new Rect(Screen.width * 0.32f, Screen.height * 0.01f, yadroSize, yadroSize), "2", Logo_o)) LoadLevel(1000);
            if (GameStat.levelsOpened > 15) if (GUI.Button(new Rect(Screen.width * 0.48f, Screen.height * 0.01f, yadroSize, yadroSize), "3", Logo_o)) LoadLevel(1001);
            if (GameStat.levelsOpened > 16) if (GUI.Button(new Rect(Screen.width * 0.64f, Screen.height * 0.01f, yadroSize, yadroSize), "4", Logo_o)) LoadLevel(108);
        }
        // On these pages the Back button returns to state 0 without SaveUpgrades. Escape is
        // normally caught first by Update, which does save.
        if (GameStat.MenState == 2 || GameStat.MenState == 3 || GameStat.MenState == 450 || GameStat.MenState == 1 || GameStat.MenState == 332 || GameStat.MenState == 1000)
        {
            if (escDelay == 0 && Input.GetKeyDown(KeyCode.Escape))
            {
                GameStat.MenState = 0;
                escDelay = 10;
            }
            if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.01f, Val.BBS, Val.BBS), Back + string.Empty, yadro))
            {
                GameStat.MenState = 0;
                escDelay = 10;
            }
        }
        // In non-demo builds, panels 4 and 5 switch on Val.secretL1, and panels 6 and 7 on the
        // platform level once levelsOpened exceeds 13. The else belongs to the inner platform
        // check, so below that count neither panel is touched. Demo builds hide panels 4 to 7 and
        // show panel 8.
        if (GameStat.MenState == 3)
        {
            if (ItsADemo == false)
            {
                Interface3D[8].SetActive(false);
                if (Val.secretL1 > 0)
                {
                    Interface3D[4].SetActive(false);
                    Interface3D[5].SetActive(true);
                }
                else
                {
                    Interface3D[4].SetActive(true);
                    Interface3D[5].SetActive(false);
                }
                if (GameStat.levelsOpened > 13)  // открыты бонусные уровни  
                    if (Val.platform < 2)
                {
                    Interface3D[6].SetActive(true);
                    Interface3D[7].SetActive(false);
                }
                else
                {
                    Interface3D[6].SetActive(false);
                    Interface3D[7].SetActive(true);
                }
            }
            else
            {
                Interface3D[4].SetActive(false);
                Interface3D[5].SetActive(false);
                Interface3D[6].SetActive(false);
                Interface3D[7].SetActive(false);
                Interface3D[8].SetActive(true);
            }
            // In demo builds (TargPlatform above 0), an unlabeled button over larRect_FV opens
            // Val.FullV.
            if (GameStat.TargPlatform > 0) if (GUI.Button(larRect_FV, string.Empty, newGame)) Application.OpenURL(Val.FullV);
        }
        if (GameStat.MenState == 4 || GameStat.MenState == 40 || GameStat.MenState == 41 || GameStat.MenState == 42 || GameStat.MenState == 43 || GameStat.MenState == 44 || GameStat.MenState == 45)
        {
            // Sends "points/points" through SendMessage, which needs a component with a Refresh
            // method on that object.
            Interface3D[3].SendMessage("Refresh", GameStat.points + "/" + GameStat.points);
            // Leaving any shop page saves the upgrades.
            if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.01f, Val.BBS, Val.BBS), Back + string.Empty, yadro) || Input.GetKeyDown(KeyCode.Escape))
            {

                escDelay = 10;
                SaveUpgrades();
                GameStat.MenState = 0;
            }
        }
        // Ramrod page: five levels, each priced 500 above the last (1000, 1500, 2000, 2500, 3000;
        // 10000 in all). Short of the price, the button is drawn in Board_f and does nothing;
        // otherwise the clean button subtracts the price and raises the level. For example, 1200
        // points at level 1 cannot buy the 1500 step. Level 5 shows Own.
        if (GameStat.MenState == 4)
        {
            if (GameStat.TargPlatform == 3) highMod = 0.2f; else highMod = 0f;
            if (GUI.Button(new Rect(Screen.width * 0.19f, Screen.height * highMod, yadroSize * 4, yadroSize * 1.1f), Pow1 + Val.Ramrod, Logo_o)) { }
            // Arrows chain the shop pages 4, 40, 41, 42, 43, 44 and 45. Page 4 has no left arrow
            // and page 45 no right arrow.
            if (GUI.Button(new Rect(Screen.width * 0.8f, Screen.height * 0.4f, Val.BBS * 2, Val.BBS * 2), string.Empty, arrow_r)) GameStat.MenState = 40;
            if (Val.Ramrod == 0)
            {
                Cost = 1000;
                if (GameStat.points < Cost) { if (GUI.Button(UpgButton, Val.BuyL + Cost, Board_f)) { } }
                else if (GUI.Button(UpgButton, Val.BuyL + Cost, clean)) { Val.Ramrod = 1; GameStat.points = GameStat.points - Cost; }
            }
            if (Val.Ramrod == 1)
            {
                Cost = 1500;
                if (GameStat.points < Cost) { if (GUI.Button(UpgButton, Val.BuyL + Cost, Board_f)) { } }
                else if (GUI.Button(UpgButton, Val.BuyL + Cost, clean)) { Val.Ramrod = 2; GameStat.points = GameStat.points - Cost; }
            }
            if (Val.Ramrod == 2)
            {
                Cost = 2000;
                if (GameStat.points < Cost) { if (GUI.Button(UpgButton, Val.BuyL + Cost, Board_f)) { } }
                else if (GUI.Button(UpgButton, Val.BuyL + Cost, clean)) { Val.Ramrod = 3; GameStat.points = GameStat.points - Cost; }
            }
            if (Val.Ramrod == 3)
            {
                Cost = 2500;
                if (GameStat.points < Cost) { if (GUI.Button(UpgButton, Val.BuyL + Cost, Board_f)) { } }
                else if (GUI.Button(UpgButton, Val.BuyL + Cost, clean)) { Val.Ramrod = 4; GameStat.points = GameStat.points - Cost; }
            }
            if (Val.Ramrod == 4)
            {
                Cost = 3000;
                if (GameStat.points < Cost) { if (GUI.Button(UpgButton, Val.BuyL + Cost, Board_f)) { } }
                else if (GUI.Button(UpgButton, Val.BuyL + Cost, clean)) { Val.Ramrod = 5; GameStat.points = GameStat.points - Cost; }
            }
            if (Val.Ramrod == 5) if (GUI.Button(UpgButton, Own + string.Empty, clean)) { }

        }
        // Platform page: two levels at 1000 each. Level 1 or above unlocks buying on page 41.
        if (GameStat.MenState == 40)
        {
            if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.4f, Val.BBS * 2, Val.BBS * 2), string.Empty, arrow_l)) GameStat.MenState = 4;
            if (GUI.Button(new Rect(Screen.width * 0.8f, Screen.height * 0.4f, Val.BBS * 2, Val.BBS * 2), string.Empty, arrow_r)) GameStat.MenState = 41;
            if (GameStat.TargPlatform == 3) highMod = 0.2f; else highMod = 0f;
            if (GUI.Button(new Rect(Screen.width * 0.19f, Screen.height * highMod, yadroSize * 4, yadroSize * 1.1f), Pow1_p + string.Empty, Logo_o)) { }
            if (Val.platform == 0 && GameStat.points < 1000) { if (GUI.Button(UpgButton, Buy1000 + string.Empty, Board_f)) { } }
            if (Val.platform == 0 && GameStat.points > 999) if (GUI.Button(UpgButton, Buy1000 + string.Empty, clean)) { Val.platform = 1; GameStat.points = GameStat.points - 1000; }
            if (Val.platform == 1 && GameStat.points < 1000) { if (GUI.Button(UpgButton, Buy1000 + string.Empty, Board_f)) { } }
            if (Val.platform == 1 && GameStat.points > 999) if (GUI.Button(UpgButton, Buy1000 + string.Empty, clean)) { Val.platform = 2; GameStat.points = GameStat.points - 1000; }
            if (Val.platform == 2) if (GUI.Button(UpgButton, Own + string.Empty, clean)) { }
        }
        if (GameStat.MenState == 41)
        {
            if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.4f, Val.BBS * 2, Val.BBS * 2), string.Empty, arrow_l)) GameStat.MenState = 40;
            if (GUI.Button(new Rect(Screen.width * 0.8f, Screen.height * 0.4f, Val.BBS * 2, Val.BBS * 2), string.Empty, arrow_r)) GameStat.MenState = 42;
            if (GameStat.TargPlatform == 3) highMod = 0.2f; else highMod = 0f;
            if (GUI.Button(new Rect(Screen.width * 0.19f, Screen.height * highMod, yadroSize * 4, yadroSize * 1.1f), Se + string.Empty, Logo_o)) { }
            // The swivel base needs platform level 1 or 2; at level 0 only the NBigger notice is
            // drawn.
            if (Val.platform == 0) if (GUI.Button(UpgButton, NBigger + string.Empty, Board_f)) { }
            if (Val.platform == 1 || Val.platform == 2)
            {
                if (Val.BaseR == 0 && GameStat.points < 2000) { if (GUI.Button(UpgButton, Buy2000 + string.Empty, Board_f)) { } }
                if (Val.BaseR == 0 && GameStat.points > 1999) if (GUI.Button(UpgButton, Buy2000 + string.Empty, clean)) { Val.BaseR = 1; GameStat.points = GameStat.points - 2000; }
                if (Val.BaseR == 1) if (GUI.Button(UpgButton, Own + string.Empty, clean)) { }
            }
        }
        if (GameStat.MenState == 42)
        {
            if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.4f, Val.BBS * 2, Val.BBS * 2), string.Empty, arrow_l)) GameStat.MenState = 41;
            if (GUI.Button(new Rect(Screen.width * 0.8f, Screen.height * 0.4f, Val.BBS * 2, Val.BBS * 2), string.Empty, arrow_r)) GameStat.MenState = 43;
            if (GameStat.TargPlatform == 3) highMod = 0.2f; else highMod = 0f;
            if (GUI.Button(new Rect(Screen.width * 0.19f, Screen.height * highMod, yadroSize * 4, yadroSize * 1.1f), EnC + string.Empty, Logo_o)) { }
            // The preview is spawned once per visit, and Update destroys it and raises Instacl[0]
            // whenever the state is not 42.
            if (Instacl[0] == true)
            {
                MagazCurOb = Instantiate(EnfC, Magaz.transform.position, Magaz.transform.rotation);
                MagazCurOb.transform.parent = Magaz.transform;
                Instacl[0] = false;
            }
            if (Val.EnfC == 0 && GameStat.points < 1000) { if (GUI.Button(UpgButton, Buy1000 + string.Empty, Board_f)) { } }
            // Buying switches to state 501, the help message. Clicking it returns to page 42,
            // where the preview is spawned again because Update cleared it during state 501.
            if (Val.EnfC == 0 && GameStat.points > 999) if (GUI.Button(UpgButton, Buy1000 + string.Empty, clean)) { Val.EnfC = 1; GameStat.points = GameStat.points - 1000; GameStat.MenState = 501; }
            if (Val.EnfC == 1) if (GUI.Button(UpgButton, Own + string.Empty, clean)) { }

        }
        if (GameStat.MenState == 43)
        {
            if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.4f, Val.BBS * 2, Val.BBS * 2), string.Empty, arrow_l)) GameStat.MenState = 42;
            if (GUI.Button(new Rect(Screen.width * 0.8f, Screen.height * 0.4f, Val.BBS * 2, Val.BBS * 2), string.Empty, arrow_r)) GameStat.MenState = 44;
            if (GameStat.TargPlatform == 3) highMod = 0.2f; else highMod = 0f;
            // Once the first level is owned (CanT above 0), the title switches from Unicorn to
            // Val.ucannt and the preview from UnicornO to UnicornLarge.
            if (Val.CanT == 0) if (GUI.Button(new Rect(Screen.width * 0.19f, Screen.height * highMod, yadroSize * 4, yadroSize * 1.1f), Unicorn + string.Empty, Logo_o)) { }
            if (Val.CanT > 0) if (GUI.Button(new Rect(Screen.width * 0.19f, Screen.height * highMod, yadroSize * 4, yadroSize * 1.1f), Val.ucannt + string.Empty, Logo_o)) { }
            if (Instacl[1] == true && Val.CanT == 0)
            {
                MagazCurOb = Instantiate(UnicornO, Magaz.transform.position, Magaz.transform.rotation);
                MagazCurOb.transform.parent = Magaz.transform;
                Instacl[1] = false;
            }
            if (Instacl[1] == true && Val.CanT > 0)
            {
                MagazCurOb = Instantiate(UnicornLarge, Magaz.transform.position, Magaz.transform.rotation);
                MagazCurOb.transform.parent = Magaz.transform;
                Instacl[1] = false;
            }
            if (Val.CanT == 0 && GameStat.points < 3000) { if (GUI.Button(UpgButton, Buy3000 + string.Empty, Board_f)) { } }
            // Buying level 1 destroys the small preview and raises its flag, so the next OnGUI
            // pass spawns UnicornLarge in its place. Level 2 costs another 3000.
            if (Val.CanT == 0 && GameStat.points > 2999) if (GUI.Button(UpgButton, Buy3000 + string.Empty, clean))
                {
                    Val.CanT = 1; GameStat.points = GameStat.points - 3000;
                    Destroy(GameObject.Find("Unicorn_magaz(Clone)"));
                    Instacl[1] = true;
                }
            if (Val.CanT == 1 && GameStat.points < 3000) { if (GUI.Button(UpgButton, Buy3000 + string.Empty, Board_f)) { } }
            if (Val.CanT == 1 && GameStat.points > 2999) if (GUI.Button(UpgButton, Buy3000 + string.Empty, clean))
                {
                    Val.CanT = 2; GameStat.points = GameStat.points - 3000;
                }
            if (Val.CanT == 2) if (GUI.Button(UpgButton, Own + string.Empty, clean)) { }

        }
        // Culverin page: one level for 5000.
        if (GameStat.MenState == 44)
        {
            if (GameStat.TargPlatform == 3) highMod = 0.2f; else highMod = 0f;
            if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.4f, Val.BBS * 2, Val.BBS * 2), string.Empty, arrow_l)) GameStat.MenState = 43;
            if (GUI.Button(new Rect(Screen.width * 0.8f, Screen.height * 0.4f, Val.BBS * 2, Val.BBS * 2), string.Empty, arrow_r)) GameStat.MenState = 45;
            if (GUI.Button(new Rect(Screen.width * 0.19f, Screen.height * highMod, yadroSize * 4, yadroSize * 1.1f), Val.CulTxt + string.Empty, Logo_o)) { }

            if (Instacl[2] == true)
            {
                MagazCurOb = Instantiate(CulO, Magaz.transform.position, Magaz.transform.rotation);
                MagazCurOb.transform.parent = Magaz.transform;
                Instacl[2] = false;
            }
            if (Val.Culevr == 0 && GameStat.points < 5000) { if (GUI.Button(UpgButton, Val.Buy5000 + string.Empty, Board_f)) { } }
            if (Val.Culevr == 0 && GameStat.points > 4999) if (GUI.Button(UpgButton, Val.Buy5000 + string.Empty, clean))
                {
                    Val.Culevr = 1; GameStat.points = GameStat.points - 5000;
                }
            if (Val.Culevr == 1) if (GUI.Button(UpgButton, Own + string.Empty, clean)) { }

        }
        // Ammo page: same five prices as the ramrod page, and the last page of the chain.
        if (GameStat.MenState == 45)
        {
            if (GameStat.TargPlatform == 3) highMod = 0.2f; else highMod = 0f;
            if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.4f, Val.BBS * 2, Val.BBS * 2), string.Empty, arrow_l)) GameStat.MenState = 44;
            if (GUI.Button(new Rect(Screen.width * 0.19f, Screen.height * highMod, yadroSize * 4, yadroSize * 1.1f), Val.AmmoTxt + Val.Ammo, Logo_o)) { }

            if (Val.Ammo == 0)
            {
                Cost = 1000;
                if (GameStat.points < Cost) { if (GUI.Button(UpgButton, Val.BuyL + Cost, Board_f)) { } }
                else if (GUI.Button(UpgButton, Val.BuyL + Cost, clean)) { Val.Ammo = 1; GameStat.points = GameStat.points - Cost; }
            }
            if (Val.Ammo == 1)
            {
                Cost = 1500;
                if (GameStat.points < Cost) { if (GUI.Button(UpgButton, Val.BuyL + Cost, Board_f)) { } }
                else if (GUI.Button(UpgButton, Val.BuyL + Cost, clean)) { Val.Ammo = 2; GameStat.points = GameStat.points - Cost; }
            }
            if (Val.Ammo == 2)
            {
                Cost = 2000;
                if (GameStat.points < Cost) { if (GUI.Button(UpgButton, Val.BuyL + Cost, Board_f)) { } }
                else if (GUI.Button(UpgButton, Val.BuyL + Cost, clean)) { Val.Ammo = 3; GameStat.points = GameStat.points - Cost; }
            }
            if (Val.Ammo == 3)
            {
                Cost = 2500;
                if (GameStat.points < Cost) { if (GUI.Button(UpgButton, Val.BuyL + Cost, Board_f)) { } }
                else if (GUI.Button(UpgButton, Val.BuyL + Cost, clean)) { Val.Ammo = 4; GameStat.points = GameStat.points - Cost; }
            }
            if (Val.Ammo == 4)
            {
                Cost = 3000;
                if (GameStat.points < Cost) { if (GUI.Button(UpgButton, Val.BuyL + Cost, Board_f)) { } }
                else if (GUI.Button(UpgButton, Val.BuyL + Cost, clean)) { Val.Ammo = 5; GameStat.points = GameStat.points - Cost; }
            }
            if (Val.Ammo == 5) if (GUI.Button(UpgButton, Own + string.Empty, clean)) { }
        }
        // Drawn over any state once LoadLevel has set loading; Start clears it.
        if (loading == true) if (GUI.Button(new Rect(Screen.width * 0.35f, Screen.height * 0.4f, yadroSize * 2, yadroSize * 0.5f), LoadingT + string.Empty, Loading)) { }
        // Help overlay shown after buying the rings. It is not in the Back list, so Escape here
        // goes through Update, which saves and returns to state 0.
        if (GameStat.MenState == 501)
        {
            if (GUI.Button(new Rect(Screen.width * 0.2f, Screen.height * 0.2f, Screen.width * 0.6f, Screen.height * 0.6f), HelpMess1 + string.Empty, Board)) GameStat.MenState = 42;
        }
        // Cannon list: rows start 40% down, and each owned item takes the next 10% step. With CanT
        // 2 and Culevr 1 the rows sit at 0.4, 0.5, 0.6 and 0.7; with CanT 1 the ucann row is left
        // out and culcann moves to 0.6. ucann sets CurrCann 3 and culcann sets 2, so CurrCann does
        // not follow row order.
        if (GameStat.MenState == 1000)
        {
            spisY = 0.4f;
            if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * spisY, Screen.width * 0.3f, Screen.height * 0.1f), Val.navcannon, newGame))
            {
                Val.CurrCann = 0;
                // Destroying the preview and raising Instacl[4] makes Update spawn the model for
                // the new CurrCann on the next frame.
                Destroy(Cannon_inst);
                Instacl[4] = true;
            }
            spisY = spisY + 0.1f;

            if (Val.CanT > 0) { if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * spisY, Screen.width * 0.3f, Screen.height * 0.1f), Val.halfucann, newGame))
                {
                    Val.CurrCann = 1;
                    Destroy(Cannon_inst);
                    Instacl[4] = true;
                }
                spisY = spisY + 0.1f;
            }

            if (Val.CanT > 1)
            {
                if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * spisY, Screen.width * 0.3f, Screen.height * 0.1f), Val.ucann, newGame))
                {
                    Val.CurrCann = 3;
                    Destroy(Cannon_inst);
                    Instacl[4] = true;
                }
                spisY = spisY + (0.1f);
            }
            if (Val.Culevr > 0)
            {
                if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * spisY, Screen.width * 0.3f, Screen.height * 0.1f), Val.culcann, newGame))
                {
                    Val.CurrCann = 2;
                    Destroy(Cannon_inst);
                    Instacl[4] = true;
                }
                spisY = spisY + 0.1f;
            }
            // Equip appears only while the previewed cannon differs from the equipped one. It
            // writes EqippedCann to PlayerPrefs at once, since SaveUpgrades does not write that
            // key.
            if (Val.CurrCann != Val.EqippedCann) if (GUI.Button(UpgButton, Val.eqip + string.Empty, clean))
                {
                    Val.EqippedCann = Val.CurrCann;
                    PlayerPrefs.SetFloat("EqippedCann", Val.EqippedCann);
                }
        }
    }
    /// <summary>
    /// Raises loading so OnGUI shows the label, then passes the level id to Val.NextLevel.
    /// </summary>
    public virtual void LoadLevel(int Level)
    {
        loading = true;
        Val.NextLevel(Level);
    }
    /// <summary>
    /// Walks slots from TotalLevels down to 1 and compares each score with Stat.MaxStars for that
    /// slot: above 0 gives one star, above half gives two, above the full value gives three. The
    /// calls go in rising order, so the highest reached comes last; for example, MaxStars 1000 and
    /// score 700 call SetStars(1) then SetStars(2). Both arrays must hold index TotalLevels.
    /// </summary>
    public virtual void StarsInit()
    {
        LevelSlot = Val.TotalLevels;
        while (LevelSlot != 0)
        {
            if (Val.LvlScore[LevelSlot] > 0) if (StarsGameObjects[LevelSlot] != null) StarsGameObjects[LevelSlot].GetComponent<ThreeStars>().SetStars(1);
            if (Val.LvlScore[LevelSlot] > Stat.MaxStars[LevelSlot] / 2)
            {
                if (StarsGameObjects[LevelSlot] != null) StarsGameObjects[LevelSlot].GetComponent<ThreeStars>().SetStars(2);
            }
            if (Val.LvlScore[LevelSlot] > Stat.MaxStars[LevelSlot])
            {
                if (StarsGameObjects[LevelSlot] != null) StarsGameObjects[LevelSlot].GetComponent<ThreeStars>().SetStars(3);
            }
            LevelSlot--;
        }
    }
    /// <summary>
    /// Resets one group's total and then adds ThreeStars.GetStars over its slots. Mode 1 clamps the
    /// start to 10 and counts slots 10 to 1. Mode 2 clamps to 16 and stops after slot 12. Mode 3
    /// starts at TotalLevels and stops after slot 17. With TotalLevels 20, mode 2 adds 16, 15, 14,
    /// 13 and 12. If TotalLevels is below the stop slot, modes 2 and 3 run down to slot 1.
    /// </summary>
    public virtual void AllStarsF(int Mode)
    {
        LevelSlot = Val.TotalLevels;
        AllStars[Mode] = 0;
        while (LevelSlot != 0)
        {

            if (Mode == 2) if (LevelSlot > 16) LevelSlot = 16;
            if (Mode == 1) if (LevelSlot > 10) LevelSlot = 10;
            if (StarsGameObjects[LevelSlot] != null) AllStars[Mode] = AllStars[Mode] + StarsGameObjects[LevelSlot].GetComponent<ThreeStars>().GetStars();
            // Setting 0 after the stop slot is counted ends the loop. The check below keeps 0 from
            // dropping to -1, which the != 0 loop would never leave.
            if (Mode == 3) if (LevelSlot == 17) LevelSlot = 0;
            if (Mode == 2) if (LevelSlot == 12) LevelSlot = 0;
            if (LevelSlot != 0)
                LevelSlot--;
        }
    }
    /// <summary>
    /// Writes points and every upgrade level as floats under the keys that Start and the loading
    /// code read. It does not call PlayerPrefs.Save; Unity writes PlayerPrefs to disk on a normal
    /// quit.
    /// </summary>
    public virtual void SaveUpgrades()
    {
        PlayerPrefs.SetFloat("currentScore", GameStat.points);
        PlayerPrefs.SetFloat("Ramrod", Val.Ramrod);
        PlayerPrefs.SetFloat("Ammo", Val.Ammo);
        PlayerPrefs.SetFloat("platform", Val.platform);
        PlayerPrefs.SetFloat("BaseR", Val.BaseR);
        PlayerPrefs.SetFloat("EnfC", Val.EnfC);
        PlayerPrefs.SetFloat("CanT", Val.CanT);
        PlayerPrefs.SetFloat("Culevr", Val.Culevr);
    }
}
