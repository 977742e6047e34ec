/*
 * Launches a debris piece when it spawns: a random push left or right, an upward and a backward
 * force, and a random spin about its up and right axes. It is then destroyed 4 seconds later.
 */
using UnityEngine;

public class Debris_Adfarce : MonoBehaviour {
    void Start()
    {
        if (Random.Range(1, 3) == 1)
        {
            GetComponent<Rigidbody>().AddForce(transform.right * Random.Range(50, 100));
        }
        else
        {
            GetComponent<Rigidbody>().AddForce(-transform.right * Random.Range(50, 100));
        }
        GetComponent<Rigidbody>().AddForce(transform.up * Random.Range(50, 300));
        GetComponent<Rigidbody>().AddForce(-transform.forward * Random.Range(10, 150));
        GetComponent<Rigidbody>().AddTorque(transform.up * Random.Range(-150, 150));
        GetComponent<Rigidbody>().AddTorque(transform.right * Random.Range(-150, 150));
        Destroy(gameObject, 4f);
    }
}
