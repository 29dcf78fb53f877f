using UnityEngine;

/// <summary>
/// Called from bowl animation events for the bad-ending sound and the scene change.
/// </summary>
public class BowlAnimationController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnEnable()
    {
        
    }

    public void SetSoundStupid()
    {
        Sound.PlaySE("stupid");
    }

    public void SetGameOver()
    {
        // The bowl animation ends by leaving the room through this scene.
        LayoutController.ChangeScene("MovieAdBeforeScene");
    }
}
