using UnityEngine;
using UnityEngine.UI;

public class RingTextureChange : MonoBehaviour
{

    public Material ring;
    public Texture[] RingTexture;

    // Use this for initialization
    void Start()
    {

        // Starts 2 s after launch and repeats every 2 s.
        InvokeRepeating("lightColorChange", 2f, 2f);
    }

    void lightColorChange()
    {
        Debug.Log("light color change ");
        // The integer Range excludes its upper bound, so only indices 1 to 3 are picked, and the
        // array needs at least four entries.
        ring.mainTexture = RingTexture[Random.Range(1, 4)];
    }




    // Update is called once per frame
    void Update()
    {
    }
}
