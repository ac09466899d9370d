using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    [SerializeField] Button playButton;

   

    // Start is called before the first frame update
    void Start()
    {
        playButton.onClick.AddListener(Play);
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    public void Play()
    {
        // Index 1 is Level in the list that Scenes.Load sets.
        SceneManager.LoadScene(1);
    }
}
