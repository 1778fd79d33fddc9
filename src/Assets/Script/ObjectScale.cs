/*
 * Places and sizes a sprite on an orthographic camera by mapping values from a 320 by 480 design
 * frame onto the visible camera area. Start applies the inspector values and saves the resulting
 * scale in currentS. setPost and setSize only store values, and updateObject applies them, either
 * directly or through transformPos, so Start must run first.
 */
using UnityEngine;

public class ObjectScale : MonoBehaviour
{
    public float textureW;
    public float textureH;
    public float gameW;
    public float gameH;

    public float X;
    public float Y;
    public float Z;

    float posX;
    float posY;
    float w;
    float h;
    Vector3 currentS;

    void Start()
    {
        posX = X;
        posY = Y;

        w = gameW;
        h = gameH;

        float XRatio = gameW / 320f;
        float YRatio = gameH / 480f;
        transform.localScale = new Vector3(gameW / textureW, gameH / textureH, 1);

        float cameraHeight = Camera.main.orthographicSize * 2;
        float cameraWidth = cameraHeight / Screen.height * Screen.width;
        Vector3 tempScale = transform.localScale;
        // gameW and gameH stay divided by 100, and updateObject relies on this. Its (w / gameW) /
        // 100 equals w over the inspector width, so a w of 160 against a width of 320 halves
        // currentS.x.
        gameW = gameW / 100;
        gameH = gameH / 100;

        tempScale.x = tempScale.x * XRatio * (cameraWidth / gameW);
        tempScale.y = tempScale.y * YRatio * (cameraHeight / gameH);

        transform.localScale = tempScale;

        // The design point (160, 240) lands at the camera centre, and x 320 lands at cameraWidth /
        // 2.
        Vector3 vt = new Vector3(((X - 160) / (320 / 2)) * cameraWidth / 2, ((Y - 240) / (480 / 2)) * cameraHeight / 2, Z);
        transform.localPosition = vt;

        currentS = transform.localScale;
    }

    void FixedUpdate()
    {
    }

    public void setPost(Vector2 pos)
    {
        posX = pos.x;
        posY = pos.y;
    }

    public void setSize(Vector2 size)
    {
        w = size.x;
        h = size.y;
    }

    public void transformPos(Vector2 vector)
    {
        posX += vector.x;
        posY += vector.y;
        updateObject();
    }

    public void updateObject()
    {
        float cameraHeight = Camera.main.orthographicSize * 2;
        float cameraWidth = cameraHeight / Screen.height * Screen.width;
        Vector3 vt = new Vector3(((posX - 160) / (320 / 2)) * cameraWidth / 2, ((posY - 240) / (480 / 2)) * cameraHeight / 2, Z);
        gameObject.transform.position = vt;

        Vector3 scaleTemp = currentS;
        scaleTemp.x = scaleTemp.x * (w / gameW) / 100;
        scaleTemp.y = scaleTemp.y * (h / gameH) / 100;
        transform.localScale = scaleTemp;
    }
}
