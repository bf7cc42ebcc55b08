/*
 * Runs the character selection screen. Start shows an interstitial ad, and Char_S switches which
 * of two characters and which arrow object is visible. truck1 and truck2 record the choice in the
 * GameManager singleton and then load the next scene. Escape prepares the interstitial again and
 * goes back one scene in build order.
 */
using UnityEngine;

public class SelectionChar : MonoBehaviour {

    public GameObject char1;
    public GameObject char2;
    public GameObject back;
    public GameObject forward;

	// Use this for initialization
	void Start () {
        AdsHandler.Instance.ShowAdmobInterstitial ();
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown (KeyCode.Escape)) {
            AdsHandler.Instance.InitializeAdmobInterstitial ();
						Application.LoadLevel (Application.loadedLevel - 1);
				}
	}

    /// <summary>
    /// Only 1 and 2 change anything: 1 shows char1 and forward, and 2 shows char2 and back. The
    /// other two objects are hidden each time, and any other value leaves all four untouched.
    /// </summary>
    void Char_S(int num)
    {
        if(num==1)
        {
            char1.SetActive(true);
            char2.SetActive(false);
            back.SetActive(false);
            forward.SetActive(true);
        }
        if(num==2)
        {
            char2.SetActive(true);
            char1.SetActive(false);
            back.SetActive(true);
            forward.SetActive(false);
        }
    }

    /// <summary>
    /// Writes the char and truck flags as a pair, so one of each is true and its partner false. It
    /// then prepares the interstitial before loading the next scene by build index.
    /// </summary>
    void truck1()
    {
        GameManager.Instance.char1 = true;
        GameManager.Instance.char2 = false;
        GameManager.Instance.truck1 = true;
        GameManager.Instance.truck2 = false;
        AdsHandler.Instance.InitializeAdmobInterstitial ();
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    void truck2()
    {
        GameManager.Instance.char1 = false;
        GameManager.Instance.char2 = true;
        GameManager.Instance.truck1 = false;
        GameManager.Instance.truck2 = true;
        AdsHandler.Instance.InitializeAdmobInterstitial ();
        Application.LoadLevel(Application.loadedLevel + 1);
    }
}
