/*
 * Shows a star rating on the win panel and may unlock the next level. Awake keeps the first star's
 * starting sprite as the dark sprite. setShinyStar compares the level from the GetData object with
 * the stored level before redrawing the stars.
 */
using UnityEngine;

public class PanelWinEndGame : MonoBehaviour
{
    public GameObject[] stars;

    public Sprite shinyStar;
    private Sprite darkStar;

    void Awake()
    {
        darkStar = stars[0].GetComponent<SpriteRenderer>().sprite;
    }
    // Use this for initialization
    void Start()
    {
		
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void setShinyStar(int num)
    {
        int curentLevel = GameObject.Find("GetData").GetComponent<MainGameGetData>().level;
        string curentLevelCache = PlayerPrefs.GetString("GML", "1");
        // The default "1" is used as it is, and only other stored values go through Decrypt.
        int ccl = int.Parse(curentLevelCache.Equals("1") ? curentLevelCache : Encryption.Decrypt(curentLevelCache));
        // The stored value only advances when the finished level equals it and is below 15.
        // Replaying an earlier level changes nothing.
        if (curentLevel < 15)
        {
            if (curentLevel == ccl)
            {
                curentLevel++;
                GameObject.Find("Achivement").GetComponent<AchivementSystem>().countPass();
                PlayerPrefs.SetString("GML", Encryption.Encrypt(curentLevel + ""));
                PlayerPrefs.Save();
            }
        }
        Debug.Log("Star:" + num);
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].GetComponent<SpriteRenderer>().sprite = darkStar;
            // With num 2 and three stars, stars 0 and 1 turn shiny and star 2 stays dark.
            if (i < num)
                stars[i].GetComponent<SpriteRenderer>().sprite = shinyStar;
        }
    }
}
