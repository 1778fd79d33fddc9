/*
 * On start, saves each assigned sprite's texture as a PNG in the persistent data folder, skipping
 * existing files; getPicture instead saves one rectangular region of a texture as a numbered PNG.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class GetIMG : MonoBehaviour
{
    public Sprite[] sprites;
    public Texture texture;
    string path;
    public GetIMG()
    {
    }
    void Start()
    {
        path = Application.persistentDataPath + "/";
        for (int i = 0; i < sprites.Length; i++)
        {
            UnBloaskTexture(sprites[i].texture);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void getPicture(Texture2D texture, int index, Rect rect)
    {
        string fileName = texture.name;
        Texture2D mTexture = new Texture2D((int)rect.width, (int)rect.height);
        // Copies pixels offset by rect.x and rect.y, so a 16x16 rect at (32,0) reads source
        // columns 32–47 into 0–15.
        for (int row = 0; row < rect.width; row++)
        {
            for (int col = 0; col < rect.height; col++)
            {
                mTexture.SetPixel(row, col, texture.GetPixel((int)rect.x + row, (int)rect.y + col));
            }
        }
        // The index follows the name directly: texture "icon" with index 3 gives "icon3.png".
        if (!File.Exists(path + fileName + index + ".png"))
        {
            byte[] bytes = mTexture.EncodeToPNG();
            var file = File.Open(path + fileName + index + ".png", FileMode.Create, FileAccess.Write, FileShare.Read);
            var binary = new BinaryWriter(file);
            binary.Write(bytes);
            file.Close();
            Debug.Log("Copy " + texture.name + index + "sucessfully");
        }
        // Runs whether or not a file was written, so the temporary texture is always released.
        Destroy(mTexture);
    }

    public void UnBloaskTexture(Texture2D texture)
    {
        string fileName = texture.name;
        // Once the file exists, later starts skip it.
        if (!File.Exists(path + fileName + ".png"))
        {
            byte[] bytes = texture.EncodeToPNG();
            var file = File.Open(path + fileName + ".png", FileMode.Create, FileAccess.Write, FileShare.Read);
            var binary = new BinaryWriter(file);
            binary.Write(bytes);
            file.Close();
            Debug.Log("Copy " + texture.name + "sucessfully");
        }
    }
}
