using UnityEngine;

public class Enemy : MonoBehaviour
{
    public float health;
    public GameObject enemy;
    public bool destroy;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Clamped at 0; without destroy the object stays at zero health.
        if(health<=0){
            health=0;
            if(destroy==true){
                Destroy(enemy);
            }
        }
    }

    public void TakeDamage(float damage){
        // Update clamps negative health on its next frame.
        health-=damage;
        Debug.Log("Damage");
    }
}
