/*
 * Trigger hitbox: when it enters a Player-tagged collider it passes attackpower and
 * playerdirection to that object's CharaManager; when it enters a Defence-tagged collider it
 * passes only attackpower to DefenceAction.
 */
using UnityEngine;

public class Claw : MonoBehaviour {

    public Vector3 playerdirection;

    public int attackpower;

    // Use this for initialization
    void Start () {

    }
    
    // Update is called once per frame
    void Update () {
      
    }



    void DestroyObj()
    {
        Destroy(this.gameObject);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            other.gameObject.GetComponent<CharaManager>().Damage(attackpower, playerdirection);
        }
        else if(other.gameObject.tag == "Defence")
        {
            other.gameObject.GetComponent<DefenceAction>().Damage(attackpower);
        }

    }
}
