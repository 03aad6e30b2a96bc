/*
 * Timed grenade. On spawn it plays Sound[0] and starts Explode. Two seconds later, Explode swaps
 * the shell for the explosion, kills every Enemy-tagged object within 3.5 units, plays Sound[1]
 * and destroys the grenade after a further 1.5 seconds. Update rebuilds Enemies every frame, so
 * the blast checks the most recent list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Gernade : MonoBehaviour
{
    public GameObject Explosion;
    public GameObject GernadeShell;
    public GameObject[] Enemies;
    public float radius;
    public float power;
    public AudioClip[] Sound;
    void Start()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(Sound[0]);
        StartCoroutine(Explode());
    }
    void FixedUpdate()
    {
       
    }
   void Update()
    {
        Enemies = GameObject.FindGameObjectsWithTag("Enemy");
    }

    IEnumerator Explode()
    {
        yield return new WaitForSeconds(2.0f);
       GernadeShell.SetActive(false);
       Explosion.SetActive(true);
        if (Enemies != null)
        {
            foreach (GameObject Enemy in Enemies)
            {
                if (Vector3.Distance(transform.position, Enemy.transform.position) < 3.5f)
                {
                    Enemy.GetComponent<Enemy_Controller>().Die();
                    // Exploded is set after Die() has already run on the same controller.
                    Enemy.GetComponent<Enemy_Controller>().Exploded = true;
                }
            }

        }
        gameObject.GetComponent<AudioSource>().PlayOneShot(Sound[1]);
        Destroy(gameObject, 1.5f);
    }
}
