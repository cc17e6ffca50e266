/*
 * Holds a Car for each car prefab and the one chosen in the garage, the first at the start;
 * GetNextCar and GetPreCar step through the cars, wrapping at either end.
 */
using System.Collections.Generic;
using UnityEngine;

public class CarManager
{
    public static CarManager Instance;

    public List<Car> carList = new List<Car>();

    public Car currentCar;

    public CarManager(GameObject[] prefabs)
    {
        Instance = this;
        for (int i = 0; i < prefabs.Length; i++)
        {
            carList.Add(new Car(i));
        }
        currentCar = carList[0];
    }

    public Car GetNextCar()
    {
        currentCar = carList[(currentCar.id + 1) % carList.Count];
        return currentCar;
    }

    public Car GetPreCar()
    {
        currentCar = carList[(currentCar.id + carList.Count - 1) % carList.Count];
        return currentCar;
    }
}
