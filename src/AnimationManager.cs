/*
 * Finds two character Animators by object name in Start and fires their "Transition" trigger on
 * request; calls made before Start leave the fields unset.
 */
using UnityEngine;


public class AnimationManager : MonoBehaviour
{
    
    private Animator tamaraAnim;
    private Animator johannaAnim;


        // Use this for initialization
    void Start ()
    {
        tamaraAnim = GameObject.Find("Tamara").GetComponent<Animator>();
        johannaAnim = GameObject.Find("Johanna").GetComponent<Animator>();

        
    }

    public void Tamara()
    {
        tamaraAnim.SetTrigger("Transition");
    }

    public void Johanna()
    {
        johannaAnim.SetTrigger("Transition");
    }
}
