/*
 * Slides an outgoing character 0.3 units sideways over half a second on an ease-out curve, then
 * destroys it.
 */
using UnityEngine;

public class DialogHideCharacter : MonoBehaviour {

    GameObject m_curChar = null;
    float m_elapsedTime;

    Vector3 m_move;
    Vector3 m_moveRight = new Vector3(0.3f, 0f, 0f);
    Vector3 m_moveLeft = new Vector3(-0.3f, 0f, 0f);



    public void SetHideChar(GameObject pCharacter, bool isLeft)
    {
        if (pCharacter == null) {
            return;
        }

        m_curChar = pCharacter;
        m_curChar.transform.parent = transform;
        m_elapsedTime = 0;

        if (isLeft) {
            // isLeft moves the character right, to +0.3 on x; otherwise it moves left.
            m_move = m_moveRight;
        }
        else {
            m_move = m_moveLeft;
        }
    }




    void Update()
    {
        if(m_curChar != null) {
            // Time runs at double speed, so the move lasts 0.5 seconds. At a deltaTime of 0.1 it
            // reaches 1 after five frames, and the object is then destroyed.
            m_elapsedTime += Time.deltaTime * 2;

            if (m_elapsedTime < 1.0f) {
                Vector3 newPos = EaseCurve.EasingFunction(Vector3.zero, m_move, m_elapsedTime,
                                                 EaseCurve.EaseType.easeOutQuad);
                m_curChar.transform.localPosition = newPos;
            }
            else {
                Destroy(m_curChar);
                m_curChar = null;
            }
        }

    }
}
