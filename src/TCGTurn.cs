/*
 * Shows a turn indicator that deactivates its own object 1.4 seconds after Start or OnTurn, or at
 * once on EndTurn.
 */
using UnityEngine;

public class TCGTurn : MonoBehaviour {
    float m_time;
    bool m_isPlaying;
    private bool m_isOneshot = true;
	// Use this for initialization
	void Start () {
        
        m_isPlaying = true;
        m_time = 0;
        m_isOneshot = true;
    }

    public void OnTurn()
    {
        // Update runs only while the object is active, so the countdown restarted here advances
        // only if the object is enabled.
        m_isPlaying = true;
        m_time = 0;
    }

    public void EndTurn()
    {
        m_isPlaying = false;
        m_time = 0;
        this.gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
        if (m_isPlaying)
        {
            m_time += Time.deltaTime;
            // At 60 frames per second the indicator hides itself after about 84 frames.
            if (m_time >= 1.4f)
            {
                m_isPlaying = false;
                m_time = 0;
                m_isOneshot = false;
                this.gameObject.SetActive(false);
            }
        }
        
	}
}
