using UnityEngine;

/// <summary>
/// The bomb animation on the hole object plays once, controlled by ShowBombAnimation.
/// </summary>
public class HoleObjectAnimationController : MonoBehaviour
{
    Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        animator = this.GetComponent<Animator>();
        // Clears the flag when the object first starts, before OnEnable in later activations can
        // check it.
        UserData.SetFlag("ShowBombAnimation", false);
    }

    void OnEnable()
    {
        if (UserData.GetFlag("ShowBombAnimation") == false)
        {
            animator.SetTrigger("Bomb");
            UserData.SetFlag("ShowBombAnimation", true);
        }
    }

    public void SetSoundExplosion()
    {
        Sound.PlaySE("explosion");
    }

    public void SetSoundStupid()
    {
        Sound.PlaySE("stupid");
    }
}
