/*
 * Plays one looping background track at a time, picked by sound table ID and loaded from the
 * Sound_BGM bundle path. m_CurrentName remembers the playing track, so asking for the same track
 * again leaves it running. Stop clears that name, so the next request for the same track restarts
 * it.
 */
using UnityEngine;

public class SoundBGMManager : DontDestroy<SoundBGMManager> {

	private AudioSource m_BGMAudioSource;
	private string m_CurrentName;
	private string m_CurFileName;

	protected override void OnAwake()
	{
		m_BGMAudioSource = GetComponent<AudioSource>();
	}

	public void PlayFromID(uint _nSoundID, float _fVol = 1.0f)
	{
		try{
			design.tbl_sound tblSound = Singleton<DesignTable>.Instance.File.tbl_sound.dic[_nSoundID];
			// The table volume is scaled by 0.01 and multiplied by _fVol: a table volume of 80
			// with _fVol 1.0 gives 0.8.
			_fVol = _fVol * tblSound.volume * 0.01f;
			string strFileName = tblSound.file;

			Play(strFileName, _fVol);
		}catch(System.Exception e){
			Util.LogWarning("Exception PlayFromID :"+_nSoundID+"\n"+e);
		}
	}

	void Play(string _strSoundName, float _fVol = 1.0f)
	{
		if(string.IsNullOrEmpty(_strSoundName) || _strSoundName.Equals("Stop")){
			Stop();
			return;
		}

		if(_strSoundName.Equals(m_CurrentName) || _strSoundName.Equals("None")){
			return;
		}

		string strBundlePath = "Sound_BGM" + "/" + _strSoundName;

		m_BGMAudioSource.clip = AssetBundles.Data.Load(strBundlePath) as AudioClip;

		Stop();

		m_BGMAudioSource.loop = true;
		m_BGMAudioSource.volume = _fVol;
		m_BGMAudioSource.Play();

		m_CurrentName = _strSoundName;
		m_CurFileName = _strSoundName;
	}

	public void Stop()
	{
		m_CurrentName = null;
		if(m_BGMAudioSource.isPlaying){
			m_BGMAudioSource.Stop();
		}
	}
}
