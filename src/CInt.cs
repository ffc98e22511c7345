/// <summary>
/// Stores an int in memory as its bitwise complement XORed with the hash code of Global's device
/// key, plus an MD5 string of the plain value's bytes. The getter reverses both steps and
/// recomputes the MD5 string. A default instance, whose hash string is null, reads as 0. A mismatch
/// opens an error popup whose callback quits the application, and the getter returns 0. The
/// lowercase value property only forwards to Value.
/// </summary>
public struct CInt
{
    #region Property

    public int Value
    {
        get
        {
            if (m_checkHash == null)
                return 0;

            int obfVal = m_value ^ Singleton<Global>.Instance.m_deviceKey.GetHashCode();
            obfVal = ~obfVal;
            byte[] byteValue = System.BitConverter.GetBytes(obfVal);
            string platformHash = SecurityManager.Instance.GetMd5Hash(byteValue);
            if (platformHash.Equals(m_checkHash))
                return obfVal;
            PopupManager.Instance.OpenPopupDefault("Error", "Memory Data Error", () => { UnityEngine.Application.Quit(); }, "Popup_00005");
            return 0;
        }
        set
        {
            byte[] byteValue = System.BitConverter.GetBytes(value);
            m_checkHash = SecurityManager.Instance.GetMd5Hash(byteValue);
            m_value = ~value;
            m_value = m_value ^ Singleton<Global>.Instance.m_deviceKey.GetHashCode();

        }
    }

    public int value { get { return Value; } set { Value = value; } }

    #endregion

    private int m_value;
    private string m_checkHash;
}
