/*
 * Shows a frame rate computed from a frame time that moves 10% toward each new frame's time, so a
 * steady 0.02 s settles at 50. ReLoadPlay reloads the scene and restores normal time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class FPS : MonoBehaviour
{
    public Text SHOW;
    float deltaTime = 0.0f;
    void Update()
    {
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
        float fps = 1.0f / deltaTime;
        fps = Mathf.Round(fps);
        SHOW.text = string.Empty + fps.ToString();
    }
    public void ReLoadPlay()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex, LoadSceneMode.Single);
        Time.timeScale = 1f;
    }
}
