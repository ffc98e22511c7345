/*
 * Plays short effects from the Sound_FX bundle path, picked by sound table ID. Each call sets the
 * shared source's volume and then calls PlayOneShot, so several effects can overlap on one
 * AudioSource.
 */
using UnityEngine;

public class SoundFXManager : DontDestroy<SoundFXManager> {

	private AudioSource m_FXAudioSource;

	protected override void OnAwake()
	{
		m_FXAudioSource = GetComponent<AudioSource>();
	}

	protected override void OnStart()
	{

	}

	public void PlayOneShotFromID(uint _nSoundID, float _fVol = 1.0f)
	{
		try{
			design.tbl_sound tblSound = Singleton<DesignTable>.Instance.File.tbl_sound.dic[_nSoundID];
			_fVol = _fVol * tblSound.volume * 0.01f;
			string strFileName = tblSound.file;

			PlayOneShot(strFileName, _fVol);
		}catch(System.Exception e){
			Util.LogWarning("Exception PlayOneShotFromID :"+_nSoundID+"\n"+e);
		}
	}

	void PlayOneShot(string _strSoundName, float _fVol = 1.0f)
	{
		// An empty name, "Stop" or "None" is simply ignored here, and nothing that is already
		// playing is stopped.
		if(string.IsNullOrEmpty(_strSoundName) || _strSoundName.Equals("Stop") || _strSoundName.Equals("None")){
			return;
		}

		string strBundlePath = "Sound_FX" + "/" + _strSoundName;

		AudioClip oAudioClip = AssetBundles.Data.Load(strBundlePath) as AudioClip;

		m_FXAudioSource.volume = _fVol;
		m_FXAudioSource.PlayOneShot(oAudioClip);
	}
}
