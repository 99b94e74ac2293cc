/*
 * Stops a looping particle system a set time after the object is enabled by counting d down each
 * frame. When d reaches zero it stops the system and its children, and disables a
 * CFX3_Demo_Translate on the same object if there is one.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX3_AutoStopLoopedEffect : MonoBehaviour
{
    public float effectDuration = 2.5f; //Duration of effect in seconds

    float d = 0;

    void OnEnable()
    {
        // Each enable restarts the countdown.
        d = effectDuration;
    }

    void Update()
    {
        // After d reaches zero the block is skipped, so the stop runs once per enable. An
        // effectDuration of zero or less never stops the effect.
        if (d > 0)
        {
            d -= Time.deltaTime;
            if (d <= 0)
            {
                GetComponent<ParticleSystem>().Stop(true);
                CFX3_Demo_Translate translateComponent = gameObject.GetComponent<CFX3_Demo_Translate>();
                if (translateComponent != null)
                {
                    translateComponent.enabled = false;
                }
            }
        }

    }
}
