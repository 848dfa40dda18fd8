using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A full-screen fade: it fades in from black at the start, fades out when apagar is set, and sets
/// salir once the screen is fully opaque.
/// </summary>
public class Fadeout : MonoBehaviour
{
    public bool EnNegro = true;
    public Image N;
    public float vel = 1f;

    public bool apagar;
    public bool salir;
    // Start is called before the first frame update
    void Start()
    {
        
       
    }

    // Update is called once per frame
    void Update()
    {
        // A request to leave stops the fade-in, so the two never cancel out.
        if (EnNegro && !apagar)
        {
            if (N.color.a > 0)
            {
                // Alpha can drop just below 0 on the last step. EnNegro clears on the next frame.
                N.color = new Vector4(N.color.r, N.color.g, N.color.b, N.color.a - vel * Time.deltaTime);
            }
            else { EnNegro = false; }

        }
        if (apagar)
        {

            // salir is set only on the frame after alpha reaches 1, and it is never cleared.
            if (N.color.a < 1)
            {
                N.color = new Vector4(N.color.r, N.color.g, N.color.b, N.color.a + vel * Time.deltaTime);

            }
            else { salir = true; }

        }
    }
}
