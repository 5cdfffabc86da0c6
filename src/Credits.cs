/*
 * Drives the credits screen. Each gameUrls entry pairs a button with its store links. Start hides
 * every button whose link for the current billing platform is empty. Click handlers open the main
 * site, the social page or the store link that matches that platform.
 */
using UnityEngine;

public class Credits : MonoBehaviour {

    [System.Serializable]
    public class GameUrlClass
    {
        public string GooglePlay;
        public string AppleAppStore;
        public string AmazonAppstore;
        public GameObject gameObject;
    }

    public UITable table;

    public string mainSiteUrl = "http://www.calnenia.com";
    public string facebookUrl = "https://www.facebook.com/Calnenia";

    /// <summary>
    /// Entries are matched to buttons by position; the second entry has no Amazon link, so its
    /// button is hidden on that store.
    /// </summary>
    public GameUrlClass[] gameUrls = new GameUrlClass[2] {
        new GameUrlClass()
        {
            GooglePlay = "https://play.google.com/store/apps/details?id=com.calnenia.virality",
            AppleAppStore = "https://itunes.apple.com/us/app/virality/id851093717?mt=8",
            AmazonAppstore = "http://www.amazon.com/Calnenia-Virality/dp/B00JGV600S",
        },
        new GameUrlClass()
        {
           GooglePlay = "https://play.google.com/store/apps/details?id=air.com.calnenia.WOL",
           AppleAppStore = "https://itunes.apple.com/us/app/world-of-lines/id849691956?mt=8",
            AmazonAppstore = string.Empty,
        }
    };

    /// <summary>
    /// Start fills this in gameUrls order, so a button's position here is its gameUrls index for
    /// gameClick.
    /// </summary>
    private GameObject[] buttons;

    // Use this for initialization
    void Start () {
        buttons = new GameObject[gameUrls.Length];
        int i = 0;
        foreach (GameUrlClass gameUrl in gameUrls)
        {
            buttons[i++] = gameUrl.gameObject;
            // Billing platforms not listed in this switch leave every button visible.
            switch (Unibiller.BillingPlatform)
            {
                case Unibill.Impl.BillingPlatform.GooglePlay:
                    if (string.IsNullOrEmpty(gameUrl.GooglePlay))
                    {
                        gameUrl.gameObject.SetActive(false);
                    }
                    break;
                case Unibill.Impl.BillingPlatform.iOS_AppStore:
                    if (string.IsNullOrEmpty(gameUrl.AppleAppStore))
                    {
                        gameUrl.gameObject.SetActive(false);
                    }
                    break;
                case Unibill.Impl.BillingPlatform.AmazonAppstore:
                    if (string.IsNullOrEmpty(gameUrl.AmazonAppstore))
                    {
                        gameUrl.gameObject.SetActive(false);
                    }
                    break;
            }

            
        }
        if (table != null)
        {
            // Lays the table out again after buttons may have been hidden.
            table.Reposition();
        }

	}

    public void logoClick()
    {
        UtilParking.OpenURL(mainSiteUrl);
    }

    public void facebookClick()
    {
        UtilParking.OpenURL(facebookUrl);
    }

    public void gameUrlClick(int index)
    {
        // Google Play is the fallback link for billing platforms the switch does not list.
        string url = gameUrls[index].GooglePlay;
        switch (Unibiller.BillingPlatform)
        {
            case Unibill.Impl.BillingPlatform.GooglePlay:
                url = gameUrls[index].GooglePlay;
                break;
            case Unibill.Impl.BillingPlatform.iOS_AppStore:
                url = gameUrls[index].AppleAppStore;
                break;
            case Unibill.Impl.BillingPlatform.AmazonAppstore:
                url = gameUrls[index].AmazonAppstore;
                break;
        }
        UtilParking.OpenURL(url);
    }

    /// <summary>
    /// Looks up the clicked object in buttons to find which gameUrls entry to open.
    /// </summary>
    public void gameClick (GameObject gameObject){
        gameUrlClick(buttons.IndexOf(gameObject));
    }
}
