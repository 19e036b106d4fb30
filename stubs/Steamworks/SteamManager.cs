// Stand-in for Steamworks.NET's SteamManager: placed in the scene, it starts the Steam client
// stand-in and runs its callbacks each frame.
using UnityEngine;
using Steamworks;

public class SteamManager : MonoBehaviour
{
	static SteamManager s_instance;
	bool m_bInitialized;

	public static bool Initialized
	{
		get { return s_instance != null && s_instance.m_bInitialized; }
	}

	void Awake()
	{
		s_instance = this;
		m_bInitialized = SteamAPI.Init();
	}

	void Update()
	{
		if (m_bInitialized) SteamAPI.RunCallbacks();
	}
}
