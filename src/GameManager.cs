/*
 * Persistent singleton that initializes DataManager during its custom awake and holds the game
 * type and the bundle id.
 */
using UnityEngine;

public class GameManager : CustomUnitySingletonPersistent<GameManager>
{
	public GameType gameType = GameType.test;

	public string bundleId = "";

	protected override void CustomAwake()
	{
		base.CustomAwake();

		CustomSingleton<DataManager>.Instance.initialize();
	}

	void Start()
	{
	}

	public enum GameType
	{
		test,
		mobile,
		web
	}
}
