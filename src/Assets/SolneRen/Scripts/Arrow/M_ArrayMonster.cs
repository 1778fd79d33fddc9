/*
 * Holds an inspector-assigned array of monster GameObjects and has no behaviour.
 */
using UnityEngine;

public class M_ArrayMonster : MonoBehaviour
{
    public GameObject[] monsters;
}
