/*
 * Keeps user settings in one OptionData object that Option wraps with pass-through properties and
 * persists as JSON under the key "Option". These settings cover language, play flags, tutorial
 * flags, sound, feature-opened flags, attendance day, last stage and the next rank reset time.
 * Load either reads the saved file or, if there is none, picks a language from the device and
 * saves the defaults. On both paths it then applies the sound flag to AudioListener and copies the
 * attendance day into Global's attendance response. Property setters change memory only, so Save
 * must be called to write them.
 */
using UnityEngine;
using System;

using Client;
using Client.Enum;
using JsonFx.Json;

/// <summary>
/// Each public field here is written to and read from the saved JSON as a whole.
/// </summary>
public class OptionData
{
	public eLANGUAGE m_currentLanguage;

    /// <summary>
    /// The only flag that starts true; every other bool starts false.
    /// </summary>
    public bool m_autoRevenge = true;
	public bool m_autoPlay;
	public bool m_isPlayedTutorialTCG;
    public bool m_isPlayedTutorialGame;
    public bool m_isPlayedTutorialCard;
    public bool m_isPlayedTutorialDeck;
    public bool m_isPlayedTutorialMessage;
    public bool m_isPlayedTutorialFreeGame;
    public bool m_isPlayedTutorialFreeGameIcon;
    public bool m_isPlayedTutorialKochava;

    public bool m_isPlayedTutorialReceiveMessage;

    public bool m_isSoundOff;
	public bool m_isOpenedLeagueMode;
    public bool m_isOpenedVigilanteCorps;

    public int m_attendanceDay;
    public int m_lastStageId;

    public bool m_isIgnoreFacebookLogin;

    /// <summary>
    /// Starts at DateTime's default value until it is set.
    /// </summary>
    public System.DateTime m_nextRankInitDateTime;

}

public class Option : Singleton<Option> {
	
	private OptionData m_data = new OptionData();
	
	string key = "Option";
	
	// Resources
	public eLANGUAGE m_currentLanguage
	{
		get{ return m_data.m_currentLanguage; }
		set	{ m_data.m_currentLanguage = value; }
	}
 
    public bool m_autoRevenge
    {
        get { return m_data.m_autoRevenge; }
        set { m_data.m_autoRevenge = value; }
    }

    public bool m_autoPlay
	{
		get { return m_data.m_autoPlay; }
		set { m_data.m_autoPlay = value; }
	}
	public bool m_isPlayedTutorialTCG
	{
		get { return m_data.m_isPlayedTutorialTCG; }
		set	{ m_data.m_isPlayedTutorialTCG = value; }
	}

    public bool m_isPlayedTutorialGame
    {
        get { return m_data.m_isPlayedTutorialGame; }
        set { m_data.m_isPlayedTutorialGame = value; }
    }

    public bool m_isPlayedTutorialCard
    {
        get { return m_data.m_isPlayedTutorialCard; }
        set { m_data.m_isPlayedTutorialCard = value; }
    }

    public bool m_isPlayedTutorialDeck
    {
        get { return m_data.m_isPlayedTutorialDeck; }
        set { m_data.m_isPlayedTutorialDeck = value; }
    }

    public bool m_isPlayedTutorialMessage
    {
        get { return m_data.m_isPlayedTutorialMessage; }
        set { m_data.m_isPlayedTutorialMessage = value; }
    }

    public bool m_isPlayedTutorialFreeGame
    {
        get { return m_data.m_isPlayedTutorialFreeGame; }
        set { m_data.m_isPlayedTutorialFreeGame = value; }
    }

    public bool m_isPlayedTutorialFreeGameIcon
    {
        get { return m_data.m_isPlayedTutorialFreeGameIcon; }
        set { m_data.m_isPlayedTutorialFreeGameIcon = value; }
    }

    public bool m_isPlayedTutorialKochava
    {
        get { return m_data.m_isPlayedTutorialKochava; }
        set { m_data.m_isPlayedTutorialKochava = value; }
    }

