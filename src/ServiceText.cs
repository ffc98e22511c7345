/*
 * On each enable, sets the attached UILabel to the DesignText entry for m_textId and keeps the old
 * text when the entry is null or empty; MultiFont is required on the same object.
 */
using UnityEngine;


[RequireComponent(typeof(MultiFont))]
public class ServiceText : MonoBehaviour
{
    public int m_textId;


    void OnEnable()
    {
        UILabel uiLabel = GetComponent<UILabel>();

        if (uiLabel != null)
        {
            string text = Singleton<DesignText>.instance.GetText((uint)m_textId);

            if (!string.IsNullOrEmpty(text))
            {
                uiLabel.text = text;
            }
        }
    }
}
