/*
 * Spins the bonus wheel: after a fixed wait it pays a random slot's coins and tickets and
 * refreshes the car screen's counters. IsOK is false while the wheel turns.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 转盘: the bonus wheel under the car screen's imgBonus
/// </summary>
public class Bonus : MonoBehaviour
{
	//转盘停着
	public bool IsOK = true;

	public void StartBonusGame()
	{
		StartCoroutine(Turn());
	}
	private IEnumerator Turn()
	{
		IsOK = false;
		// The upper bound is exclusive, so slot runs 0 to 5, and the same index reads both reward
		// tables.
		int slot = Random.Range(0, GameData.bonusCoins.Length);
		yield return new WaitForSeconds(GameData.bonusTurnSeconds);
		PlayerManager.Instance.AddCoins(GameData.bonusCoins[slot]);
		PlayerManager.Instance.AddTickets(GameData.bonusTickets[slot]);
		ViewBase<CarsViewPresenter>.Instance.UpdateCoins();
		ViewBase<CarsViewPresenter>.Instance.UpdateTickets();
		IsOK = true;
	}
}
