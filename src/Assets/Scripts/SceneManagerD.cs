/*
 * Holds which vehicle is being driven (currActive, or -1 while on foot) and swaps the active
 * cameras and the player object when control changes. Execution order -1 runs its Update before
 * default-order scripts, so the F press that enters a car is not also read as an exit in that
 * frame.
 */
using System.Collections.Generic;
using UnityEngine;


[DefaultExecutionOrder(-1)]
public class SceneManagerD : MonoBehaviour
{
    [SerializeField] GameObject player;

    public List<Transform> spawnTrans;

    [SerializeField] List<Camera> cameras;

    public int currActive = -1;

    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(currActive >= 0 && Input.GetKeyDown(KeyCode.F))
        {
            CameraAndObjectSwitch(-1);
        }
    }


    public void CameraAndObjectSwitch(int objIndex)
    {
        for(int i = 0;i < cameras.Count; i++)
        {
            // Camera 0 belongs to the player, and vehicle k uses camera k+1; for example, objIndex
            // 2 enables only cameras[3].
            if(i != objIndex + 1)
            {
                cameras[i].gameObject.SetActive(false);
            }
            else
            {
                cameras[i].gameObject.SetActive(true);
            }
        }

        // if the current active is the player
        if (objIndex == -1)
        {
            player.SetActive(true);
            return;
        }
        else
        {
            if (player.activeSelf)
            {
                player.SetActive(false);
            }
        }

        currActive = objIndex;
    }




}
