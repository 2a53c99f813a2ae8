/*
 * Builds one Car per id, unlocks and selects car 0, and steps the selection round the list.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 车辆管理
/// </summary>
public class CarManager
{
	public static CarManager Instance;

	public List<Car> carList = new List<Car>();
	public Car currentCar;
	//颜色面板选中的颜色
	public Color currentColor;

	public CarManager(int count)
	{
		Instance = this;
		for (int i = 0; i < count; i++)
			carList.Add(new Car(i));
		carList[0].Locked = false;
		currentCar = carList[0];
		currentColor = currentCar.color;
	}
	public Car GetNextCar()
	{
		// Relies on id matching list index, and wraps at both ends: with 3 cars, next from id 2 is
		// 0, and previous from 0 is (0 + 3 - 1) % 3 = 2.
		currentCar = carList[(currentCar.id + 1) % carList.Count];
		return currentCar;
	}
	public Car GetPreCar()
	{
		currentCar = carList[(currentCar.id + carList.Count - 1) % carList.Count];
		return currentCar;
	}
}
