/*
 * Drives one vehicle's wheel colliders from the vertical and horizontal input axes, but only while
 * the scene manager's currActive matches this car's vehIndex. Otherwise motor torque and steering
 * are set to zero, so the car coasts. Each physics step it also copies the colliders' world poses
 * onto the visible wheel transforms.
 */
using System.Collections.Generic;
using UnityEngine;


public class CarController : MonoBehaviour
{
    /// <summary>
    /// Compared against SceneManagerD.currActive, and read by PlayerController when the player
    /// enters this car's trigger; two cars sharing a value would both respond to input.
    /// </summary>
    public int vehIndex;

    float accelerate;
    float steer;

    [SerializeField] float horsePower;
    [SerializeField] float maxTurnAngle;
    [SerializeField] float brakePower;

    [SerializeField] List<WheelCollider> runinWheels;
    [SerializeField] List<WheelCollider> turninWheels;
    [SerializeField] List<Transform> wheelTrans;

    Rigidbody vehicleRb;
    SceneManagerD sMD;

    // Start is called before the first frame update
    void Start()
    {
        vehicleRb = GetComponent<Rigidbody>();
        sMD = GameObject.Find("Scene Manager").GetComponent<SceneManagerD>();
    }


    private void FixedUpdate()
    {
        if(sMD.currActive == vehIndex)
        {
            accelerate = Input.GetAxis("Vertical");
            steer = Input.GetAxis("Horizontal");

            foreach (WheelCollider wheel in runinWheels)
            {
                // Example: an axis value of 0.5 with horsePower 1000 gives 500 torque, and a
                // negative axis drives in reverse.
                wheel.motorTorque = accelerate * horsePower;
            }

            foreach (WheelCollider steerWheel in turninWheels)
            {
                steerWheel.steerAngle = maxTurnAngle * steer;
            }

            if (Input.GetKey(KeyCode.Space))
            {
                foreach (WheelCollider wheel in runinWheels)
                {
                    wheel.brakeTorque = brakePower;
                }
            }
            else
            {
                foreach (WheelCollider wheel in runinWheels)
                {
                    wheel.brakeTorque = 0;
                }
            }
        }
        else
        {
            foreach (WheelCollider wheel in runinWheels)
            {
                wheel.motorTorque = 0;
            }

            foreach (WheelCollider steerWheel in turninWheels)
            {
                steerWheel.steerAngle = 0;
            }
        }
       

        // Wheel meshes are synced only while the body moves. The mapping needs at least two
        // entries in each collider list and four wheel transforms, with the drive wheels first.
        if(vehicleRb.velocity.magnitude != 0)
        {
            UpdateWheels(runinWheels[0], wheelTrans[0]);
            UpdateWheels(runinWheels[1], wheelTrans[1]);
            UpdateWheels(turninWheels[0], wheelTrans[2]);
            UpdateWheels(turninWheels[1], wheelTrans[3]);
        }
        
    }

    private void UpdateWheels(WheelCollider col, Transform trans)
    {
        Vector3 pos;
        Quaternion rot;
        col.GetWorldPose(out pos, out rot);
        trans.SetPositionAndRotation(pos, rot);
    }


}
