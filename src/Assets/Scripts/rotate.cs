/*
 * Every frame, turns this object so its forward axis points at the reff object.
 */
using UnityEngine;

public class rotate : MonoBehaviour
{
    [SerializeField] GameObject reff;
    void Start()
    {
        
    }

    void Update()
    {
        Vector3 diff = reff.transform.position - this.transform.position;
        this.transform.rotation = Quaternion.LookRotation(diff);
    }
}
