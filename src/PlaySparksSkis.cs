using UnityEngine;

public class PlaySparksSkis : MonoBehaviour
{
    public ParticleSystem parLeft;
    public ParticleSystem parRight;

    /// <summary>
    /// Sparks start by activating the side's GameObject; an object that is already active is left
    /// as it is.
    /// </summary>
    public void PlayParticle(bool leftSide)
    {
        if (leftSide)
        {
            parLeft.gameObject.SetActive(true);
        }
        
        else
        {
            parRight.gameObject.SetActive(true);
        }
    }

   
}
