using UnityEngine;

/// <summary>
/// End of the enemies' path: an enemy that reaches it dies there and the player loses a life.
/// </summary>
public class konecCesty : MonoBehaviour
{
    public guiScript guiScript;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            other.GetComponent<minion>().Die(true);
            guiScript.changeLifeLabel();
        }
    }
}
