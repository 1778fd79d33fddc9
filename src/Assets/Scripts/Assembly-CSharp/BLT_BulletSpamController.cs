/*
 * When this object is disabled, it is moved back under the object assigned to parent. The other
 * Unity callbacks do nothing.
 */
using UnityEngine;

public class BLT_BulletSpamController : MonoBehaviour
{
    public GameObject parent;

    public BLT_BulletSpamController()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void OnDisable()
    {
        base.gameObject.transform.parent = this.parent.transform;
    }
}
