using UnityEngine;

/// <summary>
/// The sounds of the bomb animation on the hole object, which Room3Controller plays once,
/// controlled by ShowBombAnimation.
/// </summary>
public class HoleObjectAnimationController : MonoBehaviour
{
    public void SetSoundExplosion()
    {
        Sound.PlaySE("explosion");
    }

    public void SetSoundStupid()
    {
        Sound.PlaySE("stupid");
    }
}
