/*
 * Holds one car's price, unlock state, colour and upgrade levels, and derives its stats and next
 * upgrade cost from the GameData tables by id.
 */
using UnityEngine;

/// <summary>
/// 车辆: its stats grow with its levels (0-3)
/// </summary>
public class Car
{
	public int id;
	public string name;
	public int price;
	public bool Locked = true;
	public Color color = Color.white;

	public int SpeedLevel;
	public int BrakeLevel;
	public int FuelLevel;
	public int AccLevel;

	public Car(int id)
	{
		this.id = id;
		name = GameData.carNames[id];
		price = GameData.carPrices[id];
	}

	/// <summary>
	/// Each stat is the base value for the id plus a fixed step per level: Car1 at SpeedLevel 3
	/// gives 150 + 3 × 10 = 180.
	/// </summary>
	public int MaxSpeed { get { return GameData.carSpeeds[id] + SpeedLevel * GameData.speedUp; } }
	public int Brake { get { return GameData.carBrakes[id] + BrakeLevel * GameData.brakeUp; } }
	public int Fuel { get { return GameData.carFuels[id] + FuelLevel * GameData.fuelUp; } }
	public int Acc { get { return GameData.carAccs[id] + AccLevel * GameData.accUp; } }

	//下一级的价格, 0 at level 3
	public int NextSpeedCoins { get { return NextCoins(GameData.maxspeed, SpeedLevel); } }
	public int NextBrakeCoins { get { return NextCoins(GameData.brake, BrakeLevel); } }
	public int NextFuelCoins { get { return NextCoins(GameData.fuel, FuelLevel); } }
	public int NextAccCoins { get { return NextCoins(GameData.acc, AccLevel); } }

	private static int NextCoins(int[] costs, int level)
	{
		// Levels 0 to 2 index the three-entry cost table, and any higher level reads 0. For
		// example, SpeedLevel 1 costs 2000.
		return level < 3 ? costs[level] : 0;
	}
}
