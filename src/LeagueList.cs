/*
 * MonoBehaviour whose Awake, Update and OnEnable hooks are all empty.
 */
using UnityEngine;
using Common;

using Client.Enum;


public class LeagueList : MonoBehaviour
{
    #region Unity Signal Function

    private void Awake()
	{
	}
	
	private void Update()
	{
	}

    private void OnEnable()
    {
    }
	#endregion

}
