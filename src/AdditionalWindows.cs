using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds scene references to shared panels so other scripts can reach them through the Camera
/// object.
/// </summary>
public class AdditionalWindows : MonoBehaviour
{
	public GameObject Transport;
	public GameObject ManagerBuyWindow;
	public GameObject Skills;
	public GameObject Emp;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
}
