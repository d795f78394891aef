/*
 * Restores the generator that Distraction switched off: clears its isDistracting flag and animator
 * bool and swaps the four scene objects back. The objective UI that Distraction changed is left as
 * it is.
 */
using UnityEngine;

public class TurnOffDistraction : MonoBehaviour
{
    public Distraction ds;
    public GameObject motor_generator;
    public GameObject generator_turnoff;
    public GameObject sphere;
    public GameObject spotlight2;
    
    public void TurnOff()
    {
        ds.isDistracting = false;
        motor_generator.SetActive(true);
        generator_turnoff.SetActive(false);
        sphere.SetActive(false);
        spotlight2.SetActive(true);
        ds.genAnim.SetBool("isDistracting", false);
    }
}
