/*
 * Sets up the level-selection grid. Start shows an interstitial, clears Constants.levelComplete
 * and makes the saved unlock count default to 1. It then walks the children of Level in order: for
 * each of the first UnlockedLevel children, it hides that child's first child and adds a
 * BoxCollider. With a saved value of 3, children 0, 1 and 2 get this treatment.
 */
using UnityEngine;
using ChartboostSDK;

public class LevelController : MonoBehaviour
{
    private int UnlockedLevel;

    public GameObject Level;
    void Start()
    {
        ChartboostSDK.CBExternal.showInterstitial(ChartboostSDK.CBLocation.Default);
        Constants.levelComplete = false;
        if (!PlayerPrefs.HasKey(Constants.Player_Last_Unlock))
        {
            PlayerPrefs.SetInt(Constants.Player_Last_Unlock, 1);
        }
        UnlockedLevel = PlayerPrefs.GetInt(Constants.Player_Last_Unlock);
        for (int i = 0; i < Level.transform.GetChildCount(); i++)
        {
            if (i < UnlockedLevel)
            {
                Level.transform.GetChild(i).GetChild(0).gameObject.SetActive(false);
                Level.transform.GetChild(i).gameObject.AddComponent<BoxCollider>();
            }
          
        }
      
    }
    // Update is called once per frame
    void Update()
    {
    }
}
