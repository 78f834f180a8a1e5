using UnityEngine;

public class failcol : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider col)
    {
        // Only colliders tagged Player end the level; anything else passes through unnoticed.
        if(col.gameObject.tag == "Player")
        {
            Debug.Log("Player is dead!!!!!!!!!");
            GameDialogs.instance.Dia_Failed();
        }
    }
}
