/*
 * Removes its own game object whenever DestroyObj is invoked.
 */
using UnityEngine;

public class AcornDestroy : MonoBehaviour
{    
    private void DestroyObj()
    {
        Destroy(this.gameObject);
    }
}
