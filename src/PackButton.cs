using UnityEngine;

public class PackButton : MonoBehaviour {

    public GameObject[] skins;
    public UISprite[] sprites;
    public string[] prefix;

    private int old = -1;

    void Awake()
    {
        foreach (GameObject gm in skins)
        {
            gm.SetActive(false);
        }
    }

	/// <summary>
	/// i selects the skin state and index sets the sprite number; skins, sprites and prefix must
	/// share the same indices.
	/// </summary>
	public void setInstance(int i, int index){
        if (old != -1)
        {
            skins[old].SetActive(false);
        }
        old = i;
		skins [i].SetActive (true);

        if (sprites[i] != null)
        {
            sprites[i].spriteName = prefix[i] + index;
        }
	}
}
