/*
 * When this object's trigger touches an object named End, waits half a second and then loads the
 * scene with the next build index.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class End : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual IEnumerator OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "End")
        {
            yield return new WaitForSeconds(0.5f);
            Application.LoadLevel(Application.loadedLevel + 1);
        }
    }
}
