/*
 * Builds one Car per GameData price entry on waking and steps the current truck through them in a
 * ring.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The trucks, the one on display, and the colour previewed on it.
/// </summary>
public class CarManager : MonoBehaviour
{
    public static CarManager Instance;
    public List<Car> cars = new List<Car>();
    public Car currentCar;
    public Color currentColor;

    private void Awake()
    {
        Instance = this;
        for (int i = 0; i < GameData.carPrice.Length; i++)
        {
            cars.Add(new Car(i));
        }
        currentCar = cars[0];
        currentColor = currentCar.color;
    }

    public Car GetNextCar()
    {
        currentCar = cars[(currentCar.id + 1) % cars.Count];
        return currentCar;
    }

    public Car GetPreCar()
    {
        // Adding Count keeps the left side non-negative: with three trucks, id 0 goes to (0+3-1)%3
        // = 2.
        currentCar = cars[(currentCar.id + cars.Count - 1) % cars.Count];
        return currentCar;
    }
}
