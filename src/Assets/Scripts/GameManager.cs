/*
 * Toggles a pause state on Escape. Pausing sets Time.timeScale to 0, which also halts FixedUpdate
 * physics, shows the pause menu and reveals the cursor. Resuming restores scale 1 and hides both
 * again.
 */
using UnityEngine;


public class GameManager : MonoBehaviour
{
    [SerializeField] bool isPaused;
    [SerializeField] GameObject pauseMenuParent;


    // Start is called before the first frame update
    void Start()
    {
        isPaused = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Pause();
        }
    }


    void Pause()
    {
        if(!isPaused)
        {
            Time.timeScale = 0;
            isPaused = !isPaused;
            pauseMenuParent.SetActive(isPaused);
            Cursor.visible = true;
        }
        else if(isPaused)
        {
            Time.timeScale = 1;
            isPaused = !isPaused;
            pauseMenuParent.SetActive(isPaused);
            Cursor.visible = false;
        }
    }
}
