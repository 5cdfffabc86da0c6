using UnityEngine;

public class PackButton : MonoBehaviour {

    public GameObject[] skins;
    public UISprite[] sprites;
    public string[] prefix;

    private int shownSkin = -1;

    void Awake()
    {
        foreach (GameObject gm in skins)
        {
            gm.SetActive(false);
        }
    }

	/// <summary>
	/// skin picks the skin to show and index sets the sprite number; skins, sprites and prefix must
	/// share the same indices.
	/// </summary>
	public void setInstance(int skin, int index){
        if (shownSkin != -1)
        {
            skins[shownSkin].SetActive(false);
        }
        shownSkin = skin;
		skins [skin].SetActive (true);

        if (sprites[skin] != null)
        {
            sprites[skin].spriteName = prefix[skin] + index;
        }
	}
}
