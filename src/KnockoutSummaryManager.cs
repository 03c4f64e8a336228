/*
 * Shows a summary message from a static string set before instantiation; OK destroys the dialog's
 * root object and close does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class KnockoutSummaryManager : MonoBehaviour {

    public static string descriptionText;
    public Text descriptionLabel;

    void Awake()
    {
        descriptionLabel.text = descriptionText;
    }

    public void closeButtonClicked()
    {

    }

    public void okButtonClicked()
    {

        Destroy(transform.root.gameObject);
    }
}
