/*
 * Plays and stops sound effects, marks the boss animation as finished, hides the footer arrows
 * and, on game over, stops "biribiri", clears the switch flag and loads the scene before the ad
 * movie.
 */
using UnityEngine;

public class BossCatAnimationController : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }

    public void SetSoundBiribiri()
    {
        Sound.PlaySE("biribiri");
    }

    public void SetSoundStupid()
    {
        Sound.PlaySE("stupid");
    }

    public void StopSound()
    {
        Sound.StopAllSE();
    }

    public void AnimationEnd()
    {
        UserData.SetFlag("ShowBossAnimationEnd", true);
    }

    public void ArrowButtonOff()
    {
        GameManager.gameManager.SetArrow("N");
    }

    public void SetGameOver()
    {
        Sound.StopSE("biribiri");
        // Clearing this flag keeps Room7Controller from starting the BossElectrical trigger again
        // the next time that room opens.
        UserData.SetFlag("OnClickSwitch", false);
        LayoutController.ChangeScene("MovieAdBeforeScene");
    }
}
