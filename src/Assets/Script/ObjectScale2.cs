/*
 * Scales a sprite once in Awake so that its design size fills the matching share of the
 * orthographic camera view. The design size is measured against a 320 by 480 frame, or a 480 by
 * 320 frame when portrait is false.
 */
using UnityEngine;

public class ObjectScale2 : MonoBehaviour
{
    public float textureW;
    public float textureH;
    public float gameW;
    public float gameH;

    public bool portrait;

    private float tempW;
    private float tempH;

    void Awake()
    {
        if (portrait)
        {
            tempW = 320;
            tempH = 480;
        }
        else
        {
            tempH = 320;
            tempW = 480;
        }
        float XRatio = gameW / tempW;
        float YRatio = gameH / tempH;
        transform.localScale = new Vector3(gameW / textureW, gameH / textureH, 1);

        float cameraHeight = Camera.main.orthographicSize * 2;
        float cameraWidth = cameraHeight / Screen.height * Screen.width;
        Vector3 tempScale = transform.localScale;
        gameW = gameW / 100;
        gameH = gameH / 100;

        // For example, in portrait with gameW 320 and textureW 320, the x scale becomes 1 × 1 ×
        // cameraWidth / 3.2.
        tempScale.x = tempScale.x * XRatio * (cameraWidth / gameW);
        tempScale.y = tempScale.y * YRatio * (cameraHeight / gameH);

        transform.localScale = tempScale;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
