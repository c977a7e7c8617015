/*
 * Counts frames in Update and activates obj on the 12000th frame after Start hid it. asif hides
 * obj again and restarts the count.
 */
using UnityEngine;

[System.Serializable]
public class NewBehaviourScript : MonoBehaviour
{
    public int count;

    public GameObject obj;

    public virtual void Start()
    {
        obj.SetActive(false);
    }

    public virtual void Update()
    {
        count++;
        if (count == 12000)
        {
            obj.SetActive(true);
        }
        print(count);
    }

    public virtual void asif()
    {
        obj.SetActive(false);
        count = 0;
    }
}
