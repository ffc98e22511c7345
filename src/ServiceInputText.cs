/*
 * On each enable, puts the DesignText entry for m_textId into the attached UIInput; a missing
 * input or empty text leaves it unchanged.
 */
using UnityEngine;


public class ServiceInputText : MonoBehaviour
{
    public int m_textId;


    void OnEnable()
    {
        UIInput uiInput = GetComponent<UIInput>();

        if (uiInput != null)
        {
            string text = Singleton<DesignText>.instance.GetText((uint)m_textId);

            if (!string.IsNullOrEmpty(text))
            {
                uiInput.value = text;
            }
        }
    }
}
