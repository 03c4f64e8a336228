/*
 * Rate-us dialog: rating opens the Google Play page for AdConstants.packageName, records the
 * rating through ControllerScript and closes; Later only closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateUsMenuListener : MonoBehaviour
{
    public RateUsMenuListener()
    {
    }

    private void Start()
    {

    }

    public void RateNowButtonClicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + AdConstants.packageName);
        ControllerScript.userHasRatedApp();
        Destroy(transform.root.gameObject);
    }

    public void LaterButtonClicked()
    {
        Destroy(transform.root.gameObject);
    }


}
