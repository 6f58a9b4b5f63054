using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour
{
    // Build index 1 is the lobby, 2 the stage scene.
    public void OnPlay(int iScene)
    {
        SceneManager.LoadScene(iScene);
    }
}
