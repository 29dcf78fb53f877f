/*
 * Sets a cat object's animator trigger from the saved game-over and game-clear flags when the
 * object is enabled, plays and stops its sound effects, and changes scene at the end: clear goes
 * to the manga scene, failure to the scene before the ad movie.
 */
using UnityEngine;

public class CatObjectAnimationController : MonoBehaviour
{ 
    public Animator animator;

    void Start()
    {
        animator = GetComponent<Animator>();
    }

    private void OnEnable()
    {
        // GameOver is tested first, so Failure wins if both flags are set.
        if(UserData.GetFlag("GameOver"))
        {
            animator.SetTrigger("Failure");
        }
        else if (UserData.GetFlag("GameClear"))
        {
            animator.SetTrigger("Clear");
        }
    }

    public void SetSoundWaterThrow()
    {
        Sound.PlaySE("WaterThrow");
    }

    public void SetSoundWaterBukubuku()
    {
        Sound.PlaySE("bukubuku");
    }

    public void SetSoundStupid()
    {
        Sound.PlaySE("stupid");
    }

    public void StopSound()
    {
        Sound.StopSE("bukubuku");
    }

    public void SetGameClear()
    {
        UserData.SetFlag("GameClear", true);
        LayoutController.ChangeScene("MangaScene");
    }

    public void SetGameOver()
    {
        LayoutController.ChangeScene("MovieAdBeforeScene");
    }
}
