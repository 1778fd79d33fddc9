/*
 * Downloads an image at start and shows it as a sprite on the image object. It also writes the raw
 * downloaded bytes to a .dat file, named after the id argument, in the App folder under persistent
 * data.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class TestWEBP : MonoBehaviour
{
    public GameObject image;
    string path;
    // Use this for initialization
    void Start()
    {
        path = Application.persistentDataPath + "/App/";
        string url = "https://lh3.googleusercontent.com/uuUTM-6APPlimPGLBOM65dPNuDj8hGQu5Gaor1HYm7oVboKBbEy3s__KKLZRcZBGM0M=w300-rw";
        StartCoroutine(getImage(url, "id"));

    }

    // Update is called once per frame
    void Update()
    {

    }

    public IEnumerator getImage(string link, string id)
    {
        Debug.Log(link);
        WWW www = new WWW(link);
        yield return www;

        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }

        Texture2D tex = new Texture2D(1, 1);
        // LoadImage resizes the 1 by 1 placeholder to the decoded image size, and the sprite rect
        // below uses that size.
        tex.LoadImage(www.bytes);
        
        Debug.Log(tex.EncodeToPNG().Length);

        // FileMode.Create overwrites any earlier file with the same id.
        FileStream fs = File.Open(path + id + ".dat", FileMode.Create, FileAccess.Write, FileShare.Read);
        BinaryWriter w = new BinaryWriter(fs);

        w.Write(www.bytes);

        Sprite newSprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        image.GetComponent<SpriteRenderer>().sprite = newSprite;

        fs.Close();
    }
}
