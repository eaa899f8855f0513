/*
 * Drives the garage screen. nextCar and prevCar step the "thisCar" index stored in PlayerPrefs.
 * checkCarStatus refreshes garage's car, reads that car's "CarStatus" flag into the shared
 * unlocked field and relabels the ChooseText button. selectCar then either starts the level saved
 * under "level" with that car or, if the car is locked, buys it from "Bank".
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class garageFunctions : MonoBehaviour
{
    [NonSerialized]
    public static bool unlocked;

    public virtual void nextCar()
    {
        int num = PlayerPrefs.GetInt("thisCar");
        // The index is only incremented from 10 or below, so it tops out at 11; prevCar likewise
        // stops at 0.
        if (num <= 10)
        {
            num++;
            PlayerPrefs.SetInt("thisCar", num);
        }
        checkCarStatus();
    }

    public virtual void prevCar()
    {
        int num = PlayerPrefs.GetInt("thisCar");
        if (num >= 1)
        {
            num--;
            PlayerPrefs.SetInt("thisCar", num);
        }
        checkCarStatus();
    }

    public virtual void selectCar()
    {
        int num = PlayerPrefs.GetInt("thisCar");
        string level = PlayerPrefs.GetString("level");
        if (unlocked)
        {
            PlayerPrefs.SetInt("Car", num);
            garage.SwitchCars();
            Application.LoadLevel(level);
        }
        else
        {
            int bank = PlayerPrefs.GetInt("Bank");
            // On purchase, a bank of 500 and a price of 300 leave 200, and the car is flagged 1,
            // which checkCarStatus then reads as unlocked.
            if ((bank >= garage.price))
            {
                bank = (bank - garage.price);
                PlayerPrefs.SetInt("Bank", bank);
                PlayerPrefs.SetInt("CarStatus" + num, 1);
                checkCarStatus();
            }
        }
    }

    public static void checkCarStatus()
    {
        garage.SwitchCars();
        int num = PlayerPrefs.GetInt("thisCar");
        if (RuntimeServices.EqualityOperator(PlayerPrefs.GetInt("CarStatus" + num), null))
        {
            PlayerPrefs.SetInt("CarStatus" + num, 0);
        }
        if (PlayerPrefs.GetInt("CarStatus" + num) == 1)
        {
            unlocked = true;
        }
        else
        {
            unlocked = false;
        }
        Text text = GameObject.Find("ChooseText").GetComponent<Text>();
        if (unlocked)
        {
            text.text = "Choose";
        }
        else
        {
            text.text = "Unlock " + garage.price + " $";
        }
    }
}
