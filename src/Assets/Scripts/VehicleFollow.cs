/*
 * Chase camera: each physics step it closes a fraction t of the gap to the vehicle position plus
 * offset, so t 0.1 closes 10%. It blends its rotation toward the vehicle's in the same way.
 */
using UnityEngine;


public class VehicleFollow : MonoBehaviour
{
    [SerializeField] Transform vehicle;

    [SerializeField] Vector3 offset;

    [SerializeField] float t;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void FixedUpdate()
    {
        transform.LookAt(vehicle);


        transform.position = Vector3.Lerp(transform.position, vehicle.position + offset, t);
        transform.rotation = Quaternion.Lerp(transform.rotation, vehicle.rotation, t);
    }



}
