/*
 * Keeps the camera at the offset it had from the player at Start, and turns it around its own up
 * axis by horizontal mouse movement.
 */
using UnityEngine;


public class PlayerCam : MonoBehaviour
{
    [SerializeField] GameObject player;
    [SerializeField] float cameraRotateSpeed = 60f;

    float mouseSlide;

    Vector3 offset;

    PlayerController plaContrScript;


    // Start is called before the first frame update
    void Start()
    {
        offset = transform.position - player.transform.position;
        plaContrScript = player.GetComponent<PlayerController>();
    }

    // Update is called once per frame
    void Update()
    {
        mouseSlide = Input.GetAxis("Mouse X");

        transform.Rotate(transform.up, cameraRotateSpeed * Time.deltaTime * mouseSlide);
    }

    private void LateUpdate()
    {
        // During a jump the camera height stays at the take-off height currY until the player
        // drops below it, so the view does not rise and fall with each jump.
        if(!plaContrScript.isInJump || player.transform.position.y < plaContrScript.currY)
        {
            transform.position = player.transform.position + offset;
        }
        else
        {          
            transform.position = new Vector3(player.transform.position.x, plaContrScript.currY, player.transform.position.z) + offset;
        }
    }


}
