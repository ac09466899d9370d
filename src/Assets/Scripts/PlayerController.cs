/*
 * Moves the on-foot player relative to the camera focus and handles jumping. It also tracks which
 * vehicle trigger the player is standing in, so F can hand control to that car through
 * SceneManagerD. Entering a car disables this object, and re-enabling it on exit places the player
 * at the matching spawn transform.
 */
using UnityEngine;


public class PlayerController : MonoBehaviour
{
    [SerializeField] float curSpeed;
    [SerializeField] float walkSpeed = 3f, crouchSpeed = 1f, runSpeed = 6f;

    Rigidbody playerRb;

    public bool isInJump;
    [SerializeField] float jumpForce;

    /// <summary>
    /// Height recorded at take-off, read by PlayerCam to hold its height during the jump.
    /// </summary>
    public float currY;

    bool isNearVehicle;
    int curVehicle = -1;

    float veriInput;
    float horiInput;

    [SerializeField] Transform cameraFocus;

    SceneManagerD sMD;

    bool isUsed;


    private void OnEnable()
    {
        // The first enable happens at scene load and is skipped. Later enables come from
        // SceneManagerD switching back, which reactivates the player before clearing currActive,
        // so the index still names the car being left.
        if (isUsed)
        {
            int i = sMD.currActive;

            if (sMD.spawnTrans[i].position.y > 0)
                transform.position = sMD.spawnTrans[i].position;
            else
                Debug.Log("Cant GetOut");

            sMD.currActive = -1;
        }
        else
            isUsed = true;

    }

    // Start is called before the first frame update
    void Start()
    {
        curSpeed = walkSpeed;
        playerRb = GetComponent<Rigidbody>();
        sMD = GameObject.Find("Scene Manager").GetComponent<SceneManagerD>();
    }

    // Update is called once per frame
    void Update()
    {
        if(isNearVehicle && Input.GetKeyDown(KeyCode.F))
        {
            sMD.CameraAndObjectSwitch(curVehicle);
        }

        veriInput = Input.GetAxis("Vertical");
        horiInput = Input.GetAxis("Horizontal");

        // Shift wins over Control when both are held.
        if(Input.GetKey(KeyCode.LeftShift))
        {
            curSpeed = runSpeed;
        }
        else if(Input.GetKey(KeyCode.LeftControl))
        {
            curSpeed = crouchSpeed;
        }
        else
        {
            curSpeed = walkSpeed;
        }


        if(playerRb.velocity.magnitude != 0)
            transform.rotation = Quaternion.LookRotation(cameraFocus.forward, cameraFocus.up);

        // Example: full forward at runSpeed 6 in a 0.02 s frame moves 0.12 units.
        transform.Translate(veriInput * Time.deltaTime * curSpeed * transform.forward, Space.World);
        transform.Translate(horiInput * Time.deltaTime * curSpeed * transform.right, Space.World);
    }

    private void FixedUpdate()
    {
        if (Input.GetKey(KeyCode.Space) && !isInJump)
        {
            // Set before the impulse so that holding Space adds no force on later steps; only a
            // collision with a floor-tagged object clears it.
            isInJump = true;
            currY = transform.position.y;
            playerRb.AddForce(Vector3.up * jumpForce, ForceMode.Impulse);
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.CompareTag("floor"))
        {
            isInJump = false;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Vehicle"))
        {
            isNearVehicle = true;
            curVehicle = other.gameObject.transform.root.GetComponent<CarController>().vehIndex;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Vehicle"))
        {
            isNearVehicle = false;
            curVehicle = -1;
        }
    }
}
