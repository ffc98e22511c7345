/*
 * Shows a warning text and deactivates its object once more than one second has passed.
 */
using UnityEngine;

public class WarningInfo : MonoBehaviour {
    float time = 0;
// Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        // Update stops once the object is inactive, so time keeps its value until OpenWarning
        // resets it.
        if (time > 1.0f)
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Setting the text and zeroing time restarts the one-second display, even if the warning is
    /// already visible.
    /// </summary>
    public void OpenWarning(string warningInfo)
    {
        UILabel infoText = Util.FindChildObject(this.gameObject, "Label_Info").GetComponent<UILabel>();
        infoText.text = warningInfo;
        gameObject.SetActive(true);
        time = 0;
    }
}
