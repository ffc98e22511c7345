/*
 * Each frame, aims a status popup along the camera-to-popup direction with x zeroed, and destroys
 * the popup when FinishStatusEffect is called.
 */
using System;
using UnityEngine;

public class TCGStatusUI : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		Vector3 vector = (base.transform.position - Camera.main.transform.position).normalized;
		vector.x = 0f;
		Quaternion rotation = Quaternion.LookRotation(vector);
		base.transform.rotation = rotation;
	}

	public void FinishStatusEffect()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
