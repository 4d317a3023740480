/*
 * Wires this button to load a scene by build index. For scenes other than index 1 with the
 * question enabled, it first saves the player and opens a modal window, and it loads only when the
 * window's choice is true.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class LoadSceneBtn : MonoBehaviour
{
    [SerializeField]
    GameObject _activateObjOnLoad;
    [SerializeField]
    int _sceneIndex = 1;
    [SerializeField]
    bool _askQuestion = true;
    // Use this for initialization
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(() =>
        {
            if (_sceneIndex == 1 || !_askQuestion)
            {
                OnClick(true);
                return;
            }
            GameProgress.SavePlayer();
            DZModalWindow.Show();
            DZModalWindow.inst.onChoose += OnClick;
        });
    }

    /// <summary>
    /// Called directly or as the modal's onChoose handler; a false result does nothing.
    /// </summary>
    void OnClick(bool result)
    {
        if (!result)
            return;
        gameObject.SetActive(false);
        if (_activateObjOnLoad)
            _activateObjOnLoad.SetActive(true);
        SceneManager.LoadScene(_sceneIndex);
    }
}
