// Stand-in for the car-controller asset: its settings (RCC_Settings) and its camera (RCC_Camera),
// with only the members that the game sets. It drives no car.
using UnityEngine;

public class RCC_Settings
{
    public static RCC_Settings instance = new RCC_Settings();
    public bool useAccelerometerForSteering, useSteeringWheelForSteering;
}

public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;
}
