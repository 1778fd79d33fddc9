/*
 * Scrolls the renderer's main texture along x by 0.0001 × speed each frame. setValid and
 * setInvalid swap in materials[1] and materials[0].
 */
using UnityEngine;

public class TestMaterial : MonoBehaviour
{
    Material material;
    float offSet = 0;
    public float speed = 1;

    public Material[] materials = new Material[2];

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        material = GetComponent<Renderer>().material;

        offSet += 0.0001f * speed;
        material.SetTextureOffset("_MainTex", new Vector2(offSet, 0));

    }

    public void setValid()
    {
        GetComponent<Renderer>().material = materials[1];
    }

    public void setInvalid()
    {
        GetComponent<Renderer>().material = materials[0];
    }
}
