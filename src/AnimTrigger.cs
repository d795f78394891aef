using UnityEngine;

public class AnimTrigger : MonoBehaviour
{
    [SerializeField]
    private Animator animController;
    public string animName;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Fires animName on every Player entry; the trigger stays set until the animator consumes it.
    /// </summary>
    void OnTriggerEnter(Collider other){
        if(other.gameObject.tag=="Player"){
            animController.SetTrigger(animName);
        }
    }
}
