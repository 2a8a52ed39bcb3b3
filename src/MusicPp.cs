using UnityEngine;

public class MusicPp : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Keeps this whole GameObject alive when a new scene loads.
        DontDestroyOnLoad(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
