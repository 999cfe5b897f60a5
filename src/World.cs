using UnityEngine;
using System;
using ru.dalmetra;

#if UNITY_IPHONE
#endif

public class World : MonoBehaviour
{
	public static Player player = null;

    public static World instance = null;

    public bool debug = false;

    public UIFont m_game_font;

    public UIAtlas m_game_atlas;

    public static UIFont GameFont
    {
        get
        {
            return instance.m_game_font;
        }
    }

    public static UIAtlas GameAtlas
    {
        get
        {
            return instance.m_game_atlas;
        }
    }

    public Transform spinner;

    public string current_config_name = "default";

    private static bool card = false;

    private PriceManager m_priceManager = null;
    public static PriceManager priceManager
    {
        get
        {
            return instance.m_priceManager;
        }
    }

	// Use this for initialization
	void Awake () {

        InitLandscapeSupport();


	    PriceManager m_priceManager = GameConfData.Instance.m_priceManager;

        Utils.debug = debug;

		World.instance = this;
        player = new PlayerMobile();
        player.init(OnPlayerInited);
    }
    void OnPlayerInited(object sender, EventArgs e)
    {
        ResourcesManager.OnResourcesLoaded += OnResLoaded;
        ResourcesManager.instance.StartLoad();
    }

	void Start () {
    }

    void OnResLoaded()
    {
        m_priceManager = new PriceManager();
        ScreenManager.load_screen(EScreen.lobby);
        TimerManager.StartTimers(gameObject);
        InitComponents();
    }

    void OnApplicationPause(bool pause)
    {
        if(!pause)
            InitLandscapeSupport();
     }
    
    void InitLandscapeSupport()
    {
        bool autorotateToLandscapeRight = AndroidRotationLockUtil.AllowAutorotation();

        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = autorotateToLandscapeRight;
    }

    void InitComponents()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        if (GameObject.Find("OpenIAB") == null)
        {
            GameObject newObject = new GameObject("OpenIAB");
            newObject.AddComponent<OpenIABSlots>();

            DontDestroyOnLoad(newObject);
        }

        if (GameObject.Find("OpenIABEventManager") == null)
        {
            GameObject newObject = new GameObject("OpenIABEventManager");
            newObject.AddComponent<OpenIABEventManager>();

            DontDestroyOnLoad(newObject);
        }

        if (GameObject.Find("CustomAdDownloader") == null)
        {
            GameObject newObject = new GameObject("CustomAdDownloader");
            newObject.AddComponent<CustomAdDownloader>();

            DontDestroyOnLoad(newObject);
        }

        if (GameObject.Find("GoogleAds") == null)
        {
            GameObject newObject = new GameObject("GoogleAds");
            newObject.AddComponent<GoogleAdsHandler>();

            DontDestroyOnLoad(newObject);
        }

        if (!appLovinInited)
        {
            appLovinInited = true;
            AppLovin.SetSdkKey(GameConfData.Instance.m_AppLovinKey);
            AppLovin.InitializeSdk();
            AppLovin.SetAdPosition(-10000f, -50000f);
            AppLovin.PreloadInterstitial();
        }

        if (GameObject.Find("Localization") != null)
            DontDestroyOnLoad(GameObject.Find("Localization"));
    }

    private bool appLovinInited = false;

    public static EGameWindow GetRandomGame()
    {
        card = !card;

        if(card)
            return EGameWindow.wnd_bonus_game_card;
        else
            return EGameWindow.wnd_bonus_game_box;
    }

    public static void ShowSpinner()
    {
        instance.spinner.gameObject.SetActiveRecursively(true);
    }
    public static void HideSpinner()
    {
        instance.spinner.gameObject.SetActiveRecursively(false);
    }
}
