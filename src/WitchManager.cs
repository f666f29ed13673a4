/*
 * Placeholder component: its Start and Update callbacks do nothing.
 */
using UnityEngine;

public class WitchManager : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {
        
    }
}
