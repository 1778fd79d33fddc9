using UnityEngine;

public class M_Animator : MonoBehaviour

{

    // Use this for initialization

    void Start()

    {

        GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Animator/BATMAN");

    }



    // Update is called once per frame

    void Update()

    {



    }

}
