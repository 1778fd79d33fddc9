/*
 * Stretches the sprite to exactly cover the main orthographic camera view, also in edit mode; in
 * game scenes cells gets the inverse scale.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ScaleFullScreenScript : MonoBehaviour
{
    public bool isGameScene;
    public GameObject cells;

    void Start()
    {
        Sprite txt = gameObject.GetComponent<SpriteRenderer>().sprite;
        if (txt == null)
            return;        
        gameObject.transform.localScale = new Vector3(1, 1, 1);
        float textureW = txt.bounds.size.x;
        float textureH = txt.bounds.size.y;

        // Example: orthographicSize 5 on a 1600x900 screen gives a view 17.78 units wide and 10
        // high, so a 2 by 1 unit sprite scales to 8.89 by 10.
        float cameraHeight = Camera.main.orthographicSize * 2;
        float cameraWidth = ((float)Screen.width / Screen.height) * cameraHeight;        

        float scaleX = cameraWidth / textureW;
        float scaleY = cameraHeight / textureH;
        gameObject.transform.localScale = new Vector3(scaleX, scaleY, 1f);
        if (isGameScene)
        {
            cells.transform.localScale = new Vector3(1 / scaleX, 1 / scaleY, 1f);
        }
    }
}
