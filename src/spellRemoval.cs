/*
 * Plays the AudioSource, then seven seconds later moves the object to (500, 500, 500) and
 * deactivates it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class spellRemoval : MonoBehaviour
{
    public AudioSource zdroj;
    public void move()
    {
        zdroj.Play();
        Invoke("move2", 7.0f);
        
    }
    void move2()
    {
        transform.position = new Vector3(500.0f, 500.0f, 500.0f);
        gameObject.SetActive(false);
    }
}
