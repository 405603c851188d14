/*
 * Holds the game state in static fields, so the values outlive scene loads and every script reads
 * and writes the same copy.
 */
using UnityEngine;

public class Vars : MonoBehaviour
{
    public static bool GiveMoney = false;
    public static int CountMoney = 0;
    public static int HPPlayer = 100;
    public static int DragHP = 5;
    public static int DragHPFire = 8;
    public static bool Shot = false;
    public static int indexMonolog = 0;
}
