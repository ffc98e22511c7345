/*
 * Plays a looping clip from the Sound_FX bundle path, picked by sound table ID with the same
 * volume scaling as the background manager. It keeps no track name, so each call reloads and
 * restarts the clip even when that clip is already playing.
 */
using UnityEngine;

public class SoundFXBGMManager : DontDestroy<SoundFXBGMManager>
{
	private AudioSource m_BGMAudioSource;

	protected override void OnAwake()
	{
		m_BGMAudioSource = GetComponent<AudioSource>();
	}

	public void PlayFromID(uint _nSoundID, float _fVol = 1.0f)
	{
		try{
			design.tbl_sound tblSound = Singleton<DesignTable>.Instance.File.tbl_sound.dic[_nSoundID];
			_fVol = _fVol * tblSound.volume * 0.01f;
			string strFileName = tblSound.file;

			Play(strFileName, _fVol);
		}catch(System.Exception e){
			Util.LogWarning("Exception PlayFromID :"+_nSoundID+"\n"+e);
		}
	}

	void Play(string _strSoundName, float _fVol = 1.0f)
	{
		// An empty name or "Stop" halts playback, while "None" leaves the current clip playing.
		if(string.IsNullOrEmpty(_strSoundName) || _strSoundName.Equals("Stop")){
			Stop();
			return;
		}

		if(_strSoundName.Equals("None")){
			return;
		}

		string strBundlePath = "Sound_FX" + "/" + _strSoundName;
		
		m_BGMAudioSource.clip = AssetBundles.Data.Load(strBundlePath) as AudioClip;
		
		Stop();
		
		m_BGMAudioSource.loop = true;
		m_BGMAudioSource.volume = _fVol;
		m_BGMAudioSource.Play();
	}

	public void Stop()
	{
		if(m_BGMAudioSource.isPlaying){
			m_BGMAudioSource.Stop();
		}
	}
};
