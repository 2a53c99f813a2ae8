/*
 * Builds the game's shared setup when the scene loads. Every instance stops the screen from
 * sleeping, but only the first becomes the static context, registers the package and interface,
 * creates any missing manager singletons and sets normal time speed.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Advertisements;

public class GameContext : MonoBehaviour {

	public static GameContext gameContext;

	public PlayShare[] prefabs;

	void Awake()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Unity's bool check treats a destroyed context as null, so a later instance can take
		// over.
		if (gameContext) {
			GameObject.Destroy(this.gameObject);
		} else {
			gameContext = this;

			GameManager.SetPackage("com.fun.high.moto.speed");

			GameInterface impl = new GameInterfaceImp();

			impl.SetInterface(impl);
			if (CarManager.Instance == null) {
				new CarManager(prefabs.Length);
			}

			if (PlayerManager.Instance == null) {
				new PlayerManager();
			}

			if (SetManager.Instance == null) {
				new SetManager();
			}

			if (MapManager.Instance == null) {
				new MapManager();
			}


			if (GameMgr.Instance == null) {
				new GameMgr();
			}
            if (ResManager.Instance == null)
            {
                new ResManager();
            }
            Time.timeScale = 1.0f;
		}
	}
}