    public bool m_isPlayedTutorialReceiveMessage
    {
        get { return m_data.m_isPlayedTutorialReceiveMessage; }
        set { m_data.m_isPlayedTutorialReceiveMessage = value; }
    }

    public bool m_isIgnoreFacebookLogin
    {
        get { return m_data.m_isIgnoreFacebookLogin; }
        set { m_data.m_isIgnoreFacebookLogin = value; }
    }

    public bool m_isSoundOff
    {
        get { return m_data.m_isSoundOff; }
        set { m_data.m_isSoundOff = value; }
    }

    public bool m_isOpenedLeagueMode
    {
        get { return m_data.m_isOpenedLeagueMode; }
        set { m_data.m_isOpenedLeagueMode = value; }
    }
    public bool m_isOpenedVigilanteCorps
    {
        get { return m_data.m_isOpenedVigilanteCorps; }
        set { m_data.m_isOpenedVigilanteCorps = value; }
    }

    public int m_attendanceDay
    {
        get { return m_data.m_attendanceDay; }
        set { m_data.m_attendanceDay = value; }
    }
    public int m_lastStageId
    {
        get { return m_data.m_lastStageId; }
        set { m_data.m_lastStageId = value; }
    }

    public System.DateTime m_nextRankInitDateTime
    {
        get { return m_data.m_nextRankInitDateTime; }
        set { m_data.m_nextRankInitDateTime = value; }
    }

    /// <summary>
    /// 로딩
    /// </summary>
    public void Load()
    {
        string text = UtilFile.ReadStringFromFile (key, string.Empty, false);
		
		if (string.IsNullOrEmpty(text))
		{
			Init();
			Save();
		}
		else
		{
			// The saved language is kept on load and passed to the native side, so a
			// language choice survives restarts.
			m_data = JsonReader.Deserialize<OptionData> (text);
			// If NativePlugin does not exist yet, the loaded language is kept only in memory and
			// is not passed to the native side.
			if(NativePlugin.instance!= null)
			{
				NativePlugin.instance.SetLanguage((int)m_currentLanguage);
			}
		}

        // 무음 설정
        if (m_isSoundOff)
        {
            // AudioListener.volume is global, so 0 mutes all game audio and 1 restores full
            // volume; this runs after both load paths so the engine matches the saved flag.
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.volume = 1;
        }

        // Needs the Global singleton to be available. The int is cast to uint, so a negative
        // stored day such as -1 wraps to 4294967295.
        Singleton<Global>.instance.m_resAttendance.attendance_today = (uint)m_attendanceDay;
	}
	
    /// <summary>
    /// 저장
    /// </summary>
	public void Save()
	{
        string text = JsonWriter.Serialize ((object) m_data);
        UtilFile.WriteStringToFile (key, text, false);
	}

	/// <summary>
	/// Does not replace OptionData. It only resets the rank time and detects the language again, so
	/// every other field keeps what it already held.
	/// </summary>
	public void Init()
	{
        m_nextRankInitDateTime = new DateTime();

        SetCurrentLanguage();
	}

	/// <summary>
	/// Maps the device language to KR, EN or GE; any other system language becomes EN.
	/// </summary>
	void SetCurrentLanguage()
	{
        switch(Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                {
                    m_data.m_currentLanguage = eLANGUAGE.KR;
                }
                break;
            case SystemLanguage.English:
                {
                    m_data.m_currentLanguage = eLANGUAGE.EN;
                }
                break;
            case SystemLanguage.German:
                {
                    m_data.m_currentLanguage = eLANGUAGE.GE;
                }
                break;
            default:
                {
                    m_data.m_currentLanguage = eLANGUAGE.EN;
                }
                break;
        }

		if(NativePlugin.instance!= null)
		{
			NativePlugin.instance.SetLanguage((int)m_currentLanguage);
		}
	}
} 
